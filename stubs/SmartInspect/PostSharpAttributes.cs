// Stand-in for Gurock SmartInspect's PostSharp aspects (namespace Gurock.SmartInspect.PostSharp).
// There is no weaver here: these attributes are plain metadata and log nothing.
using PostSharp.Aspects;

namespace Gurock.SmartInspect.PostSharp
{
    /// <summary>Would log entry and exit of the methods of the class it is applied to.</summary>
    public class SmartInspectAspectAttribute : OnMethodBoundaryAspect
    {
    }

    /// <summary>Would log entry and exit of the methods it is applied to.</summary>
    public class SmartInspectMethodAttribute : OnMethodBoundaryAspect
    {
    }
}
