using System;
using System.ComponentModel;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Interfaces;

namespace telnorix.Application.MenuBase.Events
{
    public delegate void AppMenuEventHandler(object sender, AppMenuEventArgs e);

    public delegate void AppMenuCancelEventHandler(object sender, AppMenuCancelEventArgs e);

    public delegate void AppModuleMenuEventHandler(object sender, AppModuleMenuEventArgs e);

    /// <summary>
    /// Something happened to a menu item.
    /// </summary>
    public class AppMenuEventArgs : EventArgs
    {
        public AppMenuEventArgs(IAppMenuItem menuItem)
        {
            MenuItem = menuItem;
        }

        public IAppMenuItem MenuItem { get; private set; }
    }

    /// <summary>
    /// Something is about to happen to a menu item; may be cancelled.
    /// </summary>
    public class AppMenuCancelEventArgs : CancelEventArgs
    {
        public AppMenuCancelEventArgs(IAppMenuItem menuItem)
        {
            MenuItem = menuItem;
        }

        public IAppMenuItem MenuItem { get; private set; }
    }

    /// <summary>
    /// A menu item launched a module.
    /// </summary>
    public class AppModuleMenuEventArgs : EventArgs
    {
        public AppModuleMenuEventArgs(IAppMenuItem menuItem, IAppModuleCore module)
        {
            MenuItem = menuItem;
            Module = module;
        }

        public IAppMenuItem MenuItem { get; private set; }

        public IAppModuleCore Module { get; private set; }
    }
}
