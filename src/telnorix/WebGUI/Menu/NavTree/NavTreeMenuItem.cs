/*
 * A navigation tab that carries one menu entry definition, takes its text and icon from that
 * definition, and holds the module linked to it and an optional child menu. NavTreeMenu creates
 * one for each top-level definition and sets ChildMenu, which ChildMenuItems forwards to.
 */
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common.Resources;
using telnorix.Application.MenuBase.Interfaces;

namespace telnorix.WebGUI.Menu.NavTree
{
    public class NavTreeMenuItem : NavigationTab, IAppMenuItem
    {
        /// <summary>
        /// Always set by the constructor through MenuEntryDefinition, which MenuItemID relies on
        /// when it reads the ID.
        /// </summary>
        private IAppMenuEntryDefinition m_menuEntryDefinition = null;
        private Application.Interfaces.IAppModuleVisual m_runModule = null;
        private IAppMenu m_childMenu = null;

        #region IAppMenuItem Member


        public IAppMenu ChildMenu
        {
            get { return m_childMenu; }
            set { m_childMenu = value; 
            }
        }

        /// <summary>
        /// Gets the menu item ID.
        /// </summary>
        /// <value>The menu item ID.</value>
        public string MenuItemID
        {
            get { return m_menuEntryDefinition.ID; }
        }

        /// <summary>
        /// Gets or sets the menu entry definition.
        /// </summary>
        /// <value>The menu entry definition.</value>
        public IAppMenuEntryDefinition MenuEntryDefinition
        {
            get { return m_menuEntryDefinition; }
            set { 
                m_menuEntryDefinition = value;
                // The icon is resolved again from IconName and ModuleClassType on every
                // assignment; assigning null throws here because the value is dereferenced.
                this.Icon = Menu.VWGMenuHelper.GetMenuIcon(m_menuEntryDefinition.IconName, m_menuEntryDefinition.ModuleClassType);
            }
        }

        /// <summary>
        /// The definition must not be null, because its Name is read for the base tab text before
        /// the body runs.
        /// </summary>
        public NavTreeMenuItem(IAppMenuEntryDefinition menuEntryDefinition) : base(menuEntryDefinition.Name)
        {
            this.MenuEntryDefinition = menuEntryDefinition;
        }

        public ResourceHandle Icon
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        /// <summary>
        /// Casts the parent of the owning NavigationTabs; inside NavTreeMenu that is the
        /// NavTreeMenu itself, and the direct cast throws if the parent is not an IAppMenu.
        /// </summary>
        public Application.MenuBase.Interfaces.IAppMenu Parent
        {
            get
            {
                return (IAppMenu)this.NavigationTabs.Parent;
            }
        }

        /// <summary>
        /// Gets or sets the linked module.
        /// </summary>
        /// <value>The linked module for this menu item.</value>
        public Application.Interfaces.IAppModuleVisual LinkedModule
        {
            get { return this.m_runModule; }
            set { this.m_runModule = value; }
        }
                /// <summary>
        /// Gets the child menu items.
        /// </summary>
        /// <returns>IEnumerable<IAppMenuItem>.</returns>
        public IEnumerable<IAppMenuItem> ChildMenuItems
        {
            get
            {
                // Returns null rather than an empty sequence when there is no child menu, so
                // callers must check for null.
                if (m_childMenu == null)
                {
                    return null;
                }
                else
                {
                    return m_childMenu.ChildMenuItems;
                }
            }
        }

        #endregion
    }
}
