/*
 * Acts as the main application shell: a left navigation tree and a top bar menu, each with its own
 * controller, open modules inside panelWorkplace. On load it reads the polling settings from
 * system configuration, subscribes to the "LoadMenuItemByID" dispatcher message, shows the
 * logged-on user, builds the navigation menu and opens the to-do list. LoadNavMenuByID selects
 * menu entries in code by walking an item's parents, using _dontHandleLeftMenuClick and
 * _enableLaunchModule so that the controllers' click and launch handlers behave differently during
 * that walk. tmrGetToDo counts pending activities, rebuilds or relabels the menu and shows an
 * alert panel, which tmrCloseAlertDiv or the close icon hides.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ELVATEC.Base;
using ELVATEC.Base.Common;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Interfaces;

using ELVATEC.BL;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Events;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Common;
using telnorix.Application.MenuBase.Events;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base;
using telnorix.WebGUI.Menu;
using telnorix.WebGUI.Menu.NavTree;
using telnorix.WebGUI.UIPanel;
using ELVATEC.Data;
using ELVATEC.Web.MenuGenerators;
using ELVATEC.Modules;
using Unity;
using MenuItem = ELVATEC.Data.MenuItem;
using MenuEntryDefinition = ELVATEC.Base.Common.MenuEntryDefinition;

namespace ELVATEC.Web.Workplaces
{
    public partial class MainWorkplace : AppModule, IWorkplace
    {
        /// <summary>
        /// Resolved in the constructor; its CurrentUser is copied into _user once, but
        /// tmrGetToDo_Tick reads CurrentUser again for the functions-manager check.
        /// </summary>
        private ILogonHandler _loggedUser;
        private IUser _user;
        /// <summary>
        /// Target smi_key read by MenuItemLocator; LoadNavMenuByID sets it just before each
        /// ActivateMenuItem call.
        /// </summary>
        private int _menuItemIdToActivate;
        /// <summary>
        /// Type filter read by MenuItemLocator together with _menuItemIdToActivate.
        /// </summary>
        private int _typeIdToActivate;
        private CultureInfo _cultureInfo;
        /// <summary>
        /// Item returned by the last ActivateMenuItem; the timer uses it to reselect the current
        /// page after the menu is re-rendered.
        /// </summary>
        private IAppMenuItem _menuItemIdActivated;
        /// <summary>
        /// Comma-joined smi_key list of the current menu definition, the snapshot
        /// CheckForMenuChanges compares against.
        /// </summary>
        private string _menuDefinition;
        /// <summary>
        /// Seconds between activity checks; a value of 0 or an unparsable one leaves the timer
        /// disabled.
        /// </summary>
        private int _newActivitiesCheckInterval;
        /// <summary>
        /// Seconds the alert stays open: above 0 it closes itself, 0 keeps it until the close icon,
        /// below 0 it is not shown.
        /// </summary>
        private int _newActivitiesPopupTimeout;
        /// <summary>
        /// True only while LoadNavMenuByID is selecting items, so LeftMenuItem_Click does not start
        /// a second load.
        /// </summary>
        private bool _dontHandleLeftMenuClick;
        /// <summary>
        /// Read by LeftMenuLaunchModule; it is false only during an activation step that must not
        /// open a module.
        /// </summary>
        private bool _enableLaunchModule = true;

        public MainWorkplace()
        {
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            Context.CurrentUICulture = _cultureInfo;
            InitializeComponent();
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            _user = _loggedUser.CurrentUser;
            _loggedUser.CheckSession();

            ImageResourceHandle close_image = new ImageResourceHandle("Common.close.gif");
            ImageResourceHandle alert_image = new ImageResourceHandle("Common.alert_p.gif");

            pbxNewActivitiesClose.Image = close_image;
            pbxNewActivitiesIcon.Image = alert_image;
            // Positions the alert 50 px right of and 250 px below the tree; with leftMenu at (0,0)
            // this gives (50,250) and replaces the designer position.
            pnlNewActivitiesDiv.Location = new Point(leftMenu.Location.X + 50, leftMenu.Location.Y + 250);
        }

        private void SetMenuDefaultWidth()
        {
            // The default is 230 px, "it" gives 255 and "en" 195; the comparison uses the whole
            // culture name, so "it-IT" falls back to 230.
            panelMenu.Width = 230;
            if (Context.CurrentUICulture.Name.ToLower() == "it")
                panelMenu.Width = 255;
            else if (Context.CurrentUICulture.Name.ToLower() == "en")
                panelMenu.Width = 195;
        }

        /// <summary>
        /// Both menu controllers open modules in this workplace, and the timer reads its
        /// ActiveModule.
        /// </summary>
        public IAppWorkplace TargetWorkplace
        {
            get { return panelWorkplace; }
        }

        /// <summary>
        /// Recupero dal DB i parametri di chiamata automatica delle attività
        /// Attacco gli event handler per il caricamento facilitato di un qualsiasi menu / sottomenu
        /// Carico il menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            // The unit of work is disposed as soon as the two configuration values have been read.
            using (var unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                var checkIntervalString = unitOfWork.SystemConfigRepository.GetByID(15).cfg_value;
                // TryParse leaves 0 on failure, which disables tmrGetToDo below.
                int.TryParse(checkIntervalString, out _newActivitiesCheckInterval);

                var popupTimeoutString = unitOfWork.SystemConfigRepository.GetByID(16).cfg_value;
                int.TryParse(popupTimeoutString, out _newActivitiesPopupTimeout);
            }

            // For example, a stored "30" enables the timer with an Interval of 30000 ms.
            tmrGetToDo.Enabled = _newActivitiesCheckInterval > 0;
            tmrGetToDo.Interval = _newActivitiesCheckInterval * 1000;

            SetMenuDefaultWidth();
            persistentSplitter.HostControlLoaded = true;
            panelMain.Dock = DockStyle.Fill;
            pbxBannerLogo.Width = panelMain.Width;
            pbxBannerLogo.Image = new ImageResourceHandle(@"Logo.banner_logo.gif");
            pbxBannerLogo.SizeMode = PictureBoxSizeMode.Normal;

            pbxBannerLogo.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            // Order matters: the handlers are attached before the menu exists, and InitMenu must
            // build the definition before LoadNavMenuByID can locate an item in it.
            SubscribeEvents();

            InitLoggedUser();

            InitMenu();

            // Inizializzo il menu sulla lista delle attività
            LoadNavMenuByID(MenuIDS.ToDoList);
        }

        private void SubscribeEvents()
        {
            // MainWorkplace_Close removes this subscription under the same key.
            ELVATEC.Base.Common.EventHandler.Dispatcher.RegisterSubscriber("LoadMenuItemByID", this, LoadMenuItemByID);
            leftMenu.MenuItemClick += LeftMenuItem_Click;
            leftMenuController.BeforeLaunchModule += LeftMenuLaunchModule;
            Close += MainWorkplace_Close;
        }

        private void LeftMenuItem_Click(object sender, AppMenuEventArgs e)
        {
            // Clicks raised by programmatic activation are ignored here.
            if (_dontHandleLeftMenuClick)
                return;
            MenuIDS pageToLoad;
            int idToLoad;
            // For example, a click on an entry whose MenuItem has the Budget key loads
            // BudgetPages_Budget with item id 0.
            CalculatePageToLoad(e.MenuItem, out pageToLoad, out idToLoad);
            LoadNavMenuByID(pageToLoad, idToLoad);
        }

        private void CalculatePageToLoad(IAppMenuItem menuItem, out MenuIDS pageToLoad, out int itemID)
        {
            // Custom data that is not a MenuItem yields NULL, which LoadNavMenuByID ignores; null
            // custom data yields Home.
            pageToLoad = MenuIDS.NULL;
            itemID = 0;
            var customData = menuItem.MenuEntryDefinition.CustomData;
            if (customData != null)
            {
                var customDataType = customData.GetType();
                if (customDataType.IsOf<MenuItem>())
                {
                    pageToLoad = (MenuIDS)(((MenuItem)customData).smi_key);
                }
            }
            else
            {
                pageToLoad = MenuIDS.Home;
            }
            // The Budget and SIICAT parent entries are redirected to a fixed subpage.
            switch (pageToLoad)
            {
                case MenuIDS.Budget:
                    pageToLoad = MenuIDS.BudgetPages_Budget;
                    break;
                case MenuIDS.SIICAT:
                    pageToLoad = MenuIDS.SIICAT_ConfigurazioneCU;
                    break;
            }
        }

        private void LeftMenuLaunchModule(object sender, AppMenuCancelEventArgs e)
        {
            // A launch is cancelled only while LoadNavMenuByID selects a parent that is not the
            // last one, or when launching was not requested.
            e.Cancel = !_enableLaunchModule;
        }

        private void MainWorkplace_Close(object sender, CancelEventArgs e)
        {
            // Removes the dispatcher subscription registered in SubscribeEvents.
            ELVATEC.Base.Common.EventHandler.Dispatcher.UnregisterSubscriber("LoadMenuItemByID", this, LoadMenuItemByID);
        }

        /// <summary>
        /// Se sono nel WorkArea di qualche modulo posso fargli caricare programmaticamente la funzione "Attività Da Fare"
        /// che viene caricata caricando il menu via menu ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadMenuItemByID(object sender, GenericEventArgs e)
        {
            // Messages without a value under this key are ignored.
            if (e["LoadMenuItemByID"] != null)
            {
                var passed = (LoadMenuParams)e["LoadMenuItemByID"];

                // Rebuilding first lets the new entry be found when the menu has changed since it
                // was last generated.
                if (passed.ForceMenuGeneration)
                    LoadNavMenu();

                var pageToLoad = MenuIDS.NULL;
                int itemID = 0;
                // An explicit MenuID takes priority over MenuItem; if neither is set, pageToLoad
                // stays NULL and nothing is loaded.
                if (passed.MenuID != MenuIDS.NULL)
                {
                    pageToLoad = passed.MenuID;
                    itemID = passed.TypeID;
                }
                else if (passed.MenuItem != null)
                {
                    CalculatePageToLoad(passed.MenuItem, out pageToLoad, out itemID);
                }
                LoadNavMenuByID(pageToLoad, itemID, passed.LaunchModule);
            }
        }

        /// <summary>
        /// Aggiorno le info di login per quegli utenti il cui accesso è stato fatto per funzionalità varie
        /// e non come amministratore
        /// </summary>
        private void InitLoggedUser()
        {
            // Tag keeps the plain prefix, so every later call formats from it and never from text
            // that already holds a name.
            labelLogon.Text = Resources.Logged_as;
            labelLogon.Tag = labelLogon.Text;

            string username = string.Empty;
            if (_user != null)
                username = _user.Username;

            // Verifico se il login è di tipo funzionalità e per questo non ho l'username
            if (_user.AccessType.ToLower() != LoginTypes.Ruolo.ToString().ToLower())
            {
                // Administrators and system users get the name as a clickable link to the
                // user-functions page; other users get it appended to the label.
                if (_user.Role == RoleTypes.SystemAdministrator || _user.Role == RoleTypes.SystemUser)
                {
                    labelLogon.Text = labelLogon.Tag.ToString();
                    linkUser.Visible = true;
                    linkUser.Text = username;
                }
                else
                {
                    labelLogon.Text = string.Format("{0} {1}", labelLogon.Tag.ToString(), _user.Username);
                    linkUser.Visible = false;
                }
            }
            else
            {
                // Role-based logins always show the name inside the label.
                labelLogon.Text = string.Format("{0} {1}", labelLogon.Tag.ToString(), _user.Username);
                linkUser.Visible = false;
            }

            // The link width is estimated at 6 px per character, so "mrossi" gives a width of 36
            // px.
            var letterSize = 6;
            linkUser.Size = new Size(username.Length * letterSize, linkUser.Size.Height);
            
        }

        /// <summary>
        /// Vado a caricare il menu sul controller: determina il caricamento del Menu
        /// </summary>
        private void InitMenu()
        {
            LoadNavMenu();
        }

        private void LoadNavMenu(object initMenu = null)
        {
            // A new generator builds the definition each time; ActivateMenu renders it in the
            // tree.
            var menuGenerator = new NavMenuGenerator();
            leftMenuController.MenuDefinition = menuGenerator.GenerateMenuDefinition();
            // Records the id snapshot that later change checks compare against.
            _menuDefinition = GetMenuList(leftMenuController.MenuDefinition);
            leftMenuController.ActivateMenu();
        }

        private string GetMenuList(List<IAppMenuEntryDefinition> list)
        {
            var ids = new List<int>();
            foreach (var e in list)
            {
                // Each entry's CustomData is cast to MenuItem.
                ids.Add(((MenuItem)e.CustomData).smi_key);
            }
            return string.Join(",", ids);
        }

        private void LoadNavMenuByID(MenuIDS menuID, int typeID = 0, bool launchModule = true)
        {
            // NULL is a no-op, which covers pages that CalculatePageToLoad could not resolve.
            if (menuID == MenuIDS.NULL)
                return;

            // Refreshes the logon label on every navigation.
            InitLoggedUser();

            LinkedList<int> parents = new LinkedList<int>();
            // GetParents fills the chain for menuID; every positive id is then activated in list
            // order.
            MenuItems.GetParents((int)menuID, ref parents);

            // Carico tutti i genitori che non sono pari a 0
            foreach (var parentID in parents)
            {
                if (parentID > 0)
                {
                    _menuItemIdToActivate = parentID;
                    _typeIdToActivate = typeID;
                    _dontHandleLeftMenuClick = true;
                    // Lancio il procedimento solo in caso di ID interessante e ultimo genitore
                    _enableLaunchModule = launchModule && (parentID == parents.Last());
                    // ActivateMenuItem tests candidates through MenuItemLocator, which reads the
                    // fields set just above.
                    var item = leftMenu.ActivateMenuItem(MenuItemLocator);
                    _menuItemIdActivated = item;
                    // Both flags are restored after each step, so a user click afterwards behaves
                    // normally.
                    _enableLaunchModule = true;
                    _dontHandleLeftMenuClick = false;
                }
            }
        }

        private bool MenuItemLocator(IAppMenuItem targetItem)
        {
            // A match needs the same smi_key, and the extra data acts as a type filter: 0 or an
            // unparsable value matches any type, while for example 5 matches only when
            // _typeIdToActivate is 5.
            var menuEntryData = targetItem.MenuEntryDefinition.CustomData as MenuItem;
            int customExtraToInt;
            var CustomDataExtra = targetItem.MenuEntryDefinition as MenuEntryDefinition;
            int.TryParse(CustomDataExtra.CustomDataExtra.ToStringOrEmpty(), out customExtraToInt);
            return menuEntryData != null && menuEntryData.smi_key == _menuItemIdToActivate
                     && (customExtraToInt == 0 || customExtraToInt == _typeIdToActivate);
        }

        /// <summary>
        /// Alla chiamata del metodo l'utente è ormai già loggato correttamente al sistema
        /// Carico il menu
        /// </summary>
        private void topMenuController_ModuleLaunched(object sender, AppModuleMenuEventArgs e)
        {
            // Translates both menus, refreshes the user label and width, then starts from Home.
            MenuHelper.TranslateMenu(barMainMenu);
            MenuHelper.TranslateMenu(leftMenu);

            InitLoggedUser();
            SetMenuDefaultWidth();

            // Parto automaticamente dalla Home
            LoadNavMenuByID(MenuIDS.Home, 0, true);
        }

        private void linkUser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the user-functions page from the user-name link.
            LoadNavMenuByID(MenuIDS.UsersFunctions);
        }

        /// <summary>
        /// Process at regular intervals (seconds) defined in the System Configuration Table
        /// Check if there are Activities to do and update the menu notification label
        /// Show a message div with the number of new activities
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrGetToDo_Tick(object sender, EventArgs e)
        {
            // Guards against ticks when polling is configured off.
            if (_newActivitiesCheckInterval <= 0)
                return;

            int numberOfActivities = ELVATEC.BL.ToDoList.GetActivitiesNumber(_user, _cultureInfo);

            List<int> listUsersLoginAuthorized;
            bool someUserAuthorized;
            // Ho l'attività di controllo abilitazioni utenze, solo per il Responsabile CED
            if (_loggedUser.CurrentUser.IsFunctionsManager)
                someUserAuthorized = ELVATEC.BL.UsersFunctions.CheckUsersFunctionsGrid(out listUsersLoginAuthorized);
            else
                someUserAuthorized = true;
            // Se ho qualche utenza abilitata verifico che siano immesse nella griglia del Responsabile CED
            if (!someUserAuthorized)
            {
                // If CheckUsersFunctionsGrid returns false for a functions manager, one extra
                // pending activity is counted.
                numberOfActivities = numberOfActivities + 1;
            }

            // Verifico se c'è un cambiamento di menu
            bool refreshMenu = (numberOfActivities > 0 || CheckForMenuChanges());

            // Because of short-circuit evaluation, CheckForMenuChanges runs only when the activity
            // count is 0.
            if (refreshMenu)
            {
                if (numberOfActivities > 0)
                {
                    var menuItem = ELVATEC.BL.MenuItemData.GetMenuData((int)MenuIDS.ToDoList);
                    var menuEntryLabel = string.Format("{0} {1}", menuItem.smi_value, numberOfActivities);
                    // The to-do entry is relabelled as "<smi_value> <count>", for example a count
                    // of 3 appended to the label; NumericID may be null.
                    foreach (MenuEntryDefinition menuEntry in leftMenuController.MenuDefinition)
                    {
                        var id = menuEntry.NumericID;
                        if (id == menuItem.smi_key && id != null)
                        {
                            menuEntry.Name = menuEntryLabel;
                        }
                    }
                }

                // After re-rendering, the previously active page is selected again with launching
                // disabled, so the open module is not restarted.
                leftMenuController.ActivateMenu();
                var pageToLoad = MenuIDS.NULL;
                var idToLoad = 0;
                if (_menuItemIdActivated != null)
                    CalculatePageToLoad(_menuItemIdActivated, out pageToLoad, out idToLoad);
                // Ricarico la voce di menu attiva
                LoadNavMenuByID(pageToLoad, idToLoad, false);
            }

            if (numberOfActivities > 0)
            {
                // Mostro un avviso, a meno che non mi trovi nel Modulo ToDoList
                var activeModule = TargetWorkplace.ActiveModule;

                // The configuration module is restarted but there is no return, so the alert below
                // is still shown.
                if (activeModule != null && activeModule.GetType() == typeof(ConfigurationSiicatInterfacing))
                {
                    ((ConfigurationSiicatInterfacing)activeModule).StartModule(); // serve a far vedere il pop up nella pagina configurazione
                }

                // Inside the to-do module the list is restarted instead and no alert is shown.
                if (activeModule != null && activeModule.GetType() == typeof(ELVATEC.Modules.ToDoList))
                {
                    ((ELVATEC.Modules.ToDoList)activeModule).StartModule();
                    return;
                }

                // Mostro l'alert delle nuove attività
                //Voglio che in ogni caso mi compaiano i pop up, anche se il modulo è, per esempio, il budget.
                if (_newActivitiesPopupTimeout >= 0)
                {
                    // Chooses the singular or the plural message.
                    if (numberOfActivities == 1)
                    {
                        lblWarningDivText.Text = "C'è una nuova attività";
                    }
                    else
                    {
                        lblWarningDivText.Text = string.Format("Ci sono {0} nuove attività", numberOfActivities);
                    }
                    pnlNewActivitiesDiv.Visible = true;
                    pnlNewActivitiesDiv.BringToFront();
                    // For example, a timeout of 10 closes the alert after 10000 ms; 0 stops the
                    // timer, so only the close icon hides it.
                    if (_newActivitiesPopupTimeout > 0)
                    {
                        tmrCloseAlertDiv.Enabled = true;
                        tmrCloseAlertDiv.Interval = _newActivitiesPopupTimeout * 1000;
                        tmrCloseAlertDiv.Start();
                    }
                    else
                    {
                        tmrCloseAlertDiv.Enabled = false;
                        tmrCloseAlertDiv.Stop();
                    }
                }
                else
                {
                    // A negative timeout keeps the alert hidden.
                    pnlNewActivitiesDiv.Visible = false;
                }
            }
        }

        /// <summary>
        /// Regenerates the definition and compares only its joined id string, so added, removed or
        /// reordered entries count as a change; on a change it stores the new definition and the
        /// caller calls ActivateMenu.
        /// </summary>
        private bool CheckForMenuChanges()
        {
            var menuGenerator = new NavMenuGenerator();
            var menuDefinition = menuGenerator.GenerateMenuDefinition();
            var menuList = GetMenuList(menuDefinition);

            if (menuList != _menuDefinition)
            {
                leftMenuController.MenuDefinition = menuDefinition;
                _menuDefinition = menuList;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops the close timer too, so a pending tick does not fire after a manual close.
        /// </summary>
        private void pbxAlertDivClose_Click(object sender, EventArgs e)
        {
            CloseAlertDiv();
            tmrCloseAlertDiv.Enabled = false;
            tmrCloseAlertDiv.Stop();
        }

        private void CloseAlertDiv()
        {
            pnlNewActivitiesDiv.Visible = false;
        }

        /// <summary>
        /// Gizmox impone il seguente sistema di chiusura del messaggio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrCloseAlertDiv_Tick(object sender, EventArgs e)
        {
            // Hides the alert; only tmrGetToDo_Tick shows it again.
            CloseAlertDiv();
        }
    }
}
