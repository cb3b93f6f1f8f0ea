/*
 * Drives a web-form screen for one task tied to an alert: StartModule loads the task by id, and
 * InitData fills the labels and chooses whether to offer the take-charge banner or the Done
 * button. Taking charge saves owner and status in its own unit of work and writes a diary entry.
 * Done sets the task to CLOSED and saves through the base ValidateAndSave path, where
 * PerformCustomSave stages the task update plus a TaskDetail holding the typed note. After a
 * successful save the workplace is swapped to the to-do list. The task, logged user and formats
 * loaded at start are shared by every handler.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Unity;
using ELVATEC.BL;
using ELVATEC.Controls;
using ELVATEC.Data;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Interfaces;
using telnorix.Application.Interfaces;
using telnorix.Base;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Modules
{
    public class TaskManager : BaseModule
    {
        /// <summary>
        /// Task being edited; InitData and every handler dereference it, so it must be loaded by
        /// StartModule first.
        /// </summary>
        private Task _task;
        /// <summary>
        /// Set to the same object as _task at load time and used only by IsDataChanged.
        /// </summary>
        private Task _taskInitialVal;
        private ILogonHandler _loggedUser;
        private IUserOptions _options;
        private System.Globalization.CultureInfo _cultureInfo;

        /// <summary>
        /// The date format
        /// </summary>
        private string _dateFormat;

        /// <summary>
        /// The datetime format
        /// </summary>
        private string _dateTimeFormat;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// True if the base reports changes, or if both task fields are set and the != comparison
        /// between them holds.
        /// </summary>
        protected override bool IsDataChanged { get { return base.IsDataChanged || _task != null && _taskInitialVal != null && _task != _taskInitialVal; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskManager"/> class.
        /// </summary>
        public TaskManager()
        {
            // The VWG UI culture is copied into Context and kept for formatting the change message
            // written to the diary.
            _cultureInfo = Gizmox.WebGUI.Forms.VWGContext.Current.CurrentUICulture;
            Context.CurrentUICulture = _cultureInfo;

            InitializeComponent();
            // EP only exists after InitializeComponent, so its owner form can only be set here.
            this.EP.SetOwnerForm(this);
        }

        /// <summary>
        /// Starts the module.
        /// </summary>
        /// <param name="taskId">The task id.</param>
        public override void StartModule(int taskId)
        {
            // The unit of work is disposed right after the read; later saves open their own.
            using (var context = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                _task = context.TaskRepository.GetByID(taskId);
                _taskInitialVal = _task;
            }

            base.StartModule();
        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        protected override void InitData()
        {
            // Resolved here rather than in the constructor; CurrentUser is read below and by every
            // handler.
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();

            // In caso di mancanza di sessione
            _loggedUser.CheckSession();

            this._options = _loggedUser.CurrentUser.GetUserOptions();
            this._dateFormat = _options.AccLocalDateFormat;
            // The time part is appended to the user's date pattern; with a pattern of dd/MM/yyyy
            // the result is dd/MM/yyyy HH:mm:ss.
            this._dateTimeFormat = string.Format("{0} HH:mm:ss", _options.AccLocalDateFormat);

            var e = _task.AlertRefObj;
            var message = string.Format("{0}->{1}", e.EventDesc, e.tal_subject);
            this.Text = message;

            // A 200-character title becomes the Left(147) prefix plus three dots, keeping the
            // caption at 150 characters.
            if (message.Length > 150)
                this.Text = string.Format("{0}...", message.Left(147));

            this.lblOwnerValue.Text = _task.Owner;
            // The pattern is spliced into the placeholder, giving a string like {0:dd/MM/yyyy
            // HH:mm:ss}.
            this.lblDateValue.Text = string.Format("{0:" + _dateTimeFormat + "}", _task.tta_insert_date);
            this.lblDescription.Text = _task.tta_description;

            // The banner shows for a newly inserted task, or for one taken in charge by a
            // different user; a task owned by the current user skips it.
            if (_task.tta_status == (int)ELVATEC.Base.enTaskStatus.INSERTED
                || (_task.tta_status == (int)ELVATEC.Base.enTaskStatus.TAKING_CHARGE &&
                    _task.tta_owner_id != _loggedUser.CurrentUser.UserID))
            {
                // Stato inserito, visibile il pannello per la presa in carico dell'attività
                this.pnlTakingCharge.Visible = true;
                // pnlMain is moved by the banner height: added when the banner is shown,
                // subtracted below when hidden.
                this.pnlMain.Location = new System.Drawing.Point(this.pnlMain.Location.X, this.pnlMain.Location.X + this.pnlTakingCharge.Height);
            }
            else
            {
                this.pnlTakingCharge.Visible = false;
                this.pnlMain.Location = new System.Drawing.Point(this.pnlMain.Location.X, this.pnlMain.Location.X - this.pnlTakingCharge.Height);
            }
            SetButtonsVisibility();
        }

        /// <summary>
        /// Setta lo stato visibile/invisibile dei pulsanti della form
        /// in base allo stato del task.
        /// </summary>
        private void SetButtonsVisibility()
		{
            // Done is usable only once nobody else needs to take charge, i.e. while the banner is
            // hidden.
            btnDone.Enabled = !pnlTakingCharge.Visible;
		}

        /// <summary>
        /// Validates all.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateAll()
        {
            var isValid = true;

            // The non-short-circuit &= lets every validator run and set its own error, even after
            // one fails.
            isValid &= ValidateDescription();

            return isValid;
        }

        private bool ValidateDescription()
        {
            var isValid = true;
            String errorMessage = null;

            if (String.IsNullOrEmpty(txtDescription.Text))
            {
                isValid = false;
                errorMessage = "Occorre specificare una nota.";
            }
            // Passing null clears any error left from an earlier failed attempt.
            EP.SetError(txtDescription, errorMessage);

            return isValid;
        }

        /// <summary>
        /// Performs the custom save.
        /// </summary>
        /// <param name="context">The unit of work used for the save.</param>
        protected override void PerformCustomSave(UnitOfWork context)
        {
            try
            {
                // Both writes are staged only when the task reports changes, so a clean task adds
                // no detail row.
                if (_task.IsDirty)
                {
                    context.TaskRepository.Update(_task);
                    var newTaskDetail = NewTaskDetail();
                    context.TaskDetailRepository.Insert(newTaskDetail);

                    // La save viene fatta in chi chiama questo metodo
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnTakingCharge control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnTakingCharge_Click(object sender, EventArgs e)
        {
            // Guarded by the banner state so a repeated click after it hides does nothing.
            if (this.pnlTakingCharge.Visible)
            {
                SetOwner();
                this.pnlTakingCharge.Visible = false;
                SetButtonsVisibility();
            }
        }

        private void SetOwner()
        {
            try
            {
                // Owner, date and status are changed before the dirty check so the update below
                // carries them.
                _task.tta_owner_id = _loggedUser.CurrentUser.UserID;
                _task.tta_modify_date = DateTime.Now;
                _task.tta_status = (int)Base.enTaskStatus.TAKING_CHARGE;

                using (var context = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    if (_task.IsDirty)
                    {
                        context.TaskRepository.Update(_task);
                        var newTaskDetail = NewTaskDetail();
                        context.TaskDetailRepository.Insert(newTaskDetail);
                        // Saved immediately, without ValidateAll, so the detail row may store an
                        // empty note.
                        context.Save();
                    }
                }

                // Falls back to the current time only if the nullable modify date is unset.
                DateTime date = DateTime.Now;
                if (_task.tta_modify_date != null)
                    date = (DateTime)_task.tta_modify_date;
                int codeTable;
                // GetChanges returns both the diary text and, through codeTable, the code passed
                // to WriteDiaryLog.
                string message = Task.GetChanges(_task, _dateTimeFormat, _cultureInfo, _loggedUser.CurrentUser, out codeTable);
                ELVATEC.BL.Diary.WriteDiaryLog(codeTable, date, _loggedUser.CurrentUser.UserID,
                _task.AlertRefObj.tal_civil_protection_event_id,
                _task.tta_alert_id, _task.tta_key, message);

                ShowMessage(true);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Handles the Click event of the btnDone control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnDone_Click(object sender, EventArgs e)
        {
            // Fields are set before validation; if ValidateAndSave fails they remain changed in
            // memory.
            _task.tta_owner_id = _loggedUser.CurrentUser.UserID;
            _task.tta_modify_date = DateTime.Now;
            _task.tta_status = (int)Base.enTaskStatus.CLOSED;

            if (ValidateAndSave(true))
            {
                DateTime date = DateTime.Now;
                if (_task.tta_modify_date != null)
                    date = (DateTime)_task.tta_modify_date;
                int codeTable;
                string message = Task.GetChanges(_task, _dateTimeFormat, _cultureInfo, _loggedUser.CurrentUser, out codeTable);
                ELVATEC.BL.Diary.WriteDiaryLog(codeTable, date, _loggedUser.CurrentUser.UserID,
                    _task.AlertRefObj.tal_civil_protection_event_id,
                    _task.tta_alert_id, _task.tta_key, message);

                // The to-do list replaces every loaded module and is started only after it is
                // loaded into the workplace.
                var module = UnityHelper.Container.Resolve<ToDoList>();
                this.HostWorkplace.UnloadAllModules();
                this.HostWorkplace.LoadModule(module);
                module.StartModule();
            }
        }

        /// <summary>
        /// Creates a new TaskDetail from the UI
        /// </summary>
        /// <returns></returns>
        private TaskDetail NewTaskDetail()
        {
            // The detail reuses the task's modify date so its timestamp matches the diary entry,
            // with the note taken from the text box.
            return new TaskDetail()
            {
                ttd_task_id = _task.tta_key,
                ttd_user_id = _loggedUser.CurrentUser.UserID,
                ttd_date_insert = _task.tta_modify_date != null ? (DateTime)_task.tta_modify_date : DateTime.Now,
                ttd_taskstatus_id = _task.tta_status,
                ttd_message = txtDescription.Text
            };
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the component container; the base handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent

        /// <summary>
        /// Builds the layout: the take-charge banner docked at the top and hidden by default, and a
        /// filling main panel with labels, note box and Done.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnTakingCharge = new Gizmox.WebGUI.Forms.Button();
            this.lblTakingCharge = new Gizmox.WebGUI.Forms.Label();
            this.pnlTakingCharge = new Gizmox.WebGUI.Forms.Panel();
            this.txtDescription = new Gizmox.WebGUI.Forms.TextBox();
            this.btnDone = new Gizmox.WebGUI.Forms.Button();
            this.lblOwner = new Gizmox.WebGUI.Forms.Label();
            this.lblDate = new Gizmox.WebGUI.Forms.Label();
            this.lblOwnerValue = new Gizmox.WebGUI.Forms.Label();
            this.lblDateValue = new Gizmox.WebGUI.Forms.Label();
            this.lblDescription = new Gizmox.WebGUI.Forms.Label();
            this.pnlMain = new Gizmox.WebGUI.Forms.Panel();
            this.EP = new ELVATEC.Controls.ErrorProvider();
            this.pnlTakingCharge.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnTakingCharge
            // 
            this.btnTakingCharge.Location = new System.Drawing.Point(370, 3);
            this.btnTakingCharge.Name = "btnTakingCharge";
            this.btnTakingCharge.Size = new System.Drawing.Size(107, 23);
            this.btnTakingCharge.TabIndex = 21;
            this.btnTakingCharge.Text = "Prendi in consegna";
            this.btnTakingCharge.Click += new System.EventHandler(this.btnTakingCharge_Click);
            // 
            // lblTakingCharge
            // 
            this.lblTakingCharge.AutoSize = true;
            this.lblTakingCharge.Location = new System.Drawing.Point(23, 8);
            this.lblTakingCharge.Name = "lblTakingCharge";
            this.lblTakingCharge.Size = new System.Drawing.Size(97, 13);
            this.lblTakingCharge.TabIndex = 20;
            this.lblTakingCharge.Text = "Questa attività non è in carico a nessuno; prendere in consegna?";
            // 
            // pnlTakingCharge
            // 
            this.pnlTakingCharge.BackColor = System.Drawing.Color.Gold;
            this.pnlTakingCharge.BorderColor = new Gizmox.WebGUI.Forms.BorderColor(System.Drawing.Color.Goldenrod);
            this.pnlTakingCharge.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(0, 1, 0, 1);
            this.pnlTakingCharge.Controls.Add(this.btnTakingCharge);
            this.pnlTakingCharge.Controls.Add(this.lblTakingCharge);
            this.pnlTakingCharge.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.pnlTakingCharge.Location = new System.Drawing.Point(0, 0);
            this.pnlTakingCharge.Name = "pnlTakingCharge";
            this.pnlTakingCharge.Size = new System.Drawing.Size(570, 31);
            this.pnlTakingCharge.TabIndex = 25;
            this.pnlTakingCharge.Visible = false;
            // 
            // txtDescription
            // 
            this.txtDescription.AllowDrag = false;
            this.txtDescription.Location = new System.Drawing.Point(26, 178);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(500, 200);
            this.txtDescription.TabIndex = 26;
            // 
            // btnDone
            // 
            this.btnDone.Location = new System.Drawing.Point(451, 395);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(75, 23);
            this.btnDone.TabIndex = 27;
            this.btnDone.Text = "Fatto";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.Location = new System.Drawing.Point(23, 60);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(59, 13);
            this.lblOwner.TabIndex = 28;
            this.lblOwner.Text = "Inserita da";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(196, 60);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(30, 13);
            this.lblDate.TabIndex = 29;
            this.lblDate.Text = "Data";
            // 
            // lblOwnerValue
            // 
            this.lblOwnerValue.AutoSize = true;
            this.lblOwnerValue.Location = new System.Drawing.Point(87, 60);
            this.lblOwnerValue.Name = "lblOwnerValue";
            this.lblOwnerValue.Size = new System.Drawing.Size(11, 13);
            this.lblOwnerValue.TabIndex = 30;
            this.lblOwnerValue.Text = "-";
            // 
            // lblDateValue
            // 
            this.lblDateValue.AutoSize = true;
            this.lblDateValue.Location = new System.Drawing.Point(267, 60);
            this.lblDateValue.Name = "lblDateValue";
            this.lblDateValue.Size = new System.Drawing.Size(11, 13);
            this.lblDateValue.TabIndex = 31;
            this.lblDateValue.Text = "-";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(23, 100);
            this.lblDescription.MaximumSize = new System.Drawing.Size(500, 600);
            this.lblDescription.MinimumSize = new System.Drawing.Size(500, 50);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(500, 50);
            this.lblDescription.TabIndex = 32;
            this.lblDescription.Text = "-";
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.txtDescription);
            this.pnlMain.Controls.Add(this.btnDone);
            this.pnlMain.Controls.Add(this.lblOwner);
            this.pnlMain.Controls.Add(this.lblDescription);
            this.pnlMain.Controls.Add(this.lblDate);
            this.pnlMain.Controls.Add(this.lblOwnerValue);
            this.pnlMain.Controls.Add(this.lblDateValue);
            this.pnlMain.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(570, 512);
            this.pnlMain.TabIndex = 33;
            // 
            // EP
            // 
            this.EP.AutoValidate = Gizmox.WebGUI.Forms.AutoValidate.EnablePreventFocusChange;
            this.EP.BlinkRate = 3;
            this.EP.BlinkStyle = Gizmox.WebGUI.Forms.ErrorBlinkStyle.BlinkIfDifferentError;
            this.EP.Location = new System.Drawing.Point(0, 0);
            this.EP.Name = "EP";
            this.EP.Size = new System.Drawing.Size(82, 29);
            this.EP.Text = "ErrorProvider";
            // 
            // TaskDetails
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.pnlTakingCharge);
            this.Controls.Add(this.pnlMain);
            this.Size = new System.Drawing.Size(570, 512);
            this.Text = "TaskDetails";
            this.pnlTakingCharge.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        private Gizmox.WebGUI.Forms.Button btnTakingCharge;
        private Gizmox.WebGUI.Forms.Label lblTakingCharge;
        private Gizmox.WebGUI.Forms.Panel pnlTakingCharge;
        private Gizmox.WebGUI.Forms.TextBox txtDescription;
        private Gizmox.WebGUI.Forms.Button btnDone;
        private Gizmox.WebGUI.Forms.Label lblOwner;
        private Gizmox.WebGUI.Forms.Label lblDate;
        private Gizmox.WebGUI.Forms.Label lblOwnerValue;
        private Gizmox.WebGUI.Forms.Label lblDateValue;
        private Gizmox.WebGUI.Forms.Label lblDescription;
        private Gizmox.WebGUI.Forms.Panel pnlMain;
        private ErrorProvider EP;
        #endregion
    }
}
