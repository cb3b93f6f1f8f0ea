// The business layer's own logging aspects (Diary). PostSharp does not weave here, so they are plain markers.
using System;

namespace ELVATEC.BL.Utility
{
    /// <summary>Method logging aspect.</summary>
    internal class LogAspect : Attribute { }
}

namespace ELVATEC.BL.Utility.Diagnostics
{
    /// <summary>Logs the parameters and the return value of a method.</summary>
    internal class LogMethodParametersReturnValueAspect : Attribute { }
}
