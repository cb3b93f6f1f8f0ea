// Stand-in for PostSharp Diagnostics (namespace PostSharp.Patterns.Diagnostics): the [Log] attribute.
// There is no weaver here: [Log] is plain metadata and writes nothing.
using System;
using PostSharp.Extensibility;

namespace PostSharp.Patterns.Diagnostics
{
    /// <summary>Would trace entry and exit of the methods it is multicast to.</summary>
    public class LogAttribute : MulticastAttribute
    {
    }
}
