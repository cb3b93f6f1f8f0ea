/*
 * Builds a bar menu from two top entries, one of which has a child, and checks the events it
 * raises. It checks the order in which items are added, that the top entry with a child becomes a
 * drop-down button, and which clicks are reported. AutoDisableIfNoModule is on, so whether a
 * button is enabled depends on modules being named.
 */
using System.Collections.Generic;
using ELVATEC.Base.Common;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.WebGUI.Menu.Bar;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Tests.Library
{
    /// <summary>J32: a bar menu makes a button per top entry with its children in a drop-down (enabled when a child has a module) and reports clicks on buttons and on activated children.</summary>
    [TestClass]
    public class BarMenuTest
    {
        /// <summary>
        /// An empty module type; only its assembly-qualified name is used, as the ModuleClassName
        /// of entries that should count as having a module.
        /// </summary>
        public class BarModule : AppModule
        {
        }

        [TestMethod]
        public void ButtonsDropDownsAndClicks()
        {
            string module = typeof(BarModule).AssemblyQualifiedName;
            // The "config" entry names no module itself, which is why its Enabled state tests the
            // rule about children.
            var menu = new BarMenu { AutoDisableIfNoModule = true };
            var added = new List<string>();
            var clicked = new List<string>();
            menu.MenuItemAdded += (s, e) => added.Add(e.MenuItem.MenuItemID);
            menu.MenuItemClick += (s, e) => clicked.Add(e.MenuItem.MenuItemID);

            menu.InitMenu(new List<IAppMenuEntryDefinition>
            {
                new MenuEntryDefinition { ID = "home", Name = "Home", ModuleClassName = module },
                new MenuEntryDefinition
                {
                    ID = "config", Name = "Configurazione",
                    ChildMenus = new List<IAppMenuEntryDefinition> { new MenuEntryDefinition { ID = "users", Name = "Utenti", ModuleClassName = module } }
                }
            });

            // The child "users" is reported before its parent "config", so a parent is added after
            // its children.
            CollectionAssert.AreEqual(new[] { "home", "users", "config" }, added);
            // Index 1 is "config", the second top entry.
            ToolBarButton config = menu.Buttons[1];
            Assert.AreEqual(ToolBarButtonStyle.DropDownButton, config.Style);
            Assert.IsTrue(config.Enabled, "a child has a module");
            menu.PerformButtonClick(menu.Buttons[0]);
            // ActivateMenuItem returns the first item matching the predicate and reports it as a
            // click, which is why "users" follows "home" in clicked.
            Assert.AreEqual("users", menu.ActivateMenuItem(i => i.MenuItemID == "users").MenuItemID);
            CollectionAssert.AreEqual(new[] { "home", "users" }, clicked);
        }
    }
}
