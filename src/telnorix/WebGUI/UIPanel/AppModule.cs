/*
 * Base user control for a module that a workplace hosts. It holds its host workplace, the module
 * that opened it and a modal flag, and it raises Close when asked to close.
 * BasicWorkplaceController.LoadModule fills in HostWorkplace and CallerModule and subscribes to
 * Close and TextChanged. Closing a module therefore goes through that controller, which removes
 * the module and shows its caller again. Derived modules override AllowCloseModule to refuse
 * closing and Refresh to reload when they are shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.UIPanel
{
    using Application.Interfaces;

    [DesignerCategory("code")]
    [ToolboxItem(false)]
    public class AppModule : UserControl, IAppModuleVisual
    {
        #region Private members
        /// <summary>
        /// Set by the workplace controller when the module is added. The controller's TextChanged
        /// handler writes the module text through it.
        /// </summary>
        private IAppWorkplace _hostPanel;
        /// <summary>
        /// Set on load only when the parent module has a host workplace itself. On close, this
        /// module is refreshed and shown again.
        /// </summary>
        private IAppModuleVisual _callerModule;
        /// <summary>
        /// While an active module is modal, only that module or modules it opened can be shown. Any
        /// modal child in the container blocks hiding all and unloading all.
        /// </summary>
        private bool _modal;
        private IContainer components;
        #endregion

        #region Events
        public event CancelEventHandler Close;
        #endregion

        #region Properties

        /// <summary>
        /// Rreturn main panel of module
        /// </summary>
        /// <returns>Main panel</returns>
        public IAppWorkplace HostWorkplace
        {
            get
            {
                return _hostPanel;
            }
            set
            {
                _hostPanel = value;
            }
        }

        /// <summary>
        /// Return the module that open this module
        /// </summary>
        /// <returns>Module that open this module</returns>
        public IAppModuleVisual CallerModule
        {
            get
            {
                return _callerModule;
            }
            set
            {
                _callerModule = value;
            }
        }

        public virtual bool Modal
        {
            get
            {
                return _modal;
            }
            set
            {
                _modal = value;
            }
        }
        #endregion

        #region Constructor
        public AppModule()
        {
            this.InitializeComponent();

            // Off by default. When it is set, loading looks for an existing module of the same
            // exact type and returns that one instead of adding this instance.
            Singelton = false;
        }
        #endregion

        #region Protected members
        protected virtual void CloseModule(bool cancel)
        {
            this.CloseModule(new CancelEventArgs(cancel));
        }

        /// <summary>
        /// Raises Close without checking AllowCloseModule, although the controller's removal still
        /// checks it. The controller's handler removes the module even when Cancel is true; Cancel
        /// only skips refreshing the caller.
        /// </summary>
        protected virtual void CloseModule(CancelEventArgs e)
        {
            if (this.Close != null)
            {
                this.Close(this, e);
            }
        }
        #endregion

        #region Public methods

        public bool Singelton { get; set; }

        public virtual void Refresh(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Close module
        /// </summary>
        public virtual void CloseModule()
        {
            if (this.AllowCloseModule())
            {
                this.CloseModule(new CancelEventArgs());
            }
        }

        public virtual bool AllowCloseModule()
        {
            return true;
        }

        public virtual void StartModule()
        {
        }
        #endregion

        #region Owner code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ClientSize = new Size(391, 306);
            this.Size = new Size(391, 306);
            this.Text = "Module";
        }

        #endregion
        #endregion

        #region IAppModule Members
        /// <summary>
        /// The explicit implementation forwards to the control's own TextChanged, so a handler
        /// added through the interface fires when the control's Text changes.
        /// </summary>
        event EventHandler IAppModuleVisual.TextChanged
        {
            add
            {
                base.TextChanged += value;
            }
            remove
            {
                base.TextChanged -= value;
            }
        }
        #endregion
    }
}
