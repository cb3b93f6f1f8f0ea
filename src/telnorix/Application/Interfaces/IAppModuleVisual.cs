using System;
using System.ComponentModel;

namespace telnorix.Application.Interfaces
{
    /// <summary>
    /// A module with a user interface, hosted by a workplace.
    /// </summary>
    public interface IAppModuleVisual : IAppModuleCore
    {
        /// <summary>
        /// The workplace the module is loaded in.
        /// </summary>
        IAppWorkplace HostWorkplace { get; set; }

        /// <summary>
        /// The module that opened this module.
        /// </summary>
        IAppModuleVisual CallerModule { get; set; }

        /// <summary>
        /// A modal module keeps the other modules of its workplace from being shown.
        /// </summary>
        bool Modal { get; }

        /// <summary>
        /// Only one module of this type is loaded in a workplace.
        /// </summary>
        bool Singelton { get; }

        string Text { get; }

        event EventHandler TextChanged;

        /// <summary>
        /// Raised when the module closes.
        /// </summary>
        event CancelEventHandler Close;

        /// <summary>
        /// Refreshes the module (e.g. when a module it called closes).
        /// </summary>
        void Refresh(object sender, EventArgs e);

        void CloseModule();

        bool AllowCloseModule();
    }
}
