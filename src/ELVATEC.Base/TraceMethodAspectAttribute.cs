using PostSharp.Aspects;

namespace ELVATEC.Base
{
    /// <summary>
    /// Traces the calls of a method.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class TraceMethodAspectAttribute : OnMethodBoundaryAspect
    {
    }
}
