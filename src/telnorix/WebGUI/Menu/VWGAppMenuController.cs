using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gizmox.WebGUI.Forms;
using telnorix.Application.MenuBase;
using telnorix.Application.MenuBase.Events;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base;
using telnorix.Base.Helpers;
using telnorix.Application.MenuBase.Controllers;
using telnorix.Application.Interfaces;
using System.Configuration;

namespace telnorix.WebGUI.Menu {
    [ToolboxItem(true)]
    [DesignerCategory("code")]
    public class AppMenuController : Gizmox.WebGUI.Forms.Component, IAppMenuController {       

        #region Private fields

        private List<IAppMenuEntryDefinition> m_menuDef;

        private IAppWorkplace m_targetPanel;

        //Menuobject
        private IAppMenu m_menu;

        private string m_configFile = String.Empty;

        #endregion

        #region Eventhandler

        //Eventhandler
        public event AppMenuEventHandler MenuItemClick;

        //Eventhandler
        public event AppMenuCancelEventHandler BeforeLaunchModule;

        //Eventhandler
        public event AppModuleMenuEventHandler ModuleLaunched;

        public AppMenuController() {

            // By default there is no security handler and the active module is replaced without
            // asking.
            SecurityHandler = null;
            UseExclusiveModuleAccess = false;
        }

        [Browsable(false)]
        public List<IAppMenuEntryDefinition> MenuDefinition {
            get {
                return this.m_menuDef;
            }
            set {
                this.m_menuDef = value;
            }
        }

        [Browsable(false)]
        public IAppMenuSecurityHandler SecurityHandler {
            get;
            set;
        }
        public bool UseExclusiveModuleAccess {
            get;
            set;
        }        

        public IAppWorkplace TargetPanel {
            get {
                return this.m_targetPanel;
            }
            set {
                //store new target reference
                m_targetPanel = value;
            }
        }

        public void ActivateMenu() {

            //If no menu creation is forced - check if menu needs to be created
            if (this.m_menuDef == null) {
                // The definition file is only read when no MenuDefinition was assigned beforehand.
                // A security handler supplied by the file replaces the one set on this component.
                if (ResourcesHelper.ConfigFileExists(this.m_configFile)) {
                    AppMenuDefinitionController MenuCtrler = new AppMenuDefinitionController(this.m_configFile);
                    //Check if security handler is provided by menu - if so use this handler
                    if(MenuCtrler.SecurityHandler != null) {
                        SecurityHandler = MenuCtrler.SecurityHandler;
                    }               
                    this.m_menuDef = MenuCtrler.InitMenuConfiguration();
                }
            }

            //Check for securtiy handler
            if(SecurityHandler != null && this.m_menuDef != null) {
                SecureMenuDefinition(SecurityHandler);
            }

                //Create menu
            if (this.m_menuDef != null) {
                // Menu must be assigned before ActivateMenu whenever a definition exists.
                this.m_menu.InitMenu(m_menuDef);
            }
        }

        /// <summary>
        /// Check if all menu items are accessable for the current user.
        /// </summary>
        private void SecureMenuDefinition(IAppMenuSecurityHandler SecurityHandler) {
                // The handler is reset before every pass over the definition.
                SecurityHandler.ResetSecurityHandler();
        
            // Iterate over a copy so that entries can be removed from MenuDefinition inside the
            // loop without invalidating the enumerator. Only the top-level entries of the list are
            // checked here.
            List<IAppMenuEntryDefinition> securedMenus = new List<IAppMenuEntryDefinition>();
            securedMenus.AddRange(MenuDefinition);

            foreach (IAppMenuEntryDefinition itm in securedMenus) {
                bool isAccessable = SecurityHandler.IsObjectAllowedForCurrentUser(itm);
                //Remove menu if access is denied
                if (!isAccessable) {
                    // A denied entry that has child menus is kept so its children stay reachable.
                    // Its module is swapped for the menu's default handler type. A denied entry
                    // without children is dropped.
                    if (itm.HasChildMenus) {
                        itm.ModuleClassName = m_menu.DefaultMenuHandler.AssemblyQualifiedName;
                    } else {
                        MenuDefinition.Remove(itm);                        
                    }
                }
            }
        }

        #region Menu

        public IAppMenu Menu {
            get {
                return this.m_menu;    
            }
            set {                        
                // Detach from the previous menu before replacing it, so the old menu no longer
                // reaches HandlerMenuItemClick.
                if (m_menu != null) {
                    m_menu.MenuItemClick -= new AppMenuEventHandler(HandlerMenuItemClick);
                }

                this.m_menu = value;

                if(m_menu != null) {

                    //Check for other properties from applicationsettings
                    String autodisableSetting = ConfigurationManager.AppSettings["AutoDisableIfNoModule"];
                    // A missing or empty setting leaves the menu's own value. "1" enables
                    // auto-disable, and any other value disables it.
                    if (!String.IsNullOrEmpty(autodisableSetting)) {
                        m_menu.AutoDisableIfNoModule = (autodisableSetting == "1");
                    //Check if items should be disabled if no link to a module is provided

                    }

                    m_menu.MenuItemClick += new AppMenuEventHandler(HandlerMenuItemClick);
                }
            }
        }

        /// <summary>
        /// Handles the click event on menu item
        /// </summary>
        private void HandlerMenuItemClick(object sender, AppMenuEventArgs e) {
            AppMenuCancelEventArgs args = new AppMenuCancelEventArgs(e.MenuItem);     
            //Check if a linked module exists - activate it
            if(e.MenuItem.LinkedModule != null) {
                //Clear provided reference if module is not part of this panel
                if (!this.TargetPanel.CheckModuleExists(e.MenuItem.LinkedModule)) {
                    e.MenuItem.LinkedModule = null;
                }
            }
            
            if (e.MenuItem.LinkedModule == null) {
                //No linked - handle by event
                OnBeforeLaunchModule(sender, args);

                // A BeforeLaunchModule subscriber can set Cancel to stop the launch. MenuItemClick
                // is still raised afterwards.
                if (!args.Cancel) {
                    LaunchModule(e.MenuItem);
                }
            } else {
                //else - show linked module
                ShowModule(e.MenuItem);
            }

            //Raise MenuItemClick event
            OnMenuItemClick(sender, e);
        }

        public void CloseModuleConfirm(IAppMenuItem menuItemToLaunch) {
            LaunchModule(menuItemToLaunch);
        }

        /// <summary>
        /// Show the module of the provided menu item - menu item needs to provide the module reference
        /// </summary>
        private void ShowModule(IAppMenuItem menuItem) {
            m_targetPanel.ShowModule(menuItem.LinkedModule);
        }

        //Eventhandling of menuitemclick events
        private void OnMenuItemClick(object sender, AppMenuEventArgs e) {
            AppMenuEventHandler handler = this.MenuItemClick;
            if (handler != null) {
                handler(sender, e);
            }
        }
        private void OnBeforeLaunchModule(object sender, AppMenuCancelEventArgs e) {
            AppMenuCancelEventHandler handler = this.BeforeLaunchModule;
            if (handler != null) {
                handler(sender, e);
            }
        }
        private void OnModuleLaunched(object sender, AppModuleMenuEventArgs e) {
            AppModuleMenuEventHandler handler = this.ModuleLaunched;
            if (handler != null) {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Function handles the loading and the allocation of module specified in menu item
        /// </summary>
        /// <param name="menuItem"></param>
        private void LaunchModule(IAppMenuItem menuItem) {
            if (menuItem == null || menuItem.MenuEntryDefinition == null)
                return;

            //Close active module
            bool shouldCloseCurrentModule = true;
            // Without exclusive access the current module is not closed here, and
            // shouldCloseCurrentModule stays true.
            if (UseExclusiveModuleAccess) {
                if (TargetPanel.ActiveModule != null) {
                    IAppExclusiveAccessModule exclusiveModule = TargetPanel.ActiveModule as IAppExclusiveAccessModule;
                    if (exclusiveModule != null) {
                        // The exclusive module decides asynchronously. Loading below is skipped,
                        // and CloseModuleConfirm re-enters LaunchModule once the close is
                        // confirmed.
                        shouldCloseCurrentModule = false;
                        exclusiveModule.AskCloseModule(menuItem, CloseModuleConfirm);
                    } else {
                        shouldCloseCurrentModule = TargetPanel.ActiveModule.AllowCloseModule();
                    }

                    if (shouldCloseCurrentModule) {
                        TargetPanel.ActiveModule.CloseModule();
                    }
                }
            }

            IAppMenu parent = menuItem.Parent;
            Type type = menuItem.MenuEntryDefinition.ModuleClassType;
            if (type != null) {
                object activeModuleRaw = null;
                //Check if module type is part of the base menu handler. During first activation the menu should create the active module - not another menu
                if (TargetPanel.ActiveModule == null || (TargetPanel.ActiveModule != null && type != this.Menu.DefaultMenuHandler)) {
                activeModuleRaw = ReflectionHelper.CreateObjectFromType(type);
                }
                IAppModuleCore activeModule = activeModuleRaw as IAppModuleCore;
                if (activeModule != null) {
                    //Check if current module provides visual to be shown                    
                    IAppModuleVisual activeVisual = activeModule as IAppModuleVisual;

                    //Menu item has child menus and this menu is not part of this targetPanel. Menu needs no visual feedback as no callback moduls are provided
                    if (menuItem.MenuEntryDefinition.HasChildMenus && menuItem.Parent.Host != null && this.TargetPanel == menuItem.Parent.Host.HostWorkplace) {
                        return;
                    }

                    if (activeVisual == null) {
                        //No visual - start module
                        StartModule(activeModule, menuItem);
                        return;
                    }

                    if (shouldCloseCurrentModule) {

                        IAppModuleVisual parentVisual = menuItem.Parent.Host;
                        // The parent host is only passed as parent when it lives in this panel.
                        // Otherwise the module loads without a parent.
                        if (!m_targetPanel.CheckModuleExists(parentVisual)) {
                            parentVisual = null;
                        }

                        IAppModuleVisual loadedModule = this.m_targetPanel.LoadModule(activeVisual, parentVisual);

                        if (loadedModule != null) {
                            //Check if host is not part of the basis menu handler defintion. Module is not linked to the parent item - host provied an needs to return to host
                            if (menuItem.Parent.DefaultMenuHandler != activeModule.GetType()) {
                                menuItem.LinkedModule = activeVisual;
                                //If module refers to menu set menu
                                IAppModuleMenuLinked linkedMenuModule = activeVisual as IAppModuleMenuLinked;
                                if (linkedMenuModule != null) {
                                    linkedMenuModule.CallingMenuItem = menuItem;
                                }
                                //remove link on cloasing module
                                activeVisual.Close += new CancelEventHandler(Module_Close);
                            }
                            //start module
                            this.StartModule(activeModule, menuItem);
                        }
                    }
                }
            } else {
                //No callback module - close all visual modules if auto close is on
                if (parent.AutoHideModules) {
                    // Modules are hidden only when the parent menu has no host or its host belongs
                    // to another workplace.
                    if (menuItem.Parent.Host == null || (menuItem.Parent.Host != null && menuItem.Parent.Host.HostWorkplace != this.TargetPanel)) {
                        m_targetPanel.HideAllModules();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the allocated module and attaches to the check for the success method
        /// </summary>
        private void StartModule(IAppModuleCore module, IAppMenuItem menuItem) {
            // Menu-aware modules receive the launching item. Other modules are started without it.
            IAppMenuModule menuModule = module as IAppMenuModule;

            if (menuModule != null) {
                menuModule.StartModule(menuItem);
            } else {
                module.StartModule();
            }

            // ModuleLaunched is raised after either start path, including modules without a
            // visual.
            OnModuleLaunched(this, new AppModuleMenuEventArgs(menuItem, module));
        }

        /// <summary>
        /// Detach the closed module from the menu.
        /// </summary>
        private void Module_Close(object sender, CancelEventArgs e) {
            // Senders that are not visual modules are ignored.
            IAppModuleVisual module = sender as IAppModuleVisual;
            //Detach module
            if (module != null) {
                this.m_menu.DetachModule(module);
            }
        }

        #endregion
        #endregion

        #region MenuDefinitionFile
        public string MenuDefinitionFile {
            get {
                return m_configFile;
            }
            set {
                m_configFile = value;
            }
        }
        #endregion
    }
}
