using ELVATEC.Base.Enums;
using PostSharp.Aspects;

namespace ELVATEC.Base.Attributors
{
    /// <summary>
    /// Logs the calls of a property or method.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class LoggingCAttribute : OnMethodBoundaryAspect
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoggingCAttribute"/> class.
        /// </summary>
        public LoggingCAttribute(LoggingParamModesEnum mode)
        {
            // Set only here; the private setter keeps Mode fixed at the value given where the
            // attribute is applied.
            Mode = mode;
        }

        /// <summary>
        /// Gets what is logged of a call.
        /// </summary>
        public LoggingParamModesEnum Mode { get; private set; }
    }
}
