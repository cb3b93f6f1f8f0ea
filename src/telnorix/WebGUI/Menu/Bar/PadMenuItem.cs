/*
 * Builds one drop-down menu entry from a menu entry definition and fixes, in its constructor,
 * whether the entry is enabled. The constructor may first give a module-less parent entry the
 * default module, then, with autoDisableIfNoModule, enables the entry only when the definition
 * yields a module class. Child entries come from the MenuItems collection, both for the menu
 * interface and for the recursive enabled check.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base.Helpers;

namespace telnorix.WebGUI.Menu.Bar
{
    /// <summary>
    /// An entry of the drop-down menu of a <see cref="BarMenuItem"/>.
    /// </summary>
    public class PadMenuItem : MenuItem, IAppMenuItem
    {
        private readonly IAppMenu m_parentMenu;

        public PadMenuItem(IAppMenuEntryDefinition menuEntryDefinition, bool autoDisableIfNoModule, Type defaultModule, IAppMenu parentMenu)
            : base(menuEntryDefinition.Name)
        {
            m_parentMenu = parentMenu;
            Enabled = true;
            MenuEntryDefinition = menuEntryDefinition;
            try
            {
                if (menuEntryDefinition.ModuleClassType == null && menuEntryDefinition.HasChildMenus && defaultModule != null)
                {
                    // This comes before the enable check so that the check sees the default
                    // module's name. It writes to the definition object that was passed in, not to
                    // a copy.
                    menuEntryDefinition.ModuleClassName = defaultModule.AssemblyQualifiedName;
                }
                if (autoDisableIfNoModule)
                {
                    Enabled = menuEntryDefinition.ModuleClassType != null;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while reading or setting the module class leaves the entry
                // disabled. With autoDisableIfNoModule the exception is only logged and
                // construction finishes; otherwise the caller gets it wrapped in an
                // ArgumentException.
                Enabled = false;
                string message = string.Format("Error when trying to instantiate class {0}", menuEntryDefinition.ModuleClassName);
                if (autoDisableIfNoModule)
                {
                    ErrorHandler.LogError(message, ex);
                }
                else
                {
                    throw new ArgumentException(message, ex);
                }
            }
        }

        public IAppMenuEntryDefinition MenuEntryDefinition { get; private set; }

        public string MenuItemID
        {
            get { return MenuEntryDefinition.ID; }
        }

        public IAppMenu Parent
        {
            get { return m_parentMenu; }
        }

        public IAppModuleVisual LinkedModule { get; set; }

        public IEnumerable<IAppMenuItem> ChildMenuItems
        {
            get
            {
                // Items are read lazily, when the result is enumerated, and items that are not
                // IAppMenuItem are skipped.
                foreach (object item in MenuItems)
                {
                    IAppMenuItem menuItem = item as IAppMenuItem;
                    if (menuItem != null)
                    {
                        yield return menuItem;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any PadMenuItem below this one, at any depth, is enabled, even under a
        /// disabled parent. Items of other types are ignored, and an entry with no children gives
        /// false.
        /// </summary>
        internal bool HasEnabledChild()
        {
            foreach (object item in MenuItems)
            {
                PadMenuItem pit = item as PadMenuItem;
                if (pit != null && (pit.Enabled || pit.HasEnabledChild()))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
