using PostSharp.Aspects;

namespace ELVATEC.Base.Aspects
{
    /// <summary>
    /// Logs the methods of the class at verbose level.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class VerboseAttribute : OnMethodBoundaryAspect
    {
    }
}
