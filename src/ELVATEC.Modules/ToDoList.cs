/*
 * Builds a to-do panel for the logged-in user with three read-only grids: alerts, tasks and system
 * notices. The constructor resolves the session and fixes the date format and culture, then lays
 * out the controls. InitData fills the three binding sources and calls InitDataGrids, which
 * rebinds each grid, sets its date format and size, and shows a grid and its label only when it
 * has rows. Clicking a grid's open button or double-clicking a row unloads every module in the
 * host workplace and starts the alert or task manager with the row's ID. Clicking a system notice
 * link raises a global menu-load event.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

using Unity;

using Gizmox.WebGUI.Forms;

using PostSharp.Aspects;
using PostSharp.Aspects.Advices;

using telnorix.Base;

using ELVATEC.BL;
using ELVATEC.Base;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using ELVATEC.Base.Enums;

namespace ELVATEC.Modules
{
    /// <summary>
    /// Lista di "Cose da fare"
    /// </summary>
    public class ToDoList : BaseModule
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each grid has a heading label and a binding source, and all start hidden; InitDataGrids
        /// decides which ones are shown.
        /// </summary>
        private DataGridView dgvAlerts;
        private DataGridViewTextBoxColumn colID;
        private DataGridViewTextBoxColumn colProtocolId;
        private DataGridViewTextBoxColumn colDateInsert;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colInChargeOf;
        private DataGridViewTextBoxColumn colRefObject;
        private BindingSource bsAlertsList;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewButtonColumn colOpen;
        private Label lblNoActivities;
        private FlowLayoutPanel flpMain;
        private DataGridView dgvTasks;
        private DataGridViewTextBoxColumn colTaskId;
        private DataGridViewTextBoxColumn colTaskDescription;
        private DataGridViewTextBoxColumn colTaskDate;
        private DataGridViewTextBoxColumn colTaskStatus;
        private DataGridViewTextBoxColumn colTaskInCharge;
        private DataGridViewTextBoxColumn colTaskRefObj;
        private DataGridViewButtonColumn colTaskOpenButton;
        private BindingSource bsTasksList;
        private Label lblAlerts;
        private Label lblTasks;
        private Label lblSystemAlerts;
        private DataGridView dgvSystemAlerts;
        private DataGridViewTextBoxColumn colSystemAlert;
        private DataGridViewTextBoxColumn colSysAlertDate;
        private BindingSource bsSystemAlertsList;
        private DataGridViewLinkColumn colLinkTo;
        private DataGridViewTextBoxColumn colAlertObject;
        private DataGridViewTextBoxColumn colFuncAssegnee;

        /// <summary>
        /// Resolved from the Unity container in the constructor and used both for the session check
        /// and as the user whose items are loaded.
        /// </summary>
        private ILogonHandler _loggedUser;
        private IUserOptions _options;

        /// <summary>
        /// Taken from the user's options; _dateTimeFormat is this format followed by a 24-hour time
        /// and is applied to the three date columns.
        /// </summary>
        private string _dateFormat;
        private string _dateTimeFormat;

        /// <summary>
        /// Passed to the business layer when alerts and tasks are loaded, and set on the module's
        /// Context.
        /// </summary>
        private CultureInfo _cultureInfo; 
        

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the grids are owned by the control
            // tree that the base class disposes.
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
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            this.dgvAlerts = new Gizmox.WebGUI.Forms.DataGridView();
            this.colID = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colProtocolId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colName = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colDateInsert = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colInChargeOf = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colRefObject = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colOpen = new Gizmox.WebGUI.Forms.DataGridViewButtonColumn();
            this.bsAlertsList = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.lblNoActivities = new Gizmox.WebGUI.Forms.Label();
            this.flpMain = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.lblAlerts = new Gizmox.WebGUI.Forms.Label();
            this.lblTasks = new Gizmox.WebGUI.Forms.Label();
            this.dgvTasks = new Gizmox.WebGUI.Forms.DataGridView();
            this.colTaskId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colTaskDescription = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colAlertObject = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colFuncAssegnee = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colTaskDate = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colTaskStatus = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colTaskInCharge = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colTaskRefObj = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colTaskOpenButton = new Gizmox.WebGUI.Forms.DataGridViewButtonColumn();
            this.bsTasksList = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.lblSystemAlerts = new Gizmox.WebGUI.Forms.Label();
            this.dgvSystemAlerts = new Gizmox.WebGUI.Forms.DataGridView();
            this.colSysAlertDate = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colSystemAlert = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colLinkTo = new Gizmox.WebGUI.Forms.DataGridViewLinkColumn();
            this.bsSystemAlertsList = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAlertsList)).BeginInit();
            this.flpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTasksList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSystemAlerts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSystemAlertsList)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvAlerts
            // 
            this.dgvAlerts.AllowDrag = false;
            this.dgvAlerts.AllowUserToAddRows = false;
            this.dgvAlerts.AllowUserToDeleteRows = false;
            this.dgvAlerts.AllowUserToResizeRows = false;
            this.dgvAlerts.AutoGenerateColumns = false;
            this.dgvAlerts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvAlerts.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            dataGridViewCellStyle1.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle1.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvAlerts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvAlerts.ColumnHeadersHeight = 25;
            this.dgvAlerts.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvAlerts.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colID,
            this.colProtocolId,
            this.colName,
            this.colDateInsert,
            this.colStatus,
            this.colInChargeOf,
            this.colRefObject,
            this.colOpen});
            this.dgvAlerts.DataSource = this.bsAlertsList;
            this.dgvAlerts.Location = new System.Drawing.Point(30, 261);
            this.dgvAlerts.Margin = new Gizmox.WebGUI.Forms.Padding(30, 5, 0, 0);
            this.dgvAlerts.Name = "dgvAlerts";
            this.dgvAlerts.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle2.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvAlerts.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvAlerts.RowHeadersVisible = false;
            this.dgvAlerts.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            this.dgvAlerts.RowTemplate.Height = 25;
            this.dgvAlerts.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvAlerts.Size = new System.Drawing.Size(912, 256);
            this.dgvAlerts.TabIndex = 0;
            this.dgvAlerts.VirtualMode = true;
            this.dgvAlerts.Visible = false;
            this.dgvAlerts.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvAlerts_CellContentClick);
            this.dgvAlerts.CellContentDoubleClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvAlerts_CellContentDoubleClick);
            // 
            // colID
            // 
            this.colID.DataPropertyName = "ID";
            this.colID.DefaultCellStyle = dataGridViewCellStyle3;
            this.colID.HeaderText = "ID";
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.Visible = false;
            this.colID.Width = 5;
            // 
            // colProtocolId
            // 
            this.colProtocolId.DataPropertyName = "ProtocolID";
            this.colProtocolId.DefaultCellStyle = dataGridViewCellStyle4;
            this.colProtocolId.HeaderText = "Protocollo";
            this.colProtocolId.MinimumWidth = 50;
            this.colProtocolId.Name = "colProtocolId";
            this.colProtocolId.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Subject";
            this.colName.DefaultCellStyle = dataGridViewCellStyle5;
            this.colName.HeaderText = "Oggetto";
            this.colName.MinimumWidth = 50;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 445;
            // 
            // colDateInsert
            // 
            this.colDateInsert.DataPropertyName = "DateInsert";
            this.colDateInsert.DefaultCellStyle = dataGridViewCellStyle6;
            this.colDateInsert.HeaderText = "Data";
            this.colDateInsert.MinimumWidth = 50;
            this.colDateInsert.Name = "colDateInsert";
            this.colDateInsert.ReadOnly = true;
            this.colDateInsert.Width = 115;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.DefaultCellStyle = dataGridViewCellStyle7;
            this.colStatus.HeaderText = "Stato";
            this.colStatus.MinimumWidth = 50;
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 80;
            // 
            // colInChargeOf
            // 
            this.colInChargeOf.DataPropertyName = "InChargeOf";
            this.colInChargeOf.DefaultCellStyle = dataGridViewCellStyle8;
            this.colInChargeOf.HeaderText = "In carico a...";
            this.colInChargeOf.MinimumWidth = 50;
            this.colInChargeOf.Name = "colInChargeOf";
            this.colInChargeOf.ReadOnly = true;
            // 
            // colRefObject
            // 
            this.colRefObject.DataPropertyName = "RefObject";
            this.colRefObject.DefaultCellStyle = dataGridViewCellStyle9;
            this.colRefObject.HeaderText = "RefObject";
            this.colRefObject.Name = "colRefObject";
            this.colRefObject.ReadOnly = true;
            this.colRefObject.Visible = false;
            this.colRefObject.Width = 5;
            // 
            // colOpen
            // 
            this.colOpen.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.colOpen.HeaderText = " ";
            this.colOpen.Name = "colOpen";
            this.colOpen.ReadOnly = true;
            this.colOpen.Text = "Apri";
            this.colOpen.UseColumnTextForButtonValue = true;
            this.colOpen.Width = 70;
            // 
            // bsAlertsList
            // 
            this.bsAlertsList.AllowNew = false;
            this.bsAlertsList.DataSource = typeof(ELVATEC.BL.AlertItem);
            // 
            // lblNoActivities
            // 
            this.lblNoActivities.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblNoActivities.Location = new System.Drawing.Point(30, 768);
            this.lblNoActivities.Margin = new Gizmox.WebGUI.Forms.Padding(30, 30, 0, 0);
            this.lblNoActivities.Name = "lblNoActivities";
            this.lblNoActivities.Size = new System.Drawing.Size(882, 30);
            this.lblNoActivities.TabIndex = 1;
            this.lblNoActivities.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // flpMain
            // 
            this.flpMain.AutoScroll = true;
            this.flpMain.Controls.Add(this.lblAlerts);
            this.flpMain.Controls.Add(this.dgvAlerts);
            this.flpMain.Controls.Add(this.lblTasks);
            this.flpMain.Controls.Add(this.dgvTasks);
            this.flpMain.Controls.Add(this.lblSystemAlerts);
            this.flpMain.Controls.Add(this.dgvSystemAlerts);
            this.flpMain.Controls.Add(this.lblNoActivities);
            this.flpMain.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.flpMain.Location = new System.Drawing.Point(0, 0);
            this.flpMain.Name = "flpMain";
            this.flpMain.Size = new System.Drawing.Size(972, 650);
            this.flpMain.TabIndex = 2;
            // 
            // lblAlerts
            // 
            this.lblAlerts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblAlerts.Location = new System.Drawing.Point(30, 233);
            this.lblAlerts.Margin = new Gizmox.WebGUI.Forms.Padding(30, 30, 0, 0);
            this.lblAlerts.Name = "lblAlerts";
            this.lblAlerts.Size = new System.Drawing.Size(882, 23);
            this.lblAlerts.TabIndex = 2;
            this.lblAlerts.Text = "Segnalazioni";
            this.lblAlerts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblAlerts.Visible = false;
            // 
            // lblTasks
            // 
            this.lblTasks.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTasks.Location = new System.Drawing.Point(30, 547);
            this.lblTasks.Margin = new Gizmox.WebGUI.Forms.Padding(30, 30, 0, 0);
            this.lblTasks.Name = "lblTasks";
            this.lblTasks.Size = new System.Drawing.Size(882, 23);
            this.lblTasks.TabIndex = 2;
            this.lblTasks.Text = "Azioni";
            this.lblTasks.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTasks.Visible = false;
            // 
            // dgvTasks
            // 
            this.dgvTasks.AllowDrag = false;
            this.dgvTasks.AllowUserToAddRows = false;
            this.dgvTasks.AllowUserToDeleteRows = false;
            this.dgvTasks.AllowUserToResizeRows = false;
            this.dgvTasks.AutoGenerateColumns = false;
            this.dgvTasks.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTasks.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            dataGridViewCellStyle10.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle10.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvTasks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvTasks.ColumnHeadersHeight = 25;
            this.dgvTasks.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTasks.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colTaskId,
            this.colTaskDescription,
            this.colAlertObject,
            this.colFuncAssegnee,
            this.colTaskDate,
            this.colTaskStatus,
            this.colTaskInCharge,
            this.colTaskRefObj,
            this.colTaskOpenButton});
            this.dgvTasks.DataSource = this.bsTasksList;
            this.dgvTasks.Location = new System.Drawing.Point(30, 575);
            this.dgvTasks.Margin = new Gizmox.WebGUI.Forms.Padding(30, 5, 0, 0);
            this.dgvTasks.Name = "dgvTasks";
            this.dgvTasks.ReadOnly = true;
            dataGridViewCellStyle11.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle11.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvTasks.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvTasks.RowHeadersVisible = false;
            this.dgvTasks.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            this.dgvTasks.RowTemplate.Height = 25;
            this.dgvTasks.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvTasks.Size = new System.Drawing.Size(912, 256);
            this.dgvTasks.TabIndex = 0;
            this.dgvTasks.VirtualMode = true;
            this.dgvTasks.Visible = false;
            this.dgvTasks.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvTasks_CellContentClick);
            this.dgvTasks.CellContentDoubleClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvTasks_CellContentDoubleClick);
            // 
            // colTaskId
            // 
            this.colTaskId.DataPropertyName = "ID";
            this.colTaskId.DefaultCellStyle = dataGridViewCellStyle12;
            this.colTaskId.HeaderText = "ID";
            this.colTaskId.Name = "colTaskId";
            this.colTaskId.ReadOnly = true;
            this.colTaskId.Visible = false;
            this.colTaskId.Width = 5;
            // 
            // colTaskDescription
            // 
            this.colTaskDescription.DataPropertyName = "Description";
            this.colTaskDescription.DefaultCellStyle = dataGridViewCellStyle13;
            this.colTaskDescription.HeaderText = "Descrizione";
            this.colTaskDescription.Name = "colTaskDescription";
            this.colTaskDescription.ReadOnly = true;
            this.colTaskDescription.Width = 289;
            // 
            // colAlertObject
            // 
            this.colAlertObject.DataPropertyName = "AlertSubject";
            this.colAlertObject.DefaultCellStyle = dataGridViewCellStyle14;
            this.colAlertObject.HeaderText = "Oggetto";
            this.colAlertObject.Name = "colAlertObject";
            this.colAlertObject.ReadOnly = true;
            this.colAlertObject.Width = 200;
            // 
            // colFuncAssegnee
            // 
            this.colFuncAssegnee.DataPropertyName = "FuncAssignee";
            this.colFuncAssegnee.DefaultCellStyle = dataGridViewCellStyle15;
            this.colFuncAssegnee.HeaderText = "Funzione";
            this.colFuncAssegnee.Name = "colFuncAssegnee";
            this.colFuncAssegnee.ReadOnly = true;
            this.colFuncAssegnee.Width = 56;
            // 
            // colTaskDate
            // 
            this.colTaskDate.DataPropertyName = "Date";
            this.colTaskDate.DefaultCellStyle = dataGridViewCellStyle16;
            this.colTaskDate.HeaderText = "Data";
            this.colTaskDate.Name = "colTaskDate";
            this.colTaskDate.ReadOnly = true;
            this.colTaskDate.Width = 115;
            // 
            // colTaskStatus
            // 
            this.colTaskStatus.DataPropertyName = "Status";
            this.colTaskStatus.DefaultCellStyle = dataGridViewCellStyle17;
            this.colTaskStatus.HeaderText = "Stato";
            this.colTaskStatus.Name = "colTaskStatus";
            this.colTaskStatus.ReadOnly = true;
            this.colTaskStatus.Width = 80;
            // 
            // colTaskInCharge
            // 
            this.colTaskInCharge.DataPropertyName = "InChargeOf";
            this.colTaskInCharge.DefaultCellStyle = dataGridViewCellStyle18;
            this.colTaskInCharge.HeaderText = "In carico a...";
            this.colTaskInCharge.Name = "colTaskInCharge";
            this.colTaskInCharge.ReadOnly = true;
            // 
            // colTaskRefObj
            // 
            this.colTaskRefObj.DataPropertyName = "RefObject";
            this.colTaskRefObj.DefaultCellStyle = dataGridViewCellStyle19;
            this.colTaskRefObj.HeaderText = "RefObject";
            this.colTaskRefObj.Name = "colTaskRefObj";
            this.colTaskRefObj.ReadOnly = true;
            this.colTaskRefObj.Visible = false;
            this.colTaskRefObj.Width = 5;
            // 
            // colTaskOpenButton
            // 
            this.colTaskOpenButton.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.colTaskOpenButton.HeaderText = " ";
            this.colTaskOpenButton.Name = "colTaskOpenButton";
            this.colTaskOpenButton.ReadOnly = true;
            this.colTaskOpenButton.Text = "Apri";
            this.colTaskOpenButton.UseColumnTextForButtonValue = true;
            this.colTaskOpenButton.Width = 70;
            // 
            // bsTasksList
            // 
            this.bsTasksList.DataSource = typeof(ELVATEC.BL.TaskItem);
            // 
            // lblSystemAlerts
            // 
            this.lblSystemAlerts.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblSystemAlerts.Location = new System.Drawing.Point(30, 180);
            this.lblSystemAlerts.Margin = new Gizmox.WebGUI.Forms.Padding(30, 30, 0, 0);
            this.lblSystemAlerts.Name = "lblSystemAlerts";
            this.lblSystemAlerts.Size = new System.Drawing.Size(882, 23);
            this.lblSystemAlerts.TabIndex = 2;
            this.lblSystemAlerts.Text = "Avvisi";
            this.lblSystemAlerts.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSystemAlerts.Visible = false;
            // 
            // dgvSystemAlerts
            // 
            this.dgvSystemAlerts.AllowDrag = false;
            this.dgvSystemAlerts.AllowUserToAddRows = false;
            this.dgvSystemAlerts.AllowUserToDeleteRows = false;
            this.dgvSystemAlerts.AllowUserToResizeRows = false;
            this.dgvSystemAlerts.AutoGenerateColumns = false;
            this.dgvSystemAlerts.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvSystemAlerts.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.dgvSystemAlerts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvSystemAlerts.ColumnHeadersHeight = 25;
            this.dgvSystemAlerts.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvSystemAlerts.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colSysAlertDate,
            this.colSystemAlert,
            this.colLinkTo});
            this.dgvSystemAlerts.DataSource = this.bsSystemAlertsList;
            this.dgvSystemAlerts.Location = new System.Drawing.Point(30, 679);
            this.dgvSystemAlerts.Margin = new Gizmox.WebGUI.Forms.Padding(30, 5, 0, 0);
            this.dgvSystemAlerts.Name = "dgvSystemAlerts";
            this.dgvSystemAlerts.ReadOnly = true;
            this.dgvSystemAlerts.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvSystemAlerts.RowHeadersVisible = false;
            this.dgvSystemAlerts.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            this.dgvSystemAlerts.RowTemplate.Height = 25;
            this.dgvSystemAlerts.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvSystemAlerts.Size = new System.Drawing.Size(912, 61);
            this.dgvSystemAlerts.TabIndex = 0;
            this.dgvSystemAlerts.VirtualMode = true;
            this.dgvSystemAlerts.Visible = false;
            this.dgvSystemAlerts.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvSystemAlerts_CellContentClick);
            // 
            // colSysAlertDate
            // 
            this.colSysAlertDate.DataPropertyName = "Date";
            this.colSysAlertDate.DefaultCellStyle = dataGridViewCellStyle20;
            this.colSysAlertDate.HeaderText = "Data";
            this.colSysAlertDate.Name = "colSysAlertDate";
            this.colSysAlertDate.ReadOnly = true;
            this.colSysAlertDate.Width = 120;
            // 
            // colSystemAlert
            // 
            this.colSystemAlert.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSystemAlert.DataPropertyName = "Description";
            this.colSystemAlert.DefaultCellStyle = dataGridViewCellStyle21;
            this.colSystemAlert.HeaderText = "Descrizione";
            this.colSystemAlert.Name = "colSystemAlert";
            this.colSystemAlert.ReadOnly = true;
            // 
            // colLinkTo
            // 
            this.colLinkTo.ActiveLinkColor = System.Drawing.Color.Empty;
            this.colLinkTo.ClientMode = false;
            this.colLinkTo.DataPropertyName = "LinkTo";
            this.colLinkTo.DefaultCellStyle = dataGridViewCellStyle22;
            this.colLinkTo.HeaderText = " ";
            this.colLinkTo.LinkBehavior = Gizmox.WebGUI.Forms.LinkBehavior.SystemDefault;
            this.colLinkTo.LinkColor = System.Drawing.Color.Empty;
            this.colLinkTo.Name = "colLinkTo";
            this.colLinkTo.ReadOnly = true;
            this.colLinkTo.TrackVisitedState = false;
            this.colLinkTo.Url = "";
            this.colLinkTo.VisitedLinkColor = System.Drawing.Color.Empty;
            this.colLinkTo.Width = 200;
            // 
            // bsSystemAlertsList
            // 
            this.bsSystemAlertsList.DataSource = typeof(ELVATEC.BL.SystemAlertItem);
            // 
            // ToDoList
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.flpMain);
            this.Size = new System.Drawing.Size(972, 800);
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAlerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsAlertsList)).EndInit();
            this.flpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTasksList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSystemAlerts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsSystemAlertsList)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        /// <summary>
        /// Costruttore.
        /// </summary>
        public ToDoList()
        {
            // The session is checked before CurrentUser is read, so the user options and culture
            // come from a validated logon.
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            _loggedUser.CheckSession();
            _options = _loggedUser.CurrentUser.GetUserOptions();
            _dateFormat = _options.AccLocalDateFormat;
            // For example, an option value of "dd/MM/yyyy" gives "dd/MM/yyyy HH:mm:ss".
            _dateTimeFormat = string.Format("{0} HH:mm:ss", _dateFormat);
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            Context.CurrentUICulture = _cultureInfo;

            InitializeComponent();
        }


        /// <summary>
        /// Inizializzazione dati del modulo
        /// </summary>
        protected override void InitData()
        {
            bsAlertsList.DataSource = ELVATEC.BL.ToDoList.GetAlerts(_loggedUser.CurrentUser, _cultureInfo);
            bsTasksList.DataSource = ELVATEC.BL.ToDoList.GetTasks(_loggedUser.CurrentUser, _cultureInfo);

            List<SystemAlertItem> systemAlerts = new List<SystemAlertItem>();

            // A notice can only appear for a functions manager, and only when the
            // function-assignment check returns false; in that case exactly one item with ID 1 is
            // added.
            if (_loggedUser.CurrentUser.IsFunctionsManager)
            {
                List<int> roles;
                bool ok = ELVATEC.BL.UsersFunctions.CheckUsersFunctionsGrid(out roles);
                if (!ok)
                {
                    SystemAlertItem newItem = new SystemAlertItem();
                    newItem.ID = 1;
                    newItem.Description = "Attenzione: alcune funzioni non sono assegnate.";
                    newItem.Date = DateTime.Now;
                    newItem.LinkTo = "Vai in Configurazione->Utenti e funzioni";

                    systemAlerts.Add(newItem);
                }
            }

            // This list may be empty, and InitDataGrids then hides the notice grid.
            bsSystemAlertsList.DataSource = systemAlerts;


            InitDataGrids();

            // Rows are counted after InitDataGrids has rebound the grids, so the message appears
            // only when all three lists are empty.
            if ((dgvAlerts.Rows.Count + dgvTasks.Rows.Count + dgvSystemAlerts.Rows.Count) > 0)
                lblNoActivities.Text = string.Empty;
            else
                lblNoActivities.Text = "Nessuna attività presente nel sistema.";
        }


        /// <summary>
        /// Inizializza data-grids
        /// </summary>
        private void InitDataGrids()
        {
            // The grid is bound directly to the loaded list, replacing the designer binding to
            // bsAlertsList; visibility then depends on the resulting row count.
            dgvAlerts.DataSource = bsAlertsList.DataSource;
            colDateInsert.DefaultCellStyle.Format = string.Format("{0}", _dateTimeFormat);
            dgvAlerts.Visible = dgvAlerts.RowCount > 0;
            lblAlerts.Visible = dgvAlerts.Visible;

            // The request's user agent is passed to DataGridHelper.SetSize together with the grid
            // and a size value of 256 for the alert and task grids.
            string userAgent = Context.HttpContext.Request.UserAgent;
            DataGridHelper.SetSize(dgvAlerts, 256, userAgent);


            dgvTasks.DataSource = bsTasksList.DataSource;
            colTaskDate.DefaultCellStyle.Format = string.Format("{0}", _dateTimeFormat);
            dgvTasks.Visible = dgvTasks.RowCount > 0;
            lblTasks.Visible = dgvTasks.Visible;

            DataGridHelper.SetSize(dgvTasks, 256, userAgent);


            dgvSystemAlerts.DataSource = bsSystemAlertsList.DataSource;
            colSysAlertDate.DefaultCellStyle.Format = string.Format("{0}", _dateTimeFormat);
            dgvSystemAlerts.Visible = dgvSystemAlerts.RowCount > 0;
            lblSystemAlerts.Visible = dgvSystemAlerts.Visible;

            // Lascio fisso il valore delle system alert 
            int size = 100;
            // The notice grid always receives the fixed value 100, whatever the number of notices.
            DataGridHelper.SetSize(dgvSystemAlerts, size, userAgent);
        }


        /// <summary>
        /// Evento di pressione di uno dei pulsanti presenti nella prima griglia
        /// </summary>
        /// <param name="sender">Oggetto scatenante l'evento</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvAlerts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception, for example a header click that gives a RowIndex of -1 or a failed
            // cast, is caught and dropped, so the click does nothing.
            try
            {
                DataGridViewRow r = dgvAlerts.Rows[e.RowIndex];
                // Cell 0 is colID, the first column added to dgvAlerts and bound to the alert's
                // ID; the cast needs that value to be a boxed int.
                int alertId = (int)r.Cells[0].Value;

                // Only the open-button column acts, and clicks on other cell content are ignored.
                if (e.ColumnIndex == colOpen.Index)
                {
                    BaseModule mod = UnityHelper.Container.Resolve<AlertManager>();
                    // All modules are unloaded before the alert manager is loaded, and it is
                    // started with the ID only after it is loaded.
                    base.HostWorkplace.UnloadAllModules();
                    base.HostWorkplace.LoadModule(mod);
                    mod.StartModule(alertId);
                    return;
                }
            }
            catch { }
        }


        /// <summary>
        /// Evento doppio-click su una cella della griglia
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvAlerts_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dgvAlerts.Rows[e.RowIndex];
                int alertId = (int)r.Cells[0].Value;

                // Double-clicking the content of any cell opens the alert, with no column check.
                BaseModule mod = UnityHelper.Container.Resolve<AlertManager>();
                base.HostWorkplace.UnloadAllModules();
                base.HostWorkplace.LoadModule(mod);
                mod.StartModule(alertId);
            }
            catch { }
        }


        /// <summary>
        /// Evento di pressione di uno dei pulsanti presenti nella seconda griglia
        /// </summary>
        /// <param name="sender">Oggetto scatenante l'evento</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvTasks_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dgvTasks.Rows[e.RowIndex];

                if (e.ColumnIndex == colTaskOpenButton.Index)
                {
                    // The ID is read through colTaskId.Index, so it still works if the task
                    // columns are reordered, unlike the alert handlers' fixed cell 0.
                    int gbRecordID = (int)r.Cells[colTaskId.Index].Value;
                    BaseModule mod = UnityHelper.Container.Resolve<TaskManager>();
                    base.HostWorkplace.UnloadAllModules();
                    base.HostWorkplace.LoadModule(mod);
                    mod.StartModule(gbRecordID);
                    return;
                }
            }
            catch { }
        }


        /// <summary>
        /// Evento doppio-click su una cella della griglia
        /// </summary>
        /// <param name="sender">Oggetto</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvTasks_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dgvTasks.Rows[e.RowIndex];
                int gbRecordID = (int)r.Cells[colTaskId.Index].Value;
                // The same unload, load and start order is used as in the open-button handler.
                BaseModule mod = UnityHelper.Container.Resolve<TaskManager>();
                base.HostWorkplace.UnloadAllModules();
                base.HostWorkplace.LoadModule(mod);
                mod.StartModule(gbRecordID);
            }
            catch { }
        }


        /// <summary>
        /// Evento di pressione di uno dei collegamenti presenti nella terza griglia
        /// </summary>
        /// <param name="sender">Oggetto scatenante l'evento</param>
        /// <param name="e">DataGridViewCellEventArgs</param>
        private void dgvSystemAlerts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow r = dgvSystemAlerts.Rows[e.RowIndex];

                // Only the link column acts, and every notice opens the users-and-functions menu
                // item through the global event, whatever its row.
                if (e.ColumnIndex == colLinkTo.Index)
                {
                    MenuIDS menuId = MenuIDS.USERS_FUNCTIONS;
                    GlobalEvents.FireLoadMenuItemByID(this, new LoadMenuParams(menuId, false));
                }
            }
            catch { }
        }



    }
}
