// Stand-in for PostSharp (namespace PostSharp.Extensibility): the multicast attribute base and its inheritance enum.
// There is no weaver here: attributes built on these types are plain metadata and no aspect ever runs.
using System;

namespace PostSharp.Extensibility
{
    /// <summary>Whether a multicast attribute is passed on to derived types and overriding members.</summary>
    public enum MulticastInheritance
    {
        None,
        Strict,
        Multicast
    }

    /// <summary>Base of the attributes that PostSharp would multicast to the members of their target.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public abstract class MulticastAttribute : Attribute
    {
        /// <summary>Removes the attribute from the target it is applied to.</summary>
        public bool AttributeExclude { get; set; }

        /// <summary>How the attribute is inherited.</summary>
        public MulticastInheritance AttributeInheritance { get; set; }
    }
}
