using System;
using System.ComponentModel;
using telnorix.Application.Interfaces;

namespace telnorix.Application.Events
{
    /// <summary>
    /// The active module of a workplace has changed.
    /// </summary>
    public class ModuleChangedEventArgs : EventArgs
    {
        public ModuleChangedEventArgs(IAppModuleVisual module)
        {
            Module = module;
        }

        /// <summary>
        /// The new active module (null when none).
        /// </summary>
        public IAppModuleVisual Module { get; private set; }
    }

    /// <summary>
    /// The active module of a workplace is about to change; may be cancelled.
    /// </summary>
    public class ModuleChangingEventArgs : CancelEventArgs
    {
        public ModuleChangingEventArgs(IAppModuleVisual currentModule, IAppModuleVisual newModule)
        {
            CurrentModule = currentModule;
            NewModule = newModule;
        }

        public IAppModuleVisual CurrentModule { get; private set; }

        public IAppModuleVisual NewModule { get; private set; }
    }
}
