/*
 * Base for modules that edit system configuration. Subclasses register each configuration type as
 * a key in _bindings before StartEdit runs; StartEdit then loads one configuration per key into
 * _settings and binds it. On close, AskCloseModule uses the dirty flags in _settings to decide
 * whether to ask about unsaved changes, and the answer goes through CanCloseConfirm and
 * CloseAndCallDelegate. ValidateAndSave writes the dirty entries plus any subclass changes in one
 * unit of work, then shows the saved label, which the designer timer hides after 3000 ms.
 */
namespace ELVATEC.Modules
{
    using Base.Helpers;
    using Base.Interfaces;
    using System.Collections.Generic;
    using System;
    using Data;
    using Gizmox.WebGUI.Forms;
    using BL.Helpers;
    using Unity;
    using System.ComponentModel;
    using Enums = Base.Enums;
    using telnorix.Application.MenuBase.Interfaces;
    using telnorix.Base;
    using telnorix.WebGUI.UIPanel;

    /// <summary>
    /// Base class for modules.
    /// </summary>
    public partial class BaseModule : AppModule, IAppMenuModule, IAppExclusiveAccessModule, IAppModuleMenuLinked
    {
        #region variables

        private IAppMenuItem _menuItem;
        private ModuleAllowedToCloseDelegate _canCloseDelegate;
        /// <summary>
        /// False only while the unsaved-changes dialog is open, so further close requests are
        /// ignored until CanCloseConfirm handles the answer.
        /// </summary>
        private bool _showDataChangedMessage = true;
        /// <summary>
        /// Passed to LoadMenuParams after the dialog; it is false when the user cancels.
        /// </summary>
        private bool _launchModule = true;
        #endregion

        #region properties

        public IAppMenuItem callingMenuItem { get; set; }

        /// <summary>
        /// Only this property is read here; it is the item reloaded when the user cancels closing.
        /// </summary>
        public IAppMenuItem CallingMenuItem { get; set; }

        /// <summary>
        /// The keys decide which configuration types StartEdit loads; each binding receives its
        /// loaded configuration as DataSource.
        /// </summary>
        protected Dictionary<Enums.SysConfigTypes, BindingSource> _bindings = new Dictionary<Enums.SysConfigTypes, BindingSource>();
        protected Dictionary<Enums.SysConfigTypes, ISOPCSystemConfig> _settings = new Dictionary<Enums.SysConfigTypes, ISOPCSystemConfig>();

        #endregion

        #region closing modules routines

        public virtual void AskCloseModule(IAppMenuItem menuItem, ModuleAllowedToCloseDelegate canCloseDelegate)
        {
            // Requests for the About module are ignored here, so its delegate is never called; a
            // null ModuleClassType is handled like any other module.
            if (menuItem.MenuEntryDefinition.ModuleClassType == null || menuItem.MenuEntryDefinition.ModuleClassType.Name != typeof(About).Name)
                if (_showDataChangedMessage)
                {
                    _menuItem = menuItem;
                    _canCloseDelegate = canCloseDelegate;

                    if (IsDataChanged)
                    {
                        // Cleared before the dialog is shown, so a second close request during the
                        // dialog does nothing.
                        _showDataChangedMessage = false;

                        NotificationHelper.ShowConfirm(Resources.You_have_unsaved_changes_Do_yo,
                            CanCloseConfirm, Text, MessageBoxButtons.YesNoCancel);
                    }
                    else
                    {
                        // With no dirty settings, the module closes without saving and the
                        // delegate runs at once.
                        CloseAndCallDelegate(false);
                    }
                }
        }

        protected virtual void CanCloseConfirm(object sender, EventArgs e)
        {
            Form f = (Form)sender;
            _showDataChangedMessage = true;
            IAppMenuItem menuItem = null;
            // Cancel keeps the module open and reloads the calling menu item with launching turned
            // off.
            if (f.DialogResult == DialogResult.Cancel)
            {
                menuItem = CallingMenuItem;
                _launchModule = false;
            }
            else
            {
                // Yes validates and saves before closing, while No closes without saving. If
                // validation fails, the module stays open, but the requested menu item is still
                // loaded.
                CloseAndCallDelegate(f.DialogResult == DialogResult.Yes);
                menuItem = _menuItem;
                _launchModule = true;
            }

            if (menuItem != null)
            {
                var @params = new LoadMenuParams(menuItem, false, _launchModule);
                
                GlobalEvents.FireLoadMenuItemByID(this, @params);
            }
        }

        protected virtual void CloseAndCallDelegate(bool saveOnClose)
        {
            // Short-circuits so ValidateAndSave runs only when saving is requested; the delegate
            // is called only after CloseModule.
            if (!saveOnClose || ValidateAndSave())
            {
                CloseModule();
                if (_canCloseDelegate != null)
                {
                    _canCloseDelegate(_menuItem);
                }
            }
        }

        protected virtual bool IsDataChanged
        {
            get {
                bool dataChanged = false;
                // ORs the dirty flags of all loaded settings, so an empty dictionary yields false.
                foreach (var setting in _settings)
                {
                    dataChanged |= setting.Value.SystemConfigEntity.IsDirty;
                }
                return dataChanged;
            }
        }

        protected virtual void PerformCustomSave(Data.UnitOfWork context)
        {

        }

        #endregion

        #region StartEdit implementation methods

        protected virtual void PerformCustomStartEdit(Data.UnitOfWork context)
        {
        }

        #endregion

        #region Save/cancel implementation methods

        protected virtual bool ValidateAndSave(bool showMessage = true)
        {
            if (ValidateAll())
            {
                // Dirty entries and PerformCustomSave share this context, and a single Save
                // commits them together.
                using (var context = UnityHelper.Container.Resolve<Data.UnitOfWork>())
                {
                    foreach (var setting in _settings)
                    {
                        if (setting.Value.SystemConfigEntity.IsDirty)
                        {
                            context.SystemConfigRepository.Update((SystemConfig) setting.Value.SystemConfigEntity);
                        }
                    }
                    PerformCustomSave(context);
                    context.Save();
                }
                // Runs only after a successful save; a failed validation returns false with no
                // message.
                ShowMessage(showMessage);
                return true;
            }

            return false;
        }

        protected virtual void ShowMessage(bool showMessage = true)
        {
            if (showMessage)
            {
                lblSaved.Visible = true;
                tmrSavedMessage.Enabled = true;
            }
        }

        protected virtual bool ValidateAll()
        {
            return true;
        }

        #endregion

        #region contructors

        public BaseModule()
        {
            InitializeComponent();
        }

        #endregion

        #region public methods

        #region Startup module routines

        public override void StartModule()
        {
            InitData();
            StartEdit();
        }

        public virtual void StartModule(int refID)
        {
            InitData();
            StartEdit();
        }

        public virtual void StartModule(IAppMenuItem menuItem)
        {
            InitData();
            StartEdit();
        }

        protected virtual void InitData()
        {
        }

        protected virtual void StartEdit()
        {
            using (Data.UnitOfWork context = UnityHelper.Container.Resolve<Data.UnitOfWork>())
            {
                // Cleared so that restarting the module reloads every type, because Add would
                // throw on a key that is already present.
                if (_settings.Count != 0)
                {
                    _settings.Clear();
                }
                foreach (var type in _bindings.Keys)
                {
                    _settings.Add(type, context.SystemConfigRepository.GetConfiguration(type));
                    _bindings[type].DataSource = _settings[type];
                }
                PerformCustomStartEdit(context);
            }
        }

        #endregion

        #endregion

        #region events

        private void tmrSavedMessage_Tick(object sender, EventArgs e)
        {
            // Disabling the timer makes it fire once per save, so the label disappears one
            // interval after ShowMessage.
            tmrSavedMessage.Enabled = false;
            lblSaved.Visible = false;
        }

        #endregion

    }
}
