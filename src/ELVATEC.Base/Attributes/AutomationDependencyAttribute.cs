using System;
using telnorix.EntityBase;

namespace ELVATEC.Base.Attributes
{
    /// <summary>
    /// A single property may carry this attribute more than once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AutomationDependencyAttribute : EntityDependencyAttribute
    {
        /// <summary>
        /// Determina si el campo referenciado es Requerido
        /// </summary>
        public bool IsReferenceRequired { get; set; }
    }
}
