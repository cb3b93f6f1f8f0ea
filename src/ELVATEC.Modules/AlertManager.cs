/*
 * Loads an existing alert by id or starts a blank one, binds it to the form and arranges the
 * panels to match the alert's state and the logged-in user. StartModule stores the id that
 * InitData later reads, and InitData sets the shared fields (_alertObj, _cpEvent, _loggedUser,
 * _options and the date formats). Layout works by stacking panels vertically: each panel's
 * position is computed from the one above it, depending on whether that one is visible. The last
 * steps decide whether the alert data can be edited and then size the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.Base.Interfaces;
using ELVATEC.BL;
using ELVATEC.Data;
using telnorix.Base;

namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {
        private Alert _alertObj;
        private Alert _alertObjInitialVal;
        private Event _cpEvent;
        private ELVATEC.Data.Task _newTaskObj;
        /// <summary>
        /// Set by StartModule, reset to 0 by InitData when no alert exists for it, and later used
        /// to choose the Save button text.
        /// </summary>
        private int _alertId;
        private ILogonHandler _loggedUser;
        private IUserOptions _options;
        private string _dateFormat;
        private string _dateTimeFormat;
        private CultureInfo _cultureInfo;
        /// <summary>
        /// Designer height of grpTasks, captured in the constructor before any layout code changes
        /// it.
        /// </summary>
        private int grpTasksHeight;
        private static readonly object _locker = new object();

        private System.ComponentModel.IContainer components;
        private Label lblDate;
        private Label lblAlertMedium;
        private ComboBox cboAlertMedia;
        private Label lblOwner;
        private TextBox txtOwner;
        private TextBox txtDate;
        private TextBox txtProtocol;
        private Label lblProtocol;
        private Label lblAlertMediaOther;
        private Label lblSenderProt;
        private TextBox txtSenderProt;
        private Label lblSubject;
        private TextBox txtSubject;
        private Label lblEventType;
        private ComboBox cboEventType;
        private ComboBox cboEventSubtype;
        private Label lblEventLocation;
        private TextBox txtEventLocation;
        private Label lblDescription;
        private TextBox txtDescription;
        private Button btnCancel;
        private Button btnSave;
        private BindingSource bsAlert;
        private TextBox txtAlertMediaOther;
        private TextBox txtAlertEventTypeOther;
        private ELVATEC.Controls.ErrorProvider EP;
        private GroupBox grpTasks;
        private DataGridView dgvTasks;
        private Button btnSaveTask;
        private TextBox txtTaskDescription;
        private ComboBox cboAssignee;
        private Label lblTaskDescription;
        private Label lblAssignee;
        private Button btnNewTask;
        private BindingSource bsTasks;
        private Panel pnlNewTask;
        private DataGridViewTextBoxColumn colFuncAssignee;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colTaskObj;
        private Label lblTakingCharge;
        private Label lblEventDescription;
        private ComboBox cboPCEvents;
        private Label lblEvent;
        private Button btnAssign;
        private Button btnClose2;
        private Panel pnlTakingCharge;
        private Button btnTakingCharge;
        private Panel pnlEvent;
        private Panel pnlMain;
        private DataGridViewTextBoxColumn colInChargeOf;
        private DataGridViewButtonColumn colOpen;
        private Panel pnlClose;
        private Button btnClosureConfirm;
        private Button btnClosureCancel;
        private TextBox txtClosureNote;
        private FlowLayoutPanel flpEvent;
        private Button btnModify;
        private TextBox txtPCEvent;
        private Panel pnlAlertData;
        private Button btnDiary;
        private Panel pnlOwnerDateProtocol;
        private Button btnNewTaskCancel;
        private BindingSource bsFunctions;
        private Button btnClose1;
        private Label lblNoteTitle;

        public int AlertId { get; set; }

        public AlertManager()
        {
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            this.Context.CurrentUICulture = _cultureInfo;
            InitializeComponent();
            // EP and grpTasks are used only after InitializeComponent, which builds the designer
            // controls.
            EP.SetOwnerForm(this);
            grpTasksHeight = grpTasks.Height;
        }

        public override void StartModule(int alertId)
        {
            // The id is stored before the base call so it is already set if base start-up leads to
            // InitData.
            _alertId = alertId;
            base.StartModule(alertId);
        }

        protected override void InitData()
        {
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            _options = _loggedUser.CurrentUser.GetUserOptions();
            _loggedUser.CheckSession();
            _dateFormat = _options.AccLocalDateFormat;
            // Appends a time part to the user's date pattern; for example "dd/MM/yyyy" becomes
            // "dd/MM/yyyy HH:mm:ss".
            _dateTimeFormat = string.Format("{0} HH:mm:ss", _dateFormat);

            InitMedia();
            InitEventTypes();

            // An id that matches no record falls back to a blank Alert with _alertId reset to 0,
            // so the rest of the form treats it as new, including the "Salva" caption.
            if (_alertId > 0)
            {
                using (UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    _alertObj = uow.AlertRepository.GetByID(_alertId);
                    if (_alertObj != null)
                    {
                        // The linked event is read inside the same unit of work, before it is
                        // disposed.
                        _cpEvent = uow.EventRepository.GetByID(_alertObj.tal_civil_protection_event_id);
                    }
                    else
                    {
                        _alertId = 0;
                        _alertObj = new Alert();
                    }
                }
            }
            else
            {
                _alertObj = new Alert();
            }

            // The alert is bound first so that the copy and the checks on the bound text boxes
            // below see its values.
            bsAlert.DataSource = _alertObj;
            SetAlertCopy();

            string title = "Segnalazioni";
            // A saved alert (tal_key > 0) shows its subject in the title; otherwise "Nuova" is
            // shown.
            this.Text = _alertObj.tal_key > 0
                ? string.Format("{0} > {1}", title, _alertObj.tal_subject)
                : string.Format("{0} > {1}", title, "Nuova");

            // Owner and date are filled in only when the binding left the boxes empty, so saved
            // values are kept.
            if (string.IsNullOrEmpty(txtOwner.Text))
            {
                txtOwner.Text = _loggedUser.CurrentUser.UserRealName;
            }
            if (string.IsNullOrEmpty(txtDate.Text))
            {
                txtDate.Text = DateTime.Now.ToString(_dateTimeFormat);
            }

            // Combos are set only for ids that have a value; otherwise the combo keeps whatever
            // selection it already has.
            if (_alertObj.tal_alert_media_id.HasValue)
            {
                cboAlertMedia.SelectedValue = _alertObj.tal_alert_media_id;
            }
            if (_alertObj.tal_alertevent_type_id.HasValue)
            {
                cboEventType.SelectedValue = _alertObj.tal_alertevent_type_id;
            }
            if (_alertObj.tal_alertevent_subtype_id.HasValue)
            {
                cboEventSubtype.SelectedValue = _alertObj.tal_alertevent_subtype_id;
            }

            List<FunctionsItem> functions = SystemPPCFunction.Get();
            cboAssignee.DataSource = functions;

            DisplayEventPanel();
            DisplayTasksGroup();
            ArrangeTasksGui();

            // Shown for a saved alert in status 1, or in status 2 when the last modifier is
            // another user; for example, status 2 last modified by the current user hides it.
            bool showTakingCharge = _alertObj.tal_key > 0
                && (_alertObj.tal_status == 1
                    || (_alertObj.tal_status == 2 && _alertObj.tal_modifier_id != _loggedUser.CurrentUser.UserID));

            if (showTakingCharge)
            {
                pnlTakingCharge.Visible = true;
                // The shift is relative to pnlMain's current position: down by the panel height
                // when shown, up by the same amount when hidden.
                pnlMain.Location = new Point(pnlMain.Location.X, pnlMain.Location.Y + pnlTakingCharge.Height);
            }
            else
            {
                pnlTakingCharge.Visible = false;
                pnlMain.Location = new Point(pnlMain.Location.X, pnlMain.Location.Y - pnlTakingCharge.Height);
            }

            btnSave.Text = _alertId > 0 ? "Modifica" : "Salva";
            SetButtonsVisibility();
            cboPCEvents.Focus();

            // Owner, date and protocol appear only for saved alerts; pnlEvent goes below that
            // panel or takes its place.
            pnlOwnerDateProtocol.Visible = _alertObj != null && _alertObj.tal_key > 0;
            if (pnlOwnerDateProtocol.Visible)
            {
                pnlEvent.Location = new Point(pnlOwnerDateProtocol.Location.X, pnlOwnerDateProtocol.Location.Y + pnlOwnerDateProtocol.Size.Height);
            }
            else
            {
                pnlEvent.Location = new Point(pnlOwnerDateProtocol.Location.X, pnlOwnerDateProtocol.Location.Y);
            }

            // pnlAlertData is stacked under pnlEvent when pnlEvent is visible, and otherwise takes
            // its position.
            if (pnlEvent.Visible)
            {
                pnlAlertData.Location = new Point(pnlEvent.Location.X, pnlEvent.Location.Y + pnlEvent.Size.Height);
            }
            else
            {
                pnlAlertData.Location = new Point(pnlEvent.Location.X, pnlEvent.Location.Y);
            }

            // Editable for a new alert, or for a saved one linked to an event id above 0; a saved
            // alert with event id 0 is read-only.
            EnableAlertData(_alertObj != null
                && (_alertObj.tal_key <= 0 || _alertObj.tal_civil_protection_event_id > 0));
            // Runs last, after every panel has been placed and shown or hidden.
            SetFormHeight();
        }

        /// <summary>
        /// Enabling the whole panel switches all of its child controls together.
        /// </summary>
        private void EnableAlertData(bool enable)
        {
            pnlAlertData.Enabled = enable;
        }
    }
}
