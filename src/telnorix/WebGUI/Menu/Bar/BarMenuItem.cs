/*
 * A toolbar button that stands for one menu entry in a bar menu, taking its ID and icon from the
 * entry definition and the entry Name for both base constructor arguments. The constructor stores
 * the parent menu and definition, can give a childed entry a default module, and can disable the
 * button when no module type resolves. Child items and the enabled-child check are both read
 * through the button's drop-down menu.
 */
using System;
using System.Collections.Generic;
using telnorix.Application;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Application.Interfaces;
using telnorix.Base.Helpers;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Menu.Bar
{
    public class BarMenuItem : ToolBarButton, IAppMenuItem
    {
        IAppMenuEntryDefinition m_menuEntryDefinition;
        ResourceHandle m_icon;
        IAppModuleVisual m_runModule;
        string m_id;
        IAppMenu m_parentMenu;

        public BarMenuItem(IAppMenuEntryDefinition menuEntryDefinition, bool autoDisableIfNoModule, Type defaultModule, IAppMenu parentMenu)
            : base(menuEntryDefinition.Name, menuEntryDefinition.Name)
        {
            try
            {
                m_parentMenu = parentMenu;
                // Assigning through the property rather than the field also computes the icon and
                // sets Image, so this happens before any module handling below.
                MenuEntryDefinition = menuEntryDefinition;
                m_id = menuEntryDefinition.ID;
                // Only an entry with no module type but with child menus gets the default module's
                // assembly-qualified name, and this runs before the auto-disable check, which
                // reads ModuleClassType again.
                if (menuEntryDefinition.ModuleClassType == null && menuEntryDefinition.HasChildMenus && defaultModule != null)
                {
                    menuEntryDefinition.ModuleClassName = defaultModule.AssemblyQualifiedName;
                }
                if (autoDisableIfNoModule)
                {
                    Enabled = menuEntryDefinition.ModuleClassType != null;
                }
            }
            catch (Exception ex)
            {
                // Any failure disables the button first; when autoDisableIfNoModule is set the
                // error is only logged and construction completes, otherwise it is rethrown as an
                // ArgumentException that wraps the original exception.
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

        /// <summary>
        /// store link for the menu entry
        /// </summary>
        public IAppMenuEntryDefinition MenuEntryDefinition
        {
            get
            {
                return m_menuEntryDefinition;
            }

            set
            {
                m_menuEntryDefinition = value;
                // The icon is recomputed on every assignment, so a value stored earlier through
                // Icon is replaced when a new definition is set.
                m_icon = VWGMenuHelper.GetMenuIcon(m_menuEntryDefinition.IconName, m_menuEntryDefinition.ModuleClassType, false);
                Image = m_icon; 
            }
        }

        public ResourceHandle Icon
        {
            get
            {
                return m_icon;
            }

            set
            {
                // Only the cached field changes here; the button's Image keeps whatever the
                // definition setter gave it.
                m_icon = value;
            }
        }

        public IAppMenu Parent
        {
            get
            {
                return m_parentMenu;
            }
        }

        public IAppModuleVisual LinkedModule
        {
            get
            {
                return m_runModule;
            }

            set
            {
                m_runModule = value;
            }
        }

        public string MenuItemID
        {
            get
            {
                return m_id;
            }
        }

        /// <summary>
        /// Scans the drop-down items in order and stops at the first PadMenuItem that is enabled or
        /// reports an enabled child of its own; items of other types are skipped, and a missing or
        /// empty drop-down yields false.
        /// </summary>
        internal bool HasEnabledChild()
        {
            bool hasChild = false;
            if (DropDownMenu != null && DropDownMenu.MenuItems.Count > 0)
            {
                foreach (Object item in DropDownMenu.MenuItems)
                {
                    PadMenuItem pit = item as PadMenuItem;
                    if (pit != null)
                    {
                        if (pit.Enabled || pit.HasEnabledChild())
                        {
                            hasChild = true;
                            break;
                        }
                    }
                }
            }
            return hasChild;
        }

        public IEnumerable<IAppMenuItem> ChildMenuItems
        {
            get 
            {
                if (DropDownMenu != null)
                {
                    IAppMenu m = DropDownMenu as IAppMenu;
                    if (m != null)
                    {
                        return m.ChildMenuItems;
                    }
                }
                // Callers get null, not an empty sequence, when there is no drop-down or it does
                // not implement IAppMenu.
                return null ;
            }
        }

        /// <summary>
        /// The interface members forward to the inherited Enabled and Text, so both views share one
        /// state.
        /// </summary>
        bool IAppMenuItem.Enabled
        {
            get
            {
                return this.Enabled;
            }

            set
            {
                this.Enabled = value;
            }
        }

        string IAppMenuItem.Text
        {
            get
            {
                return this.Text;
            }

            set
            {
                this.Text = value;
            }
        }
    }
}
