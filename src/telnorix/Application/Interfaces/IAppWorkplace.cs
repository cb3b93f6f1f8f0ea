/*
 * Defines a workplace that holds a set of visual modules, one of them active, and loads, shows,
 * removes and unloads them. ActiveModuleChanging comes before a change of active module, and a
 * handler can set Cancel on its CancelEventArgs; ActiveModuleChanged follows the change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace telnorix.Application.Interfaces
{
    /// <summary>
    /// A panel that loads, shows and removes visual modules.
    /// </summary>
    public interface IAppWorkplace
    {
        IAppModuleVisual ActiveModule { get; }

        /// <summary>
        /// The control the modules are added to.
        /// </summary>
        object Workplace { get; }

        string Text { get; set; }

        int ModulesCount { get; }

        IEnumerable<IAppModuleVisual> Modules { get; }

        event EventHandler ActiveModuleChanged;

        event CancelEventHandler ActiveModuleChanging;

        /// <summary>
        /// The shorter LoadModule overloads leave out the visibility flag, or the flag and the
        /// parent module; each returns an IAppModuleVisual.
        /// </summary>
        IAppModuleVisual LoadModule(IAppModuleVisual module, IAppModuleVisual parentModule, bool loadVisible);

        IAppModuleVisual LoadModule(IAppModuleVisual module, IAppModuleVisual parentModule);

        IAppModuleVisual LoadModule(IAppModuleVisual module);

        void ShowModule();

        void ShowModule(IAppModuleVisual module);

        void ShowModule(IAppModuleVisual module, bool refresh);

        bool RemoveModule(IAppModuleVisual module);

        bool HideAllModules();

        bool CheckModuleExists(IAppModuleVisual module);

        bool UnloadAllModules();
    }
}
