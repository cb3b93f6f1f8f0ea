using PostSharp.Aspects;

namespace ELVATEC
{
    /// <summary>
    /// Logs the calls of a method or property, or of all the methods of a class.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class MethodLogAttribute : OnMethodBoundaryAspect
    {
    }
}
