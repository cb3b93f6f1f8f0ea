/*
 * User control that holds modules as child controls of a container, which is itself by default,
 * and tracks which module is active. Each public operation first raises ActiveModuleChanging with
 * the current and target modules and stops if a handler cancels. It then hands the control work to
 * BasicWorkplaceController. On success it updates ActiveModule and raises ActiveModuleChanged.
 * Setting ActiveModule copies the module's text into the workplace's Text, and derived workplaces
 * replace _container to host modules in another control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Gizmox.WebGUI.Forms;
using System.Linq;

using telnorix.WebGUI.UIPanel.Controllers;
using telnorix.Application.Interfaces;
using telnorix.Application.Events;

namespace telnorix.WebGUI.UIPanel
{
    [DesignerCategory("code")]
    public class BasicWorkplace : UserControl, IAppWorkplace
    {
        #region Panel Code
        private IContainer components;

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
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
        #endregion

        #region Constructor
        public BasicWorkplace()
        {
            InitializeComponent();
            // Subclasses may overwrite this after the base constructor runs. All module lookups,
            // counts and additions go through this container.
            this._container = this;
        }
        #endregion

        #region Private members
        private IAppModuleVisual _activeModule;

        /// <summary>
        /// The controller reaches this control through Workplace and adds, finds and removes
        /// modules among its children.
        /// </summary>
        protected Control _container;
        #endregion

        #region Events
        public event EventHandler ActiveModuleChanged;
        private void OnActiveModuleChanged()
        {
            ModuleChangedEventArgs e = new ModuleChangedEventArgs(ActiveModule);

            if (this.ActiveModuleChanged != null)
            {
                this.ActiveModuleChanged(this, e);
            }
        }

        public event CancelEventHandler ActiveModuleChanging;
        /// <summary>
        /// Returns false when any handler sets Cancel. The event is declared as CancelEventHandler,
        /// so ModuleChangingEventArgs carries Cancel. The target is null for hide-all and
        /// unload-all.
        /// </summary>
        private bool OnActiveModuleChanging(IAppModuleVisual module)
        {
            ModuleChangingEventArgs e = new ModuleChangingEventArgs(ActiveModule, module);

            if (this.ActiveModuleChanging != null)
            {
                this.ActiveModuleChanging(this, e);
            }

            return !e.Cancel;
        }
        #endregion

        public IAppModuleVisual ActiveModule
        {
            get
            {
                return _activeModule;
            }
            private set
            {
                // Text is copied only when the reference changes. Setting null clears the
                // workplace text.
                if (value != _activeModule)
                {
                    _activeModule = value;

                    if (_activeModule != null)
                    {
                        this.Text = _activeModule.Text;
                    }
                    else
                    {
                        this.Text = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Raises ActiveModuleChanged even when the module is unchanged, for example when the
        /// already active module is loaded again.
        /// </summary>
        private void SetActiveModule(IAppModuleVisual module)
        {
            this.ActiveModule = module;
            this.OnActiveModuleChanged();
        }

        #region IAppWorkplace Members

        public object Workplace
        {
            get
            {
                return this._container;
            }
        }

        public virtual IAppModuleVisual LoadModule(IAppModuleVisual module, IAppModuleVisual parentModule, bool loadVisible)
        {
            IAppModuleVisual res = null;

            // A cancelled change returns null without touching the container.
            if (OnActiveModuleChanging(module))
            {
                res = BasicWorkplaceController.LoadModule(this, module, parentModule, loadVisible);

                // Null means the controller refused, because a modal module is active or the
                // module is not a Control. In that case the active module stays as it was.
                if (res != null)
                {
                    SetActiveModule(res);
                }
            }

            return res;
        }

        public IAppModuleVisual LoadModule(IAppModuleVisual module, IAppModuleVisual parentModule)
        {
            return LoadModule(module, parentModule, true);
        }

        public IAppModuleVisual LoadModule(IAppModuleVisual module)
        {
            // The current active module becomes the parent, so it is recorded as the new module's
            // caller when it has a host workplace.
            return LoadModule(module, this.ActiveModule, true);
        }

        /// <summary>
        /// Shows and refreshes the active module again, or falls back to the first child of the
        /// container. With no children nothing happens.
        /// </summary>
        public virtual void ShowModule()
        {
            if (this.ActiveModule != null)
            {
                ShowModule(this.ActiveModule, true);
            }
            else if (this.ModulesCount > 0)
            {
                ShowModule(this.Modules.First());
            }
        }

        public virtual void ShowModule(IAppModuleVisual module)
        {
            ShowModule(module, true);
        }

        public void ShowModule(IAppModuleVisual module, bool refresh)
        {
            if (OnActiveModuleChanging(module))
            {
                // The controller returns false when the module is not in the container or a
                // different modal module is active.
                if (BasicWorkplaceController.ShowModule(this, module, refresh))
                {
                    SetActiveModule(module);
                }
            }
        }

        public virtual bool RemoveModule(IAppModuleVisual module)
        {
            return RemoveModule(module, false);
        }

        /// <summary>
        /// With refreshTopModule false, as the public overload passes, a successful removal always
        /// clears the active module. The module the controller picked is then ignored.
        /// </summary>
        private bool RemoveModule(IAppModuleVisual module, bool refreshTopModule)
        {
            bool res = false;

            if (OnActiveModuleChanging(module))
            {
                IAppModuleVisual m = null;

                res = BasicWorkplaceController.RemoveModule(this, module, out m);

                if (res)
                {
                    if (refreshTopModule && m != null)
                    {
                        this.ShowModule(m, true);
                    }
                    else
                    {
                        this.SetActiveModule(null);
                    }
                }
            }

            return res;
        }

        public virtual bool HideAllModules()
        {
            bool res = false;

            if (OnActiveModuleChanging(null))
            {
                res = BasicWorkplaceController.HideAllModules(this);

                if (res)
                {
                    SetActiveModule(null);
                }
            }

            return res;
        }

        public bool CheckModuleExists(IAppModuleVisual module)
        {
            return BasicWorkplaceController.CheckModuleExists(this, module);
        }

        public virtual bool UnloadAllModules()
        {
            bool res = false;

            if (OnActiveModuleChanging(null))
            {
                res = BasicWorkplaceController.UnloadAllModules(this);

                if (res)
                {
                    SetActiveModule(null);
                }
            }

            return res;
        }

        /// <summary>
        /// Counts every child of the container, not only modules.
        /// </summary>
        public int ModulesCount
        {
            get
            {
                return this._container.Controls.Count;
            }
        }
        public IEnumerable<IAppModuleVisual> Modules
        {
            get
            {
                // The cast throws during enumeration if a child of the container does not
                // implement IAppModuleVisual.
                return this._container.Controls.Cast<IAppModuleVisual>();
            }
        }
        #endregion
    }
}
