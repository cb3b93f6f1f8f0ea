using PostSharp.Aspects;

namespace ELVATEC.Base.AOP
{
    /// <summary>
    /// Handles the exceptions of the methods of a class.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class ELVATECExceptionAspectAttribute : OnExceptionAspect
    {
    }
}
