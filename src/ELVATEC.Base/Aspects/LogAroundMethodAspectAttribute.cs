using PostSharp.Aspects;

namespace ELVATEC.Base.Aspects
{
    /// <summary>
    /// Logs entry and exit of a method.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class LogAroundMethodAspectAttribute : OnMethodBoundaryAspect
    {
        /// <summary>
        /// Gets or sets the log level, a <see cref="LogFilter"/> value.
        /// </summary>
        public int Filter { get; set; }
    }
}
