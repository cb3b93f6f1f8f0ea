using System;
using System.Collections.Generic;

namespace telnorix.Application.MenuBase.Interfaces
{
    /// <summary>
    /// The definition of a menu entry: its name, icon, module class, properties and child entries.
    /// </summary>
    public interface IAppMenuEntryDefinition
    {
        string Name { get; set; }

        string FullName { get; }

        string IconName { get; set; }

        bool HasProperties { get; }

        Dictionary<string, string> Properties { get; }

        bool PropertyExists(string propName);

        /// <summary>
        /// Names the property the next <see cref="PropertyValue"/> is stored under.
        /// </summary>
        string PropertyName { set; }

        string PropertyValue { set; }

        List<string> Roles { get; }

        bool HasRoles { get; }

        List<IAppMenuEntryDefinition> ChildMenus { get; set; }

        bool HasChildMenus { get; }

        string ModuleClassName { get; set; }

        /// <summary>
        /// The type named by <see cref="ModuleClassName"/> (null when it cannot be loaded).
        /// </summary>
        Type ModuleClassType { get; }

        string ID { get; set; }

        string LocalizationID { get; set; }

        int? NumericID { get; set; }

        Guid? GuidID { get; set; }

        bool UseTranslationHelper { get; set; }

        object CustomData { get; set; }

        object CustomDataExtra { get; set; }
    }
}
