using System;

namespace telnorix.EntityBase
{
    /// <summary>
    /// Marks a property that depends on another entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class EntityDependencyAttribute : Attribute
    {
    }
}
