/*
 * Shows one task in a web form: header labels built from the task and its alert, a grid with the
 * task's detail history, and action buttons that depend on the current status. An action button
 * stores a keyword in the note panel's Tag and opens the panel. OK then validates the note, sets
 * the status and owner, saves the task update and a new detail row in one unit of work, writes a
 * diary entry and refreshes the view. The Tag keyword is the state that links the button clicks,
 * ShowNotePanel and btnOK_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.BL;
using Unity;
using System.Globalization;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using telnorix.Base;

namespace ELVATEC.Modules
{
    public class TaskDetails : Form
    {
        /// <summary>
        /// The task given to the constructor. btnOK_Click changes its status, owner and modify date
        /// in place before saving.
        /// </summary>
        private Task _task;
        public Task Task
        {
            get { return _task; }
        }

        private CultureInfo _cultureInfo;

        private ILogonHandler _loggedUser;
        private IUserOptions _options;
        private String _dateFormat;
        private String _dateTimeFormat;

        /// <summary>
        /// Stays null until NewTaskDetail runs during a save, which sets it to the saved note text.
        /// </summary>
        private String _note;
        public String Note
        {
            get { return _note; }
        }

        /// <summary>
        /// A hidden column with no DataPropertyName, so no field of the data source fills it.
        /// </summary>
        Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colRefObj;

        public TaskDetails(Task task)
        {
            // The culture is applied to this form's context before the controls are built;
            // InitData and InitDatagrid later use it for status translation and for loading
            // details.
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            this.Context.CurrentUICulture = _cultureInfo;

            InitializeComponent();

            EP.SetOwnerForm(this);

            // InitData reads _task, so it has to be assigned before that call.
            _task = task;

            InitData();
        }

        private void InitData()
        {
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            _loggedUser.CheckSession();
            _options = _loggedUser.CurrentUser.GetUserOptions();
            _dateFormat = _options.AccLocalDateFormat;
            // Example: a date format of "dd/MM/yyyy" gives "dd/MM/yyyy HH:mm:ss", which the header
            // date, the grid date column and Task.GetChanges all use.
            _dateTimeFormat = String.Format("{0} HH:mm:ss", _dateFormat);

            Alert alert = _task.AlertRefObj;
            String title = String.Format("{0}->{1}", alert.EventDesc, alert.tal_subject);
            this.Text = title;

            // Long titles are cut to 147 characters plus "...", so the title is at most 150
            // characters; a 200-character title also shows 150.
            if (title.Length > 150)
                this.Text = String.Format("{0}...", title.Left(147));

            lblOpenValue.Text = _task.Owner;
            // The format string is built by concatenation, for example "{0:dd/MM/yyyy HH:mm:ss}".
            lblDateValue.Text = String.Format("{0:" + _dateTimeFormat + "}", _task.tta_insert_date);
            lblAssigneeVal.Text = _task.FunAssignee;
            // The numeric status is cast to the enum, and its name is the key looked up in
            // Resources.
            lblStatusVal.Text = BL.TranslationHelper.GetDescription(((TaskStatus)_task.tta_status).ToString(), _cultureInfo, typeof(Resources));
            lblDescription.Text = _task.tta_description;

            colDate.DefaultCellStyle.Format = _dateTimeFormat;

            InitDatagrid();

            // Assigned shows Close and Reopen, Open shows only Force close, and any other status
            // shows no action button.
            btnClose.Visible = _task.tta_status == (int)TaskStatus.Assigned;
            btnOpen.Visible = _task.tta_status == (int)TaskStatus.Assigned;
            btnForceClose.Visible = _task.tta_status == (int)TaskStatus.Open;
        }

        private void InitDatagrid()
        {
            bsTaskDetails.DataSource = ELVATEC.BL.TaskDetails.Get(_task.tta_key, _cultureInfo);
            // The grid is hidden when the task has no detail rows.
            dgvTaskDetails.Visible = dgvTaskDetails.Rows.Count > 0;

            String browser = this.Context.HttpContext.Request.UserAgent;
            // The grid height is the form height minus the task panel height, and the browser user
            // agent is passed along with it.
            DataGridHelper.SetSize(dgvTaskDetails, this.Size.Height - pnlTask.Size.Height, browser);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The strings "Close", "Reopen" and "Forceclose" choose both the note title and the
            // status that btnOK_Click saves.
            pnlNote.Tag = "Close";
            ShowNotePanel(true);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            pnlNote.Tag = "Reopen";
            ShowNotePanel(true);
        }

        private void btnForceClose_Click(object sender, EventArgs e)
        {
            pnlNote.Tag = "Forceclose";
            ShowNotePanel(true);
        }

        private void ShowNotePanel(Boolean show)
        {
            // Any Tag other than "Close" or "Forceclose", including "Reopen" or null, gets the
            // reopening wording.
            String note = "di riapertura";
            if (pnlNote.Tag != null && (pnlNote.Tag.ToString() == "Close" || pnlNote.Tag.ToString() == "Forceclose"))
                note = "di chiusura";

            lblNoteTitle.Text = String.Format("Note {0}", note);

            pnlNote.Visible = show;
            // The task panel and the history grid are disabled while the note panel is visible.
            pnlTask.Enabled = !pnlNote.Visible;
            dgvTaskDetails.Enabled = !pnlNote.Visible;

            // All controls are docked Top, and the last one added sits highest. Re-adding them in
            // this order keeps pnlTask on top, then the note panel (only when shown), then the
            // history label and the grid.
            this.Controls.Clear();
            this.Controls.Add(dgvTaskDetails);
            this.Controls.Add(lblHistory);
            if (show)
                this.Controls.Add(pnlNote);
            this.Controls.Add(pnlTask);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ValidateAll())
            {
                try
                {
                    _task.tta_owner_id = _loggedUser.CurrentUser.UserID;
                    _task.tta_modify_date = DateTime.Now;

                    // Both "Close" and "Forceclose" give Closed; "Reopen" gives Open.
                    Int32 status = (Int32)TaskStatus.Open;
                    if (pnlNote.Tag != null && (pnlNote.Tag.ToString() == "Close" || pnlNote.Tag.ToString() == "Forceclose"))
                        status = (Int32)TaskStatus.Closed;

                    _task.tta_status = status;

                    if (status == (Int32)TaskStatus.Open)
                        _task.tta_owner_id = null;

                    using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                    {
                        // The update, the detail insert and the diary log run only when the task
                        // reports changes.
                        if (_task.IsDirty)
                        {
                            unitOfWork.TaskRepository.Update(_task);

                            // NewTaskDetail reads tta_status, so it must be called after the
                            // status is set above.
                            TaskDetail taskDetail = NewTaskDetail();
                            unitOfWork.TaskDetailRepository.Insert(taskDetail);

                            // One Save commits the task update and the detail insert together,
                            // before the diary entry is written.
                            unitOfWork.Save();

                            DateTime diaryInsertDate = DateTime.Now;
                            if (_task.tta_modify_date != null)
                                diaryInsertDate = _task.tta_modify_date.Value;

                            int filterId;
                            // GetChanges returns the change text and, through filterId, the filter
                            // that the diary entry is logged under.
                            String taskChanges = Task.GetChanges(_task, _dateTimeFormat, _cultureInfo, _loggedUser.CurrentUser, out filterId);

                            ELVATEC.BL.Diary.WriteDiaryLog(filterId, diaryInsertDate, _loggedUser.CurrentUser.UserID, _task.AlertRefObj.tal_civil_protection_event_id, _task.tta_alert_id, _task.tta_key, taskChanges);
                        }
                    }

                    lblStatusVal.Text = BL.TranslationHelper.GetDescription(((TaskStatus)_task.tta_status).ToString(), _cultureInfo, typeof(Resources));
                    lblDateValue.Text = String.Format("{0:" + _dateTimeFormat + "}", _task.tta_insert_date);

                    InitDatagrid();

                    // Every action button is hidden after a save, whatever the new status is.
                    btnClose.Visible = false;
                    btnForceClose.Visible = false;
                    btnOpen.Visible = false;

                    ShowNotePanel(false);
                }
                catch (Exception ex)
                {
                    // If any exception occurs, ShowNotePanel(false) is skipped, so the note panel
                    // stays open with its text.
                    MessageBox.Show(String.Format("Errore durante il salvataggio: {0}", ex.Message));
                }
            }
        }

        /// <summary>
        /// Builds the history row for the current save; as a side effect it copies the note into
        /// _note.
        /// </summary>
        private TaskDetail NewTaskDetail()
        {
            TaskDetail taskDetail;

            taskDetail = new TaskDetail();
            taskDetail.ttd_task_id = _task.tta_key;
            taskDetail.ttd_user_id = _loggedUser.CurrentUser.UserID;

            DateTime insertDate = DateTime.Now;
            if (_task.tta_modify_date != null)
                insertDate = _task.tta_modify_date.Value;

            taskDetail.ttd_date_insert = insertDate;

            taskDetail.ttd_taskstatus_id = _task.tta_status;
            taskDetail.ttd_message = txtDescription.Text;

            _note = taskDetail.ttd_message;

            return taskDetail;
        }

        #region Validation
        private Boolean ValidateAll()
        {
            Boolean allOk = true;

            // The &= operator makes every validator run even after one fails, so all errors are
            // shown together.
            allOk &= ValidateDescription();

            return allOk;
        }

        private Boolean ValidateDescription()
        {
            Boolean isOk = true;

            String error = null;

            // Only a null or empty note is rejected; a note made only of spaces passes.
            if (String.IsNullOrEmpty(txtDescription.Text))
            {
                isOk = false;
                error = "Occorre specificare una nota.";
            }

            // Passing a null error clears any message left from an earlier failed attempt.
            EP.SetError(txtDescription, error);

            return isOk;
        }
        #endregion Validation

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The Tag keeps its value, but the next action button overwrites it before the panel
            // opens again.
            this.ShowNotePanel(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            this.pnlTask = new Gizmox.WebGUI.Forms.Panel();
            this.lblStatusVal = new Gizmox.WebGUI.Forms.Label();
            this.lblStatus = new Gizmox.WebGUI.Forms.Label();
            this.lblAssigneeVal = new Gizmox.WebGUI.Forms.Label();
            this.lblAssignee = new Gizmox.WebGUI.Forms.Label();
            this.flpButtons = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.btnClose = new Gizmox.WebGUI.Forms.Button();
            this.btnOpen = new Gizmox.WebGUI.Forms.Button();
            this.btnForceClose = new Gizmox.WebGUI.Forms.Button();
            this.lblDescription = new Gizmox.WebGUI.Forms.Label();
            this.lblDateValue = new Gizmox.WebGUI.Forms.Label();
            this.lblDate = new Gizmox.WebGUI.Forms.Label();
            this.lblOpenValue = new Gizmox.WebGUI.Forms.Label();
            this.lblOpen = new Gizmox.WebGUI.Forms.Label();
            this.dgvTaskDetails = new Gizmox.WebGUI.Forms.DataGridView();
            this.colId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colUser = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colDate = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colMessage = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colUserId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colStatusId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colRefObj = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.bsTaskDetails = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.pnlNote = new Gizmox.WebGUI.Forms.Panel();
            this.pnlNoteBox = new Gizmox.WebGUI.Forms.Panel();
            this.lblNoteTitle = new Gizmox.WebGUI.Forms.Label();
            this.txtDescription = new Gizmox.WebGUI.Forms.TextBox();
            this.btnCancel = new Gizmox.WebGUI.Forms.Button();
            this.btnOK = new Gizmox.WebGUI.Forms.Button();
            this.EP = new ELVATEC.Controls.ErrorProvider();
            this.lblHistory = new Gizmox.WebGUI.Forms.Label();
            this.pnlTask.SuspendLayout();
            this.flpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaskDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTaskDetails)).BeginInit();
            this.pnlNote.SuspendLayout();
            this.pnlNoteBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTask
            // 
            this.pnlTask.AutoSize = true;
            this.pnlTask.AutoSizeMode = Gizmox.WebGUI.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlTask.Controls.Add(this.lblStatusVal);
            this.pnlTask.Controls.Add(this.lblStatus);
            this.pnlTask.Controls.Add(this.lblAssigneeVal);
            this.pnlTask.Controls.Add(this.lblAssignee);
            this.pnlTask.Controls.Add(this.flpButtons);
            this.pnlTask.Controls.Add(this.lblDescription);
            this.pnlTask.Controls.Add(this.lblDateValue);
            this.pnlTask.Controls.Add(this.lblDate);
            this.pnlTask.Controls.Add(this.lblOpenValue);
            this.pnlTask.Controls.Add(this.lblOpen);
            this.pnlTask.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.pnlTask.Location = new System.Drawing.Point(10, 0);
            this.pnlTask.MinimumSize = new System.Drawing.Size(670, 114);
            this.pnlTask.Name = "pnlTask";
            this.pnlTask.Size = new System.Drawing.Size(898, 114);
            this.pnlTask.TabIndex = 0;
            // 
            // lblStatusVal
            // 
            this.lblStatusVal.AutoSize = true;
            this.lblStatusVal.Location = new System.Drawing.Point(229, 53);
            this.lblStatusVal.Name = "lblStatusVal";
            this.lblStatusVal.Size = new System.Drawing.Size(35, 13);
            this.lblStatusVal.TabIndex = 9;
            this.lblStatusVal.Text = "-";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(187, 53);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 13);
            this.lblStatus.TabIndex = 8;
            this.lblStatus.Text = "Stato:";
            // 
            // lblAssigneeVal
            // 
            this.lblAssigneeVal.AutoSize = true;
            this.lblAssigneeVal.Location = new System.Drawing.Point(102, 53);
            this.lblAssigneeVal.Name = "lblAssigneeVal";
            this.lblAssigneeVal.Size = new System.Drawing.Size(35, 13);
            this.lblAssigneeVal.TabIndex = 7;
            this.lblAssigneeVal.Text = "-";
            // 
            // lblAssignee
            // 
            this.lblAssignee.AutoSize = true;
            this.lblAssignee.Location = new System.Drawing.Point(23, 53);
            this.lblAssignee.Name = "lblAssignee";
            this.lblAssignee.Size = new System.Drawing.Size(35, 13);
            this.lblAssignee.TabIndex = 6;
            this.lblAssignee.Text = "Assegnatario:";
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.btnClose);
            this.flpButtons.Controls.Add(this.btnOpen);
            this.flpButtons.Controls.Add(this.btnForceClose);
            this.flpButtons.DockPadding.Top = 5;
            this.flpButtons.Location = new System.Drawing.Point(367, 12);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Padding = new Gizmox.WebGUI.Forms.Padding(0, 5, 0, 0);
            this.flpButtons.Size = new System.Drawing.Size(301, 35);
            this.flpButtons.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(10, 5);
            this.btnClose.Margin = new Gizmox.WebGUI.Forms.Padding(10, 0, 0, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Chiudi";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(95, 5);
            this.btnOpen.Margin = new Gizmox.WebGUI.Forms.Padding(10, 0, 0, 0);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Riapri";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnForceClose
            // 
            this.btnForceClose.Location = new System.Drawing.Point(180, 5);
            this.btnForceClose.Margin = new Gizmox.WebGUI.Forms.Padding(10, 0, 0, 0);
            this.btnForceClose.Name = "btnForceClose";
            this.btnForceClose.Size = new System.Drawing.Size(89, 23);
            this.btnForceClose.TabIndex = 2;
            this.btnForceClose.Text = "Forza chiusura";
            this.btnForceClose.Click += new System.EventHandler(this.btnForceClose_Click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(23, 84);
            this.lblDescription.MinimumSize = new System.Drawing.Size(645, 30);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(645, 30);
            this.lblDescription.TabIndex = 4;
            this.lblDescription.Text = "-";
            // 
            // lblDateValue
            // 
            this.lblDateValue.AutoSize = true;
            this.lblDateValue.Location = new System.Drawing.Point(229, 22);
            this.lblDateValue.Name = "lblDateValue";
            this.lblDateValue.Size = new System.Drawing.Size(35, 13);
            this.lblDateValue.TabIndex = 3;
            this.lblDateValue.Text = "14/02/2014 17:30";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(187, 22);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(35, 13);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "Data:";
            // 
            // lblOpenValue
            // 
            this.lblOpenValue.AutoSize = true;
            this.lblOpenValue.Location = new System.Drawing.Point(102, 22);
            this.lblOpenValue.Name = "lblOpenValue";
            this.lblOpenValue.Size = new System.Drawing.Size(35, 13);
            this.lblOpenValue.TabIndex = 1;
            // 
            // lblOpen
            // 
            this.lblOpen.AutoSize = true;
            this.lblOpen.Location = new System.Drawing.Point(23, 22);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(35, 13);
            this.lblOpen.TabIndex = 0;
            this.lblOpen.Text = "Aperto da:";
            // 
            // dgvTaskDetails
            // 
            this.dgvTaskDetails.AllowDrag = false;
            this.dgvTaskDetails.AllowDragTargetsPropagation = false;
            this.dgvTaskDetails.AllowUserToAddRows = false;
            this.dgvTaskDetails.AllowUserToDeleteRows = false;
            this.dgvTaskDetails.AllowUserToResizeRows = false;
            this.dgvTaskDetails.AutoGenerateColumns = false;
            this.dgvTaskDetails.AutoSizeRowsMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgvTaskDetails.BackgroundColor = SystemColors.Window;
            this.dgvTaskDetails.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            dataGridViewCellStyle1.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new CultureInfo("it-IT");
            dataGridViewCellStyle1.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvTaskDetails.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvTaskDetails.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTaskDetails.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colId,
            this.colUser,
            this.colStatus,
            this.colDate,
            this.colMessage,
            this.colUserId,
            this.colStatusId,
            this.colRefObj});
            this.dgvTaskDetails.DataSource = this.bsTaskDetails;
            dataGridViewCellStyle2.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.FormatProvider = new CultureInfo("it-IT");
            dataGridViewCellStyle2.Padding = new Padding(5);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvTaskDetails.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvTaskDetails.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.dgvTaskDetails.Location = new System.Drawing.Point(10, 382);
            this.dgvTaskDetails.Name = "dgvTaskDetails";
            this.dgvTaskDetails.ReadOnly = true;
            this.dgvTaskDetails.RowHeadersVisible = false;
            this.dgvTaskDetails.RowTemplate.DefaultCellStyle.FormatProvider = new CultureInfo("it-IT");
            this.dgvTaskDetails.RowTemplate.Height = 100;
            this.dgvTaskDetails.RowTemplate.ReadOnly = true;
            this.dgvTaskDetails.RowTemplate.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvTaskDetails.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.None;
            this.dgvTaskDetails.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvTaskDetails.ShowCellToolTips = false;
            this.dgvTaskDetails.Size = new System.Drawing.Size(898, 472);
            this.dgvTaskDetails.TabIndex = 3;
            this.dgvTaskDetails.VirtualMode = true;
            // 
            // colId
            // 
            this.colId.DataPropertyName = "ID";
            this.colId.DefaultCellStyle = dataGridViewCellStyle3;
            this.colId.HeaderText = "ID";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            this.colId.Width = 5;
            // 
            // colUser
            // 
            this.colUser.DataPropertyName = "User";
            this.colUser.DefaultCellStyle = dataGridViewCellStyle4;
            this.colUser.HeaderText = "Utente";
            this.colUser.Name = "colUser";
            this.colUser.ReadOnly = true;
            this.colUser.Width = 120;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.DefaultCellStyle = dataGridViewCellStyle5;
            this.colStatus.HeaderText = "Stato";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 80;
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "Date";
            this.colDate.DefaultCellStyle = dataGridViewCellStyle6;
            this.colDate.HeaderText = "Data";
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            this.colDate.Width = 125;
            // 
            // colMessage
            // 
            this.colMessage.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colMessage.DataPropertyName = "Message";
            this.colMessage.DefaultCellStyle = dataGridViewCellStyle7;
            this.colMessage.HeaderText = "Messaggio";
            this.colMessage.Name = "colMessage";
            this.colMessage.ReadOnly = true;
            // 
            // colUserId
            // 
            this.colUserId.DataPropertyName = "userId";
            this.colUserId.DefaultCellStyle = dataGridViewCellStyle8;
            this.colUserId.HeaderText = "userId";
            this.colUserId.Name = "colUserId";
            this.colUserId.ReadOnly = true;
            this.colUserId.Visible = false;
            this.colUserId.Width = 5;
            // 
            // colStatusId
            // 
            this.colStatusId.DataPropertyName = "statusId";
            this.colStatusId.DefaultCellStyle = dataGridViewCellStyle9;
            this.colStatusId.HeaderText = "statusId";
            this.colStatusId.Name = "colStatusId";
            this.colStatusId.ReadOnly = true;
            this.colStatusId.Visible = false;
            this.colStatusId.Width = 5;
            // 
            // colRefObj
            // 
            this.colRefObj.DefaultCellStyle = dataGridViewCellStyle10;
            this.colRefObj.Name = "colRefObj";
            this.colRefObj.ReadOnly = true;
            this.colRefObj.Visible = false;
            this.colRefObj.Width = 5;
            // 
            // bsTaskDetails
            // 
            this.bsTaskDetails.DataSource = typeof(ELVATEC.BL.TaskDetailsItem);
            // 
            // pnlNote
            // 
            this.pnlNote.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(2);
            this.pnlNote.Controls.Add(this.pnlNoteBox);
            this.pnlNote.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.pnlNote.Location = new System.Drawing.Point(10, 114);
            this.pnlNote.Name = "pnlNote";
            this.pnlNote.Size = new System.Drawing.Size(898, 233);
            this.pnlNote.TabIndex = 1;
            this.pnlNote.Text = "Note";
            this.pnlNote.Visible = false;
            // 
            // pnlNoteBox
            // 
            this.pnlNoteBox.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.pnlNoteBox.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(2);
            this.pnlNoteBox.Controls.Add(this.lblNoteTitle);
            this.pnlNoteBox.Controls.Add(this.txtDescription);
            this.pnlNoteBox.Controls.Add(this.btnCancel);
            this.pnlNoteBox.Controls.Add(this.btnOK);
            this.pnlNoteBox.Location = new System.Drawing.Point(17, 21);
            this.pnlNoteBox.Name = "pnlNoteBox";
            this.pnlNoteBox.Size = new System.Drawing.Size(628, 188);
            this.pnlNoteBox.TabIndex = 3;
            // 
            // lblNoteTitle
            // 
            this.lblNoteTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblNoteTitle.Location = new System.Drawing.Point(5, 8);
            this.lblNoteTitle.Name = "lblNoteTitle";
            this.lblNoteTitle.Size = new System.Drawing.Size(613, 23);
            this.lblNoteTitle.TabIndex = 3;
            this.lblNoteTitle.Text = "Nota";
            // 
            // txtDescription
            // 
            this.txtDescription.AllowDrag = false;
            this.txtDescription.Location = new System.Drawing.Point(8, 34);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(610, 118);
            this.txtDescription.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(9, 157);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Annulla";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(544, 157);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
            // lblHistory
            // 
            this.lblHistory.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.lblHistory.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.lblHistory.Location = new System.Drawing.Point(10, 347);
            this.lblHistory.Name = "lblHistory";
            this.lblHistory.Padding = new Gizmox.WebGUI.Forms.Padding(0, 10, 0, 0);
            this.lblHistory.Size = new System.Drawing.Size(898, 35);
            this.lblHistory.TabIndex = 2;
            this.lblHistory.Text = "Cronologia";
            // 
            // TaskDetails
            // 
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.Controls.Add(this.dgvTaskDetails);
            this.Controls.Add(this.lblHistory);
            this.Controls.Add(this.pnlNote);
            this.Controls.Add(this.pnlTask);
            this.DockPadding.Left = 10;
            this.DockPadding.Right = 10;
            this.Padding = new Gizmox.WebGUI.Forms.Padding(10, 0, 10, 0);
            this.Size = new System.Drawing.Size(952, 749);
            this.Text = "TaskDetails";
            this.pnlTask.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTaskDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTaskDetails)).EndInit();
            this.pnlNote.ResumeLayout(false);
            this.pnlNoteBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Gizmox.WebGUI.Forms.Panel pnlTask;
        private Gizmox.WebGUI.Forms.DataGridView dgvTaskDetails;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colId;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colUserId;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colStatusId;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colMessage;
        private Gizmox.WebGUI.Forms.BindingSource bsTaskDetails;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colUser;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colStatus;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colDate;
        private Gizmox.WebGUI.Forms.Label lblDescription;
        private Gizmox.WebGUI.Forms.Label lblDateValue;
        private Gizmox.WebGUI.Forms.Label lblDate;
        private Gizmox.WebGUI.Forms.Label lblOpenValue;
        private Gizmox.WebGUI.Forms.Label lblOpen;
        private Gizmox.WebGUI.Forms.FlowLayoutPanel flpButtons;
        private Gizmox.WebGUI.Forms.Button btnClose;
        private Gizmox.WebGUI.Forms.Button btnOpen;
        private Gizmox.WebGUI.Forms.Button btnForceClose;
        /// <summary>
        /// Its Tag carries the pending action keyword between a button click and btnOK_Click.
        /// </summary>
        private Gizmox.WebGUI.Forms.Panel pnlNote;
        private Gizmox.WebGUI.Forms.TextBox txtDescription;
        private Gizmox.WebGUI.Forms.Button btnOK;
        private ELVATEC.Controls.ErrorProvider EP;
        private Gizmox.WebGUI.Forms.Button btnCancel;
        private Gizmox.WebGUI.Forms.Label lblAssigneeVal;
        private Gizmox.WebGUI.Forms.Label lblAssignee;
        private Gizmox.WebGUI.Forms.Label lblStatusVal;
        private Gizmox.WebGUI.Forms.Label lblStatus;
        private Gizmox.WebGUI.Forms.Label lblHistory;
        private Gizmox.WebGUI.Forms.Panel pnlNoteBox;
        private Gizmox.WebGUI.Forms.Label lblNoteTitle;

        #endregion
    }
}
