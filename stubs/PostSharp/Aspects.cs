// Stand-in for PostSharp (namespace PostSharp.Aspects): the aspect base attributes.
// There is no weaver here: an aspect derived from these is plain metadata; OnEntry/OnInvoke/OnGetValue never run.
using PostSharp.Extensibility;

namespace PostSharp.Aspects
{
    /// <summary>Base of the aspects that would run code around a method.</summary>
    public abstract class OnMethodBoundaryAspect : MulticastAttribute
    {
    }

    /// <summary>Base of the aspects that would handle the exceptions of a method.</summary>
    public abstract class OnExceptionAspect : MulticastAttribute
    {
    }

    /// <summary>Base of the aspects that would replace a method call.</summary>
    public abstract class MethodInterceptionAspect : MulticastAttribute
    {
    }

    /// <summary>Base of the aspects that would intercept the get/set of a field or property.</summary>
    public abstract class LocationInterceptionAspect : MulticastAttribute
    {
    }
}

namespace PostSharp.Aspects.Internals
{
    // Imported by the code; nothing from it is used.
    internal static class NamespaceMarker { }
}

namespace PostSharp.Aspects.Advices
{
    // Imported by the code; nothing from it is used.
    internal static class NamespaceMarker { }
}

namespace PostSharp.Aspects.Dependencies
{
    // Imported by the code; nothing from it is used.
    internal static class NamespaceMarker { }
}

namespace PostSharp.Log
{
    // Imported by the code; nothing from it is used.
    internal static class NamespaceMarker { }
}
