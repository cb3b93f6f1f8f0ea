/*
 * Builds a two-level navigation menu in which each top-level menu definition becomes a
 * NavTreeMenuItem tab in navigationTabs, and each entry with child menus gets a TreeMenu that
 * fills its tab and is built from those children. Click and item-added notifications from both
 * levels pass through OnMenuItemClick and OnMenuItemAdded into this menu's own MenuItemClick and
 * MenuItemAdded events, with this control as sender. ExpandMode and AutoHideModules are held here
 * and pushed into each tab's child menu, both when the tab is built and whenever the property is
 * set later. InitMenu can run repeatedly; it keeps the designer's "Home" tab as a placeholder so
 * the tab control still has a page while old tabs are removed and new ones added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using telnorix.WebGUI.UIPanel;
using telnorix.WebGUI.Menu.Tree;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Application.MenuBase.Events;
using telnorix.Application.Interfaces;

namespace telnorix.WebGUI.Menu.NavTree
{
    /// <summary>
    /// Class to handle the navigation tree items.
    /// </summary>
    public partial class NavTreeMenu : AppModule, IAppMenu
    {

        #region Private Members

        private IAppModuleVisual m_host = null;
        /// <summary>
        /// The designer-created "Home" tab, captured on the first InitMenu; CleanupTabs puts it
        /// back and InitMenu removes it again once the real tabs exist.
        /// </summary>
        private Gizmox.WebGUI.Forms.NavigationTab m_initTab = null;
        private EventHandler m_clickEventHandler = null;
        private bool m_autoDisableIfNoModule = false;
        /// <summary>
        /// Its assembly-qualified name is given to entries that have child menus but no module
        /// type, and it is also handed to every child TreeMenu.
        /// </summary>
        private Type m_defaultMenuHandler = null;
        /// <summary>
        /// ActivateNavTab collapses the child trees only when this is Collapse.
        /// </summary>
        private TreeExpandMode m_expandMode = TreeExpandMode.Expand;
        /// <summary>
        /// Backing delegates for the explicit event accessors below; only OnMenuItemClick and
        /// OnMenuItemAdded invoke them.
        /// </summary>
        private AppMenuEventHandler m_menuClick = null;
        private AppMenuEventHandler m_menuItemAdded = null;
        private bool m_autoHideModules = false;

        #endregion

        #region Constructor

        public NavTreeMenu()
        {
            this.InitializeComponent();
            // At this point the only tab is the placeholder, which is not a NavTreeMenuItem, so
            // the setter's loop changes nothing and this only turns the stored default from false
            // to true.
            this.AutoHideModules = true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Hooked to the Click event of navigationTabs in InitializeComponent, so a click on the
        /// tab control runs activation again.
        /// </summary>
        private void navigationTabs_Activate(object sender, EventArgs e)
        {
            ActivateNavTab();
        }

        /// <summary>
        /// In Collapse mode it first collapses the tree of every tab whose child menu is a
        /// TreeMenu, then raises MenuItemClick for the selected tab; when the selected tab is not
        /// an IAppMenuItem, such as the placeholder, the cast gives null and no event is raised.
        /// </summary>
        private void ActivateNavTab()
        {
            //Collapse all the treeviews.
            if (this.ExpandMode == TreeExpandMode.Collapse)
            {
                for (int i = 0; i < this.navigationTabs.TabPages.Count; i++)
                {
                    NavTreeMenuItem menuItem = this.navigationTabs.TabPages[i] as NavTreeMenuItem;
                    if (menuItem != null)
                    {
                        if (menuItem.ChildMenu != null)
                        {
                            TreeMenu menu = menuItem.ChildMenu as TreeMenu;
                            if (menu != null)
                            {
                                //Collapse the menu
                                ((Gizmox.WebGUI.Forms.TreeView)menu).CollapseAll();
                            }
                        }
                    }
                }
            }

            // Activate the item.
            IAppMenuItem menuItemEx = this.navigationTabs.SelectedItem as IAppMenuItem;
            OnMenuItemClick(menuItemEx);
        }

        /// <summary>
        /// Tabs are appended in list order after any existing page, and each tab's MenuItemAdded is
        /// raised before its child tree is created.
        /// </summary>
        private void SetupTabs(List<IAppMenuEntryDefinition> menuDefinition)
        {
            foreach (IAppMenuEntryDefinition menuEntryDef in menuDefinition)
            {
                //Assign the default menu if the item has child menus but no module.
                if (menuEntryDef.ModuleClassType == null && (menuEntryDef.HasChildMenus) && (m_defaultMenuHandler != null))
                {
                    // This writes into the definition object that was passed in, so the change
                    // stays on that object after this call.
                    menuEntryDef.ModuleClassName = m_defaultMenuHandler.AssemblyQualifiedName;
                }

                // The constructor uses the definition's Name as tab text and resolves the tab icon
                // from it.
                NavTreeMenuItem navTab = new NavTreeMenuItem(menuEntryDef);
                navTab.Padding = new Padding(3, 13, 5, 13);
                navTab.Dock = DockStyle.Fill;
                navTab.Extra = false;
                navTab.Location = new System.Drawing.Point(0, 0);
                this.navigationTabs.TabPages.Add(navTab);
                OnMenuItemAdded(navTab);

                if (menuEntryDef.HasChildMenus)
                {
                    TreeMenu menu = new TreeMenu();
                    menu.DefaultMenuHandler = m_defaultMenuHandler;
                    menu.AutoDisableIfNoModule = m_autoDisableIfNoModule;
                    menu.AutoHideModules = this.AutoHideModules;
                    menu.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
                    // Only the font name and size are copied, so the tree uses the regular style
                    // whatever style this control's font has.
                    menu.Font = new System.Drawing.Font(this.Font.Name, this.Font.Size);
                    menu.ExpandMode = this.ExpandMode;
                    
                    menu.Location = new System.Drawing.Point(0, 0);
                    menu.Dock = DockStyle.Fill;
                    menu.ShowLines = false;

                    // These handlers re-raise the tree's events from this menu, so subscribers of
                    // NavTreeMenu also hear about items at the second level.
                    menu.MenuItemClick += new AppMenuEventHandler(menu_MenuItemClick);
                    menu.MenuItemAdded += new AppMenuEventHandler(menu_MenuItemAdded);
                    navTab.Controls.Add(menu);
                    // ChildMenu is the link that ExpandMode, AutoHideModules, DetachModule,
                    // ActivateMenuItem and ChildMenuItems follow into the tree.
                    navTab.ChildMenu = menu;

                    // Runs after the handlers are attached and the settings are copied, so any
                    // item the tree adds while building reaches this menu's listeners and gets
                    // those settings.
                    menu.InitMenu(menuEntryDef.ChildMenus);
                }
            }
        }

        void menu_MenuItemAdded(object sender, AppMenuEventArgs e)
        {
            OnMenuItemAdded(e.MenuItem);
        }


        void menu_MenuItemClick(object sender, AppMenuEventArgs e)
        {
            OnMenuItemClick(e.MenuItem);
        }

        /// <summary>
        /// Null items and a missing subscriber are ignored; the sender is always this NavTreeMenu,
        /// even for clicks that start in a child tree.
        /// </summary>
        private void OnMenuItemClick(IAppMenuItem menuItem)
        {
            if ((m_menuClick != null) && (menuItem != null))
            {
                m_menuClick(this, new AppMenuEventArgs(menuItem));
            }
        }

        private void OnMenuItemAdded(IAppMenuItem menuItem)
        {
            if ((m_menuItemAdded != null) && (menuItem != null))
            {
                m_menuItemAdded(this, new AppMenuEventArgs(menuItem));
            }
        }

        /// <summary>
        /// Takes the menu definition and generates the navigation panes tab for every menu definition.
        /// </summary>
        /// <param name="menuDefinition">The menu definition.</param>
        public void InitMenu(List<IAppMenuEntryDefinition> menuDefinition)
        {
            // On the first call TabPages[0] is navigationTabInit from InitializeComponent.
            if (m_initTab == null)
            {
                m_initTab = this.navigationTabs.TabPages[0];
            }

            //Cleanup the child menus.
            CleanupTabs();

            //Setup the tabs with their childmenus for first tab.
            SetupTabs(menuDefinition);

            //Remove the first temporary panel.
            this.navigationTabs.TabPages.Remove(m_initTab);

            // Moving the selection to the last tab and then back to 0 makes choosing the first tab
            // a real index change when there are two or more tabs; with an empty definition list
            // the placeholder is gone as well and the first assignment is -1.
            this.navigationTabs.SelectedIndex = this.navigationTabs.TabPages.Count - 1;
            this.navigationTabs.SelectedIndex = 0;
        }

        /// <summary>
        /// Cleans up the child menus.
        /// </summary>
        private void CleanupTabs()
        {
            //Restore the initial tab.
            if (!this.navigationTabs.TabPages.Contains(m_initTab))
            {
                // An earlier InitMenu removed the placeholder, so it is added back before the old
                // tabs are cleared.
                this.navigationTabs.TabPages.Add(m_initTab);
            }


            //Clean up all the tabs.
            for (int i = this.navigationTabs.TabPages.Count - 1; i >= 0; i--)
            {
                // The loop walks from the end because each Remove shifts higher pages down, and
                // counting upward would skip the page after every removal.
                NavigationTab navPage = this.navigationTabs.TabPages[i];

                //Do not remove the temporary tab.
                if (navPage != m_initTab)
                {
                    this.navigationTabs.TabPages.Remove(navPage);
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The setter updates only child menus that are TreeMenu instances; tabs built later get
        /// the value from SetupTabs.
        /// </summary>
        public TreeExpandMode ExpandMode
        {
            get { return m_expandMode; }
            set
            {
                m_expandMode = value;

                //Set this to the childmenu.
                for (int i = 0; i < this.navigationTabs.TabPages.Count; i++)
                {
                    NavTreeMenuItem menuItem = this.navigationTabs.TabPages[i] as NavTreeMenuItem;
                    if (menuItem != null)
                    {
                        if (menuItem.ChildMenu != null)
                        {
                            TreeMenu menu = menuItem.ChildMenu as TreeMenu;
                            if (menu != null)
                            {
                                menu.ExpandMode = value;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only read in SetupTabs, so a change takes effect on the next InitMenu and does not reach
        /// trees that already exist.
        /// </summary>
        public bool AutoDisableIfNoModule
        {
            get { return m_autoDisableIfNoModule; }
            set { m_autoDisableIfNoModule = value; }
        }

        #region INestedMenu Members

        public event AppMenuEventHandler MenuItemClick
        {
            add { m_menuClick += value; }
            remove { m_menuClick -= value; }
        }

        public event AppMenuEventHandler MenuItemAdded
        {
            add { m_menuItemAdded += value; }
            remove { m_menuItemAdded -= value; }
        }

        #endregion

        #region INestedMenu Members

        public IAppModuleVisual Host
        {
            get
            {
                return m_host;
            }
            set
            {
                m_host = value;
            }
        }

        /// <summary>
        /// Searches depth-first in tab order and compares modules by reference. A tab whose
        /// LinkedModule matches is cleared without searching its child menu; otherwise its child
        /// menu's DetachModule is tried. Only the first match is cleared, and false is returned
        /// when nothing matches.
        /// </summary>
        public bool DetachModule(IAppModuleVisual module)
        {
            bool found = false;

            for (int i = 0; i < this.navigationTabs.TabPages.Count; i++)
            {
                NavTreeMenuItem item = this.navigationTabs.TabPages[i] as NavTreeMenuItem;
                if (item != null)
                {
                    //Check if this menu item is linked with teh same module which we want to remove.
                    if (item.LinkedModule == module)
                    {
                        item.LinkedModule = null;
                        found = true;
                        break;
                    }
                    else
                    {
                        if (item.ChildMenu != null)
                        {
                            // found can only be true here right before the break, so overwriting
                            // it does not lose an earlier match.
                            found = item.ChildMenu.DetachModule(module);
                            if (found)

                            {
                                //We no longer need to look for this module.
                                break;
                            }
                        }
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Unlike ExpandMode, this pushes the value to any IAppMenu child menu, not only to a
        /// TreeMenu.
        /// </summary>
        public bool AutoHideModules
        {
            get
            {
                return m_autoHideModules;
            }
            set
            {
                m_autoHideModules = value;

                for (int i = 0; i < this.navigationTabs.TabPages.Count; i++)
                {
                    NavTreeMenuItem item = this.navigationTabs.TabPages[i] as NavTreeMenuItem;
                    if (item != null)
                    {
                        if (item.ChildMenu != null)
                        {
                            item.ChildMenu.AutoHideModules = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the module which will be used to handle the disabled menu items, when the user tries to
        /// click on disabled menu item.
        /// </summary>
        /// <value>The type of the default module.</value>
        public Type DefaultMenuHandler
        {
            get
            {
                return m_defaultMenuHandler;
            }
            set
            {
                m_defaultMenuHandler = value;
            }
        }

        /// <summary>
        /// Gets the child menu items.
        /// </summary>
        /// <returns>IEnumerable<IAppMenuItem>.</returns>
        public IEnumerable<IAppMenuItem> ChildMenuItems
        {
            // Lazily yields the top-level tabs present when it is enumerated; the placeholder is
            // skipped because it is not an IAppMenuItem.
            get
            {
                foreach (Object o in this.navigationTabs.TabPages)
                {
                    IAppMenuItem menuItem = o as IAppMenuItem;
                    if (menuItem != null)
                    {
                        yield return menuItem;
                    }
                }
            }
        }

        /// <summary>
        /// Activates the menu item.
        /// </summary>
        /// <param name="activator">The activator function.</param>
        public IAppMenuItem ActivateMenuItem(MenuItemActivator activator)
        {
            // Tries the tabs in order. A tab that matches the predicate raises MenuItemClick and
            // is selected; otherwise its child menu is searched, and on a hit the tab is selected
            // and the child item is returned without a click being raised here. Returns null when
            // nothing matches.
            foreach (Object o in this.navigationTabs.TabPages)
            {
                NavTreeMenuItem item = o as NavTreeMenuItem;
                if (item != null)
                {
                    if (activator(item))
                    {
                        OnMenuItemClick(item);
                        this.navigationTabs.SelectedItem = item;
                        return item;
                    }
                    else
                    {
                        if (item.ChildMenu != null)
                        {
                            IAppMenuItem childItem = item.ChildMenu.ActivateMenuItem(activator);
                            if (childItem != null)
                            {
                                this.navigationTabs.SelectedItem = item;
                                return childItem;
                            }
                        }
                    }
                }
            }

            return null;
        }

        #endregion
        #endregion

        /// <summary>
        /// Subscribed in InitializeComponent; it does nothing.
        /// </summary>
        private void navigationTabs_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
