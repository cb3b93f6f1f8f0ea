using PostSharp.Aspects;

namespace ELVATEC.Data
{
    /// <summary>
    /// Dismisses empty values returned by a method or getter.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class MethodDismissEmptyAspectAttribute : OnMethodBoundaryAspect
    {
    }
}
