using System;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    /// <summary>
    /// Handles the exceptions of a method or accessor.
    /// (PostSharp aspect; there is no weaver in this build, so it does not run.)
    /// </summary>
    public class MethodExceptionAspectAttribute : OnExceptionAspect
    {
        /// <summary>
        /// Gets or sets the type of the exceptions handled.
        /// </summary>
        public System.Type ExceptionType { get; set; }

        /// <summary>
        /// Gets or sets whether a handled exception is thrown again.
        /// </summary>
        public bool ReThrowException { get; set; }
    }
}
