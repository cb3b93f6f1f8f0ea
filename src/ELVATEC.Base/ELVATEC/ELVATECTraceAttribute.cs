using PostSharp.Aspects;

namespace ELVATEC
{
    /// <summary>
    /// Traces the calls of a property or accessor.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class ELVATECTraceAttribute : OnMethodBoundaryAspect
    {
    }
}
