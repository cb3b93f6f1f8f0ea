// The business layer's own aspect attributes. PostSharp does not weave here (no weaver), so they are plain markers
// with the arguments their usages set.
using System;
using PostSharp.Extensibility;

namespace ELVATEC.BL
{
    /// <summary>Profiling aspect (LicenseHelper properties).</summary>
    internal class AspectProfileAttribute : Attribute { }

    /// <summary>Performance tracing aspect (extension helpers).</summary>
    internal class PerformanceAttribute : Attribute { }

    /// <summary>Debug tracing aspect (extension helpers).</summary>
    internal class DebugAttribute : Attribute { }

    /// <summary>Logging aspect (Session).</summary>
    internal class LoggingAttribute : Attribute { }

    /// <summary>Function logging aspect (Capabilities).</summary>
    internal class LogFunctionAttribute : Attribute { }

    /// <summary>Tracing aspect (FunctionsUsers).</summary>
    internal class TraceAttribute : Attribute { }

    /// <summary>Tracing aspect, multicast to the members of its target.</summary>
    internal class TraceAspectAttribute : MulticastAttribute { }

    /// <summary>Interception aspect (system configuration).</summary>
    internal class InterceptorAttribute : Attribute { }

    /// <summary>Configuration aspect (system configuration).</summary>
    internal class AttCfgAttribute : Attribute { }

    /// <summary>System field cache aspect (system configuration).</summary>
    internal class IncludeSysFieldCacheAttribute : Attribute { }

    /// <summary>Marks the configuration type of a system configuration class.</summary>
    internal class TypeAttribute : Attribute { }

    /// <summary>Marks the configuration value of a system configuration class.</summary>
    internal class ValueAttribute : Attribute { }

    /// <summary>Return value monitoring aspect.</summary>
    internal class ReturnValue_MonitorHelperAttribute : Attribute
    {
        /// <summary>
        /// No validation is done, so a null message is stored as given.
        /// </summary>
        public ReturnValue_MonitorHelperAttribute(string message)
        {
            Message = message;
        }

        /// <summary>
        /// The private setter makes the constructor the only place Message is set.
        /// </summary>
        public string Message { get; private set; }
    }

    /// <summary>Work offloading aspect (LogonHandler).</summary>
    internal class OffloadAttribute : Attribute { }

    /// <summary>Name of a user option.</summary>
    internal class FieldOptionAttribute : Attribute
    {
        /// <summary>
        /// The option name is fixed at the usage site. Null is kept as given.
        /// </summary>
        public FieldOptionAttribute(string key)
        {
            Key = key;
        }

        /// <summary>
        /// Read-only after construction, like Message above.
        /// </summary>
        public string Key { get; private set; }
    }
}
