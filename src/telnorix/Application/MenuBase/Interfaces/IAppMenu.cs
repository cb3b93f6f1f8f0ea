using System;
using System.Collections.Generic;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Events;

namespace telnorix.Application.MenuBase.Interfaces
{
    /// <summary>
    /// Tells whether a menu item is the one looked for.
    /// </summary>
    public delegate bool MenuItemActivator(IAppMenuItem menuItem);

    /// <summary>
    /// A menu built from menu entry definitions.
    /// </summary>
    public interface IAppMenu
    {
        void InitMenu(List<IAppMenuEntryDefinition> menuDefinition);

        event AppMenuEventHandler MenuItemClick;

        event AppMenuEventHandler MenuItemAdded;

        /// <summary>
        /// The module hosting the menu.
        /// </summary>
        IAppModuleVisual Host { get; set; }

        /// <summary>
        /// Unlinks a module from the menu item that launched it; true when found.
        /// </summary>
        bool DetachModule(IAppModuleVisual module);

        bool AutoHideModules { get; set; }

        bool AutoDisableIfNoModule { get; set; }

        /// <summary>
        /// The module type that handles entries having child entries but no module.
        /// </summary>
        Type DefaultMenuHandler { get; set; }

        IEnumerable<IAppMenuItem> ChildMenuItems { get; }

        /// <summary>
        /// Clicks the first item the activator accepts and returns it (null when none).
        /// </summary>
        IAppMenuItem ActivateMenuItem(MenuItemActivator activator);
    }

    /// <summary>
    /// An item of a menu.
    /// </summary>
    public interface IAppMenuItem
    {
        IAppMenuEntryDefinition MenuEntryDefinition { get; }

        string MenuItemID { get; }

        IAppMenu Parent { get; }

        /// <summary>
        /// The module the item launched, while it is loaded.
        /// </summary>
        IAppModuleVisual LinkedModule { get; set; }

        IEnumerable<IAppMenuItem> ChildMenuItems { get; }

        bool Enabled { get; set; }

        string Text { get; set; }
    }

    /// <summary>
    /// Connects a menu with the workplace its modules are launched in.
    /// </summary>
    public interface IAppMenuController
    {
    }

    /// <summary>
    /// Decides which menu entries the current user may see.
    /// </summary>
    public interface IAppMenuSecurityHandler
    {
        void ResetSecurityHandler();

        bool IsObjectAllowedForCurrentUser(IAppMenuEntryDefinition menuEntry);
    }

    /// <summary>
    /// Builds menu entry definitions in code.
    /// </summary>
    public interface IAppCustomMenuCreator
    {
        List<IAppMenuEntryDefinition> GenerateMenuDefinition();
    }

    /// <summary>
    /// A module that is told the menu item launching it.
    /// </summary>
    public interface IAppMenuModule : IAppModuleCore
    {
        void StartModule(IAppMenuItem menuItem);
    }

    /// <summary>
    /// Called by a module that agreed to close, with the menu item to launch next.
    /// </summary>
    public delegate void ModuleAllowedToCloseDelegate(IAppMenuItem menuItem);

    /// <summary>
    /// A module that decides itself (e.g. asking the user) whether it may close for another one.
    /// </summary>
    public interface IAppExclusiveAccessModule
    {
        void AskCloseModule(IAppMenuItem menuItem, ModuleAllowedToCloseDelegate canCloseDelegate);
    }

    /// <summary>
    /// A module that knows the menu item that launched it.
    /// </summary>
    public interface IAppModuleMenuLinked
    {
        IAppMenuItem CallingMenuItem { get; set; }
    }
}
