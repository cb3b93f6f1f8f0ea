/*
 * Drives AppMenuController with a TreeMenu and a BasicWorkplace through two menu entries whose
 * modules are the nested classes. Clicking "edit" creates EditModule, raises ModuleLaunched,
 * starts the module with its item and links the two. With UseExclusiveModuleAccess on and
 * EditModule implementing IAppExclusiveAccessModule, clicking "home" only asks the edit module.
 * The edit module keeps the workplace until it closes itself and calls the delegate it was given.
 * HomeModule is then the only module, and the edit item's link is cleared.
 */
using System.Collections.Generic;
using ELVATEC.Base.Common;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.WebGUI.Menu;
using telnorix.WebGUI.Menu.Tree;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Tests.Telnorix
{
    /// <summary>J05: a menu click launches the item's module in the workplace; a module with exclusive access decides when it closes.</summary>
    [TestClass]
    public class MenuControllerTest
    {
        public class HomeModule : AppModule, IAppMenuModule
        {
            /// <summary>
            /// Item passed to StartModule, so the test can check which menu item launched the
            /// module.
            /// </summary>
            public IAppMenuItem StartedBy;

            public void StartModule(IAppMenuItem menuItem) { StartedBy = menuItem; }
        }

        public class EditModule : HomeModule, IAppExclusiveAccessModule
        {
            public IAppMenuItem AskedFor;
            /// <summary>
            /// Delegate kept from AskCloseModule; calling it with the waiting item lets the
            /// controller go on to launch that item.
            /// </summary>
            public ModuleAllowedToCloseDelegate CanClose;

            /// <summary>
            /// Only records the request and does not close, so the edit module stays active until
            /// the test acts.
            /// </summary>
            public void AskCloseModule(IAppMenuItem menuItem, ModuleAllowedToCloseDelegate canCloseDelegate)
            {
                AskedFor = menuItem;
                CanClose = canCloseDelegate;
            }
        }

        [TestMethod]
        public void LaunchAndExclusiveClose()
        {
            var workplace = new BasicWorkplace();
            var menu = new TreeMenu();
            var controller = new AppMenuController { Menu = menu, TargetPanel = workplace, UseExclusiveModuleAccess = true };
            controller.MenuDefinition = new List<IAppMenuEntryDefinition>
            {
                new MenuEntryDefinition { ID = "home", Name = "Home", ModuleClassName = typeof(HomeModule).AssemblyQualifiedName },
                new MenuEntryDefinition { ID = "edit", Name = "Edit", ModuleClassName = typeof(EditModule).AssemblyQualifiedName }
            };
            IAppModuleCore launched = null;
            controller.ModuleLaunched += (s, e) => launched = e.Module;
            // Runs after MenuDefinition and the launch handler are set, since the clicks below
            // look up items by the IDs defined above.
            controller.ActivateMenu();

            IAppMenuItem editItem = menu.ActivateMenuItem(i => i.MenuItemID == "edit");
            var edit = (EditModule)workplace.ActiveModule;
            Assert.AreSame(edit, launched);
            Assert.AreSame(editItem, edit.StartedBy);
            Assert.AreSame(edit, editItem.LinkedModule);

            IAppMenuItem homeItem = menu.ActivateMenuItem(i => i.MenuItemID == "home");
            Assert.AreSame(homeItem, edit.AskedFor, "the exclusive module is asked first");
            Assert.AreSame(edit, workplace.ActiveModule);

            // The module is closed first and CanClose is called after it; at that point the
            // workplace holds only the home module.
            edit.CloseModule();
            edit.CanClose(homeItem);
            Assert.IsInstanceOfType(workplace.ActiveModule, typeof(HomeModule));
            Assert.AreEqual(1, workplace.ModulesCount);
            Assert.IsNull(editItem.LinkedModule, "closing detaches the module from its item");
        }
    }
}
