/*
 * Builds a screen that searches diary rows by event, alert and date range (or the last N days),
 * shows them in a read-only grid and exports the current result to PDF. The constructor reads date
 * formats and culture from the logged user's options, loads the event list and sets the default
 * sort to insert date, newest first. StartModule, InitData, the search button and header clicks
 * all go through DoSearch. DoSearch reads the filter controls and asks the business layer for rows
 * in the stored sort column and direction. It keeps the rows in searchResult and redraws the grid
 * through RefreshDataGrid. The PDF button renders that same searchResult into a report file and
 * starts its download.
 */
namespace ELVATEC.Modules
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;

    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Common.Resources;
    using Gizmox.WebGUI.Forms;

    using telnorix.Application;
    using telnorix.Application.MenuBase;
    using telnorix.Base;
    using telnorix.EntityBase.Common;
    using telnorix.WebGUI.Common;

    using Unity;

    using Gurock.SmartInspect;
    using Gurock.SmartInspect.PostSharp;

    using ELVATEC.BL;
    using ELVATEC.Base.Common;
    using EventHandler = System.EventHandler;
    using ELVATEC.Base.Helpers;
    using ELVATEC.Base.Interfaces;
    using ELVATEC.Controls;
    using ELVATEC.Data;

    using Microsoft.Reporting.WebForms;
    using System.IO;

    #endregion Using Directives

    /// <summary>
    /// Diary module class-file
    /// </summary>
    public class Diary : BaseModule
    {
        #region Designer Controls
        /// <summary>
        /// Container that owns bsDiary, which is created with it; it is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid runs in virtual mode, so the unbound warning image column is filled on demand
        /// by dgvDiary_CellValueNeeded.
        /// </summary>
        private DataGridView dgvDiary;
        private BindingSource bsDiary;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colDateInsert;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colRefObject;
        private Label lblNoDiary;
        private Panel pnlSearch;
        private Label lblFromDate;
        private Label lblToDate;
        private Label lblLast;
        private Label lblDays;
        private TextBox txtLastNDays;
        private CheckBox chkShowClosedEvents;
        private Label lblShowClosedEvents;
        private Label lblAlert;
        /// <summary>
        /// Filled by cboEvents_SelectedIndexChanged with the alerts of the chosen event; its
        /// SelectedValue is the alert filter sent by DoSearch.
        /// </summary>
        private ComboBox cboAlerts;
        /// <summary>
        /// Rebound in the constructor and in chkShowClosedEvents_Click; its SelectedValue is cast
        /// to int as the event filter.
        /// </summary>
        private ComboBox cboEvents;
        private Label lblEvent;
        private Panel pnlResults;
        private DatePicker dtpToDate;
        private DatePicker dtpFromDate;
        private Button btnSearch;
        private DataGridViewTextBoxColumn colEvent;
        private DataGridViewTextBoxColumn colAlert;
        private Button btnPDF;
        /// <summary>
        /// Unbound image column, shown only when the last search reports a count above zero; each
        /// cell's image is chosen from the colDataChanged value of its row.
        /// </summary>
        private DataGridViewImageColumn colDataChangedImg;
        /// <summary>
        /// Bound to DataChangedOnDB; its value, read as int, decides between the warning and the
        /// blank image.
        /// </summary>
        private DataGridViewTextBoxColumn colDataChanged;
        /// <summary>
        /// Stays hidden until a warning image cell is clicked.
        /// </summary>
        private Panel pnlLegenda;
        private PictureBox pbxWarning;
        private Label lblLegenda;
        #endregion Designer Controls

        #region Private Propertiers
        /// <summary>
        /// ELVATEC logged user interface
        /// </summary>
        private ILogonHandler _loggedUser;
        /// <summary>
        /// User options object
        /// </summary>
        private IUserOptions _options;
        /// <summary>
        /// User options date format
        /// </summary>
        private string _dateFormat;
        /// <summary>
        /// User options datetime format
        /// </summary>
        private string _dateTimeFormat;
        /// <summary>
        /// User culture info 
        /// </summary>
        private CultureInfo _cultureInfo;
        /// <summary>
        /// Parent application menu item reference object
        /// </summary>
        private telnorix.Application.MenuBase.Interfaces.IAppMenuItem _menuItem;
        /// <summary>
        /// Search Diary Result List
        /// </summary>
        private List<DiaryItem> searchResult;
        /// <summary>
        /// Warning image handle
        /// </summary>
        private ImageResourceHandle warningImage;
        /// <summary>
        /// Blank image handle
        /// </summary>
        private ImageResourceHandle blankImage;
        /// <summary>
        /// Maximum display height of Diary Result DataGridView control
        /// </summary>
        private int _dgvMaxHeight = 600;
        /// <summary>
        /// Sort direction of order columns of Diary Result DataGridView control
        /// </summary>
        private ListSortDirection _sortDirection = ListSortDirection.Descending;
        /// <summary>
        /// Sort column of Diary Result DataGridView control
        /// </summary>
        private DataGridViewColumn _sortColumn;
        #endregion Private Propertiers

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// Flag for the dispose.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base call runs on both paths, so the inherited cleanup always happens.
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Component Designer generated code
        /// <summary>
        /// Required method for form crreate and configure
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Diary));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            this.dgvDiary = new DataGridView();
            this.colId = new DataGridViewTextBoxColumn();
            this.colDateInsert = new DataGridViewTextBoxColumn();
            this.colEvent = new DataGridViewTextBoxColumn();
            this.colAlert = new DataGridViewTextBoxColumn();
            this.colDescription = new DataGridViewTextBoxColumn();
            this.colDataChangedImg = new DataGridViewImageColumn();
            this.colDataChanged = new DataGridViewTextBoxColumn();
            this.colRefObject = new DataGridViewTextBoxColumn();
            this.bsDiary = new BindingSource(this.components);
            this.lblNoDiary = new Label();
            this.pnlSearch = new Panel();
            this.dtpToDate = new DatePicker();
            this.dtpFromDate = new DatePicker();
            this.btnSearch = new Button();
            this.lblFromDate = new Label();
            this.lblToDate = new Label();
            this.chkShowClosedEvents = new CheckBox();
            this.lblLast = new Label();
            this.lblShowClosedEvents = new Label();
            this.lblDays = new Label();
            this.lblAlert = new Label();
            this.txtLastNDays = new TextBox();
            this.cboAlerts = new ComboBox();
            this.cboEvents = new ComboBox();
            this.lblEvent = new Label();
            this.pnlResults = new Panel();
            this.pnlLegenda = new Panel();
            this.pbxWarning = new PictureBox();
            this.lblLegenda = new Label();
            this.btnPDF = new Button();
            ((ISupportInitialize)(this.dgvDiary)).BeginInit();
            ((ISupportInitialize)(this.bsDiary)).BeginInit();
            this.pnlSearch.SuspendLayout();
            this.pnlResults.SuspendLayout();
            this.pnlLegenda.SuspendLayout();
            ((ISupportInitialize)(this.pbxWarning)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvDiary
            // 
            this.dgvDiary.AllowDrag = false;
            this.dgvDiary.AllowDragTargetsPropagation = false;
            this.dgvDiary.AllowUserToAddRows = false;
            this.dgvDiary.AllowUserToDeleteRows = false;
            this.dgvDiary.AllowUserToResizeRows = false;
            this.dgvDiary.AutoGenerateColumns = false;
            this.dgvDiary.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dgvDiary.BackgroundColor = SystemColors.Window;
            this.dgvDiary.BorderStyle = BorderStyle.FixedSingle;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new CultureInfo("it-IT");
            dataGridViewCellStyle1.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dgvDiary.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvDiary, "dgvDiary");
            this.dgvDiary.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDiary.Columns.AddRange(new DataGridViewColumn[] {
            this.colId,
            this.colDateInsert,
            this.colEvent,
            this.colAlert,
            this.colDescription,
            this.colDataChangedImg,
            this.colDataChanged,
            this.colRefObject});
            this.dgvDiary.DataSource = this.bsDiary;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.FormatProvider = new CultureInfo("it-IT");
            dataGridViewCellStyle2.Padding = new Gizmox.WebGUI.Forms.Padding(5);
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvDiary.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvDiary.Name = "dgvDiary";
            this.dgvDiary.ReadOnly = true;
            this.dgvDiary.RowHeadersVisible = false;
            this.dgvDiary.RowTemplate.DefaultCellStyle.FormatProvider = new CultureInfo("it-IT");
            this.dgvDiary.RowTemplate.Height = 100;
            this.dgvDiary.RowTemplate.ReadOnly = true;
            this.dgvDiary.RowTemplate.Resizable = DataGridViewTriState.True;
            this.dgvDiary.SelectionMode = DataGridViewSelectionMode.FullColumnSelect;
            this.dgvDiary.ShowCellToolTips = false;
            this.dgvDiary.VirtualMode = true;
            this.dgvDiary.CellContentClick += new DataGridViewCellEventHandler(this.dgvDiary_CellContentClick);
            this.dgvDiary.CellValueNeeded += new DataGridViewCellValueEventHandler(this.dgvDiary_CellValueNeeded);
            this.dgvDiary.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgvDiary_ColumnHeaderMouseClick);
            // 
            // colId
            // 
            this.colId.DataPropertyName = "ID";
            this.colId.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colId, "colId");
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDateInsert
            // 
            this.colDateInsert.DataPropertyName = "DateInsert";
            this.colDateInsert.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.colDateInsert, "colDateInsert");
            this.colDateInsert.Name = "colDateInsert";
            this.colDateInsert.ReadOnly = true;
            this.colDateInsert.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colEvent
            // 
            this.colEvent.DataPropertyName = "Event";
            this.colEvent.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colEvent, "colEvent");
            this.colEvent.Name = "colEvent";
            this.colEvent.ReadOnly = true;
            this.colEvent.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colAlert
            // 
            this.colAlert.DataPropertyName = "Alert";
            this.colAlert.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.colAlert, "colAlert");
            this.colAlert.Name = "colAlert";
            this.colAlert.ReadOnly = true;
            this.colAlert.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.DataPropertyName = "Description";
            this.colDescription.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            this.colDescription.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colDataChangedImg
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = null;
            this.colDataChangedImg.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colDataChangedImg, "colDataChangedImg");
            this.colDataChangedImg.ImageLayout = DataGridViewImageCellLayout.Normal;
            this.colDataChangedImg.Name = "colDataChangedImg";
            this.colDataChangedImg.ReadOnly = true;
            // 
            // colDataChanged
            // 
            this.colDataChanged.DataPropertyName = "DataChangedOnDB";
            this.colDataChanged.DefaultCellStyle = dataGridViewCellStyle9;
            this.colDataChanged.Name = "colDataChanged";
            this.colDataChanged.ReadOnly = true;
            this.colDataChanged.SortMode = DataGridViewColumnSortMode.NotSortable;
            resources.ApplyResources(this.colDataChanged, "colDataChanged");
            // 
            // colRefObject
            // 
            this.colRefObject.DataPropertyName = "RefObject";
            this.colRefObject.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.colRefObject, "colRefObject");
            this.colRefObject.Name = "colRefObject";
            this.colRefObject.ReadOnly = true;
            this.colRefObject.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // bsDiary
            // 
            this.bsDiary.DataSource = typeof(DiaryItem);
            // 
            // lblNoDiary
            // 
            resources.ApplyResources(this.lblNoDiary, "lblNoDiary");
            this.lblNoDiary.Name = "lblNoDiary";
            // 
            // pnlSearch
            // 
            resources.ApplyResources(this.pnlSearch, "pnlSearch");
            this.pnlSearch.Controls.Add(this.dtpToDate);
            this.pnlSearch.Controls.Add(this.dtpFromDate);
            this.pnlSearch.Controls.Add(this.btnSearch);
            this.pnlSearch.Controls.Add(this.lblFromDate);
            this.pnlSearch.Controls.Add(this.lblToDate);
            this.pnlSearch.Controls.Add(this.chkShowClosedEvents);
            this.pnlSearch.Controls.Add(this.lblLast);
            this.pnlSearch.Controls.Add(this.lblShowClosedEvents);
            this.pnlSearch.Controls.Add(this.lblDays);
            this.pnlSearch.Controls.Add(this.lblAlert);
            this.pnlSearch.Controls.Add(this.txtLastNDays);
            this.pnlSearch.Controls.Add(this.cboAlerts);
            this.pnlSearch.Controls.Add(this.cboEvents);
            this.pnlSearch.Controls.Add(this.lblEvent);
            this.pnlSearch.Dock = DockStyle.Top;
            this.pnlSearch.Name = "pnlSearch";
            // 
            // dtpToDate
            // 
            this.dtpToDate.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.dtpToDate.CustomFormat = "MM/dd/yyyy";
            this.dtpToDate.Format = DateTimePickerFormat.Custom;
            this.dtpToDate.IsDate = true;
            resources.ApplyResources(this.dtpToDate, "dtpToDate");
            this.dtpToDate.Name = "dtpToDate";
            this.dtpToDate.ShowCheckBox = true;
            this.dtpToDate.Value = null;
            this.dtpToDate.TextChanged += new EventHandler(this.dtpToDate_TextChanged);
            // 
            // dtpFromDate
            // 
            this.dtpFromDate.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.dtpFromDate.CustomFormat = "MM/dd/yyyy";
            this.dtpFromDate.Format = DateTimePickerFormat.Custom;
            this.dtpFromDate.IsDate = true;
            resources.ApplyResources(this.dtpFromDate, "dtpFromDate");
            this.dtpFromDate.Name = "dtpFromDate";
            this.dtpFromDate.ShowCheckBox = true;
            this.dtpFromDate.Value = null;
            this.dtpFromDate.TextChanged += new EventHandler(this.dtpFromDate_TextChanged);
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Click += new EventHandler(this.btnSearch_Click);
            // 
            // lblFromDate
            // 
            resources.ApplyResources(this.lblFromDate, "lblFromDate");
            this.lblFromDate.Name = "lblFromDate";
            // 
            // lblToDate
            // 
            resources.ApplyResources(this.lblToDate, "lblToDate");
            this.lblToDate.Name = "lblToDate";
            // 
            // chkShowClosedEvents
            // 
            resources.ApplyResources(this.chkShowClosedEvents, "chkShowClosedEvents");
            this.chkShowClosedEvents.Name = "chkShowClosedEvents";
            this.chkShowClosedEvents.Click += new EventHandler(this.chkShowClosedEvents_Click);
            // 
            // lblLast
            // 
            resources.ApplyResources(this.lblLast, "lblLast");
            this.lblLast.Name = "lblLast";
            // 
            // lblShowClosedEvents
            // 
            resources.ApplyResources(this.lblShowClosedEvents, "lblShowClosedEvents");
            this.lblShowClosedEvents.Name = "lblShowClosedEvents";
            // 
            // lblDays
            // 
            resources.ApplyResources(this.lblDays, "lblDays");
            this.lblDays.Name = "lblDays";
            // 
            // lblAlert
            // 
            resources.ApplyResources(this.lblAlert, "lblAlert");
            this.lblAlert.Name = "lblAlert";
            // 
            // txtLastNDays
            // 
            this.txtLastNDays.AllowDrag = false;
            resources.ApplyResources(this.txtLastNDays, "txtLastNDays");
            this.txtLastNDays.Name = "txtLastNDays";
            this.txtLastNDays.TabStop = false;
            this.txtLastNDays.TextChanged += new EventHandler(this.txtLastNDays_TextChanged);
            // 
            // cboAlerts
            // 
            this.cboAlerts.AllowDrag = false;
            this.cboAlerts.FormattingEnabled = true;
            resources.ApplyResources(this.cboAlerts, "cboAlerts");
            this.cboAlerts.Name = "cboAlerts";
            // 
            // cboEvents
            // 
            this.cboEvents.AllowDrag = false;
            this.cboEvents.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboEvents.FormattingEnabled = true;
            this.cboEvents.Items.AddRange(new object[] {
            "Nessun evento associato",
            "Festa del Soccorso",
            "Allagamento"});
            resources.ApplyResources(this.cboEvents, "cboEvents");
            this.cboEvents.Name = "cboEvents";
            this.cboEvents.SelectedIndexChanged += new EventHandler(this.cboEvents_SelectedIndexChanged);
            // 
            // lblEvent
            // 
            resources.ApplyResources(this.lblEvent, "lblEvent");
            this.lblEvent.Name = "lblEvent";
            // 
            // pnlResults
            // 
            resources.ApplyResources(this.pnlResults, "pnlResults");
            this.pnlResults.Controls.Add(this.pnlLegenda);
            this.pnlResults.Controls.Add(this.btnPDF);
            this.pnlResults.Controls.Add(this.lblNoDiary);
            this.pnlResults.Controls.Add(this.dgvDiary);
            this.pnlResults.Dock = DockStyle.Fill;
            this.pnlResults.Name = "pnlResults";
            // 
            // pnlLegenda
            // 
            this.pnlLegenda.BorderStyle = BorderStyle.FixedSingle;
            this.pnlLegenda.Controls.Add(this.pbxWarning);
            this.pnlLegenda.Controls.Add(this.lblLegenda);
            resources.ApplyResources(this.pnlLegenda, "pnlLegenda");
            this.pnlLegenda.Name = "pnlLegenda";
            this.pnlLegenda.Visible = false;
            // 
            // pbxWarning
            // 
            resources.ApplyResources(this.pbxWarning, "pbxWarning");
            this.pbxWarning.Name = "pbxWarning";
            this.pbxWarning.TabStop = false;
            // 
            // lblLegenda
            // 
            this.lblLegenda.Dock = DockStyle.Fill;
            resources.ApplyResources(this.lblLegenda, "lblLegenda");
            this.lblLegenda.Name = "lblLegenda";
            // 
            // btnPDF
            // 
            resources.ApplyResources(this.btnPDF, "btnPDF");
            this.btnPDF.Name = "btnPDF";
            this.btnPDF.Click += new EventHandler(this.btnPDF_Click);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlResults);
            this.Controls.Add(this.pnlSearch);
            ((ISupportInitialize)(this.dgvDiary)).EndInit();
            ((ISupportInitialize)(this.bsDiary)).EndInit();
            this.pnlSearch.ResumeLayout(false);
            this.pnlResults.ResumeLayout(false);
            this.pnlLegenda.ResumeLayout(false);
            ((ISupportInitialize)(this.pbxWarning)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region Init Diary Form Code
        /// <summary>
        /// Constructor of the class
        /// </summary>
        public Diary()
        {
            // Initialize
            // -----------------------------------------------
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            // The session is checked before CurrentUser is read for the options below.
            _loggedUser.CheckSession();
            _options = _loggedUser.CurrentUser.GetUserOptions();
            _dateFormat = _options.AccLocalDateFormat;
            // Appends a time part to the user date format, e.g. "dd/MM/yyyy" becomes "dd/MM/yyyy
            // HH:mm:ss"; InitDataGrid applies it to the insert date column.
            _dateTimeFormat = String.Format("{0} HH:mm:ss", _dateFormat);
            // The culture is applied to this module's context before the controls are built and
            // before the event and alert lists are loaded with it.
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            this.Context.CurrentUICulture = _cultureInfo;

            // The controls exist only after this call, so every control setting below must follow
            // it.
            InitializeComponent();

            // The box starts unchecked, matching the unchecked status used for the first event
            // load; chkShowClosedEvents_Click swaps that status.
            chkShowClosedEvents.Checked = false;
            cboEvents.DisplayMember = "EntityValue";
            cboEvents.ValueMember = "ID";
            // Items show EntityValue and return ID, which DoSearch and
            // cboEvents_SelectedIndexChanged unbox as int.
            cboEvents.DataSource = Events.Get(_cultureInfo, 1, (Int32)telnorixWebCommon.checkStatus.Unchecked);

            // Init search date values
            dtpFromDate.Format = DateTimePickerFormat.Custom;
            // Overrides the designer's fixed "MM/dd/yyyy" with the user's date format, for both
            // pickers.
            dtpFromDate.CustomFormat = _dateFormat;
            dtpFromDate.Value = null;
            dtpToDate.Format = DateTimePickerFormat.Custom;
            dtpToDate.CustomFormat = _dateFormat;
            dtpToDate.Value = null;
            // Each row shares these two handles: CellValueNeeded hands one out per cell, and
            // CellContentClick compares a cell value to warningImage by reference.
            warningImage = new ImageResourceHandle("Common.alert_p.gif");
            blankImage = new ImageResourceHandle("Common.blank.png");
            pbxWarning.Image = warningImage;
            lblLegenda.Text = "Attenzione - la riga del diario è stata manomessa sul database";
            pnlLegenda.Visible = false;
            // Hides the grid and sets _sortColumn, which DoSearch needs for its sort argument.
            InitDataGrid();
        }
        #endregion Init Diary Form Code

        #region Init Diary Data Code
        /// <summary>
        /// Preselect the event and alert filters from an alert, fit the result height to the form and run the search
        /// </summary>
        /// <param name="alertObj">
        /// Alert object reference linked
        /// </param>
        /// <param name="form"></param>
        internal void InitData(Alert alertObj, Form form)
        {
            // With a null alert, nothing is preselected and no search runs.
            if (alertObj != null)
            {
                // Check filled event and alert values
                if (alertObj.tal_civil_protection_event_id != null)
                {
                    // result counts the items passed before the match. With no match it ends equal
                    // to Items.Count and the selection is left unchanged; with three items and a
                    // match on the second, it is 1.
                    var result = 0;
                    if (cboEvents.Items.Count > 0)
                    {
                        // Each item must be a BaseEntityObject, or the cast throws.
                        foreach (BaseEntityObject obj in cboEvents.Items)
                        {
                            if (obj.ID == alertObj.tal_civil_protection_event_id)
                                break;
                            result++;
                        }
                        if (result < cboEvents.Items.Count)
                            cboEvents.SelectedIndex = result;
                    }
                }
                // Comes after the event selection, because changing cboEvents.SelectedIndex raises
                // cboEvents_SelectedIndexChanged, which reloads cboAlerts for that event.
                if (alertObj != null)
                {
                    var result = 0;
                    if (cboAlerts.Items.Count > 0)
                    {
                        foreach (BaseEntityObject obj in cboAlerts.Items)
                        {
                            // Alerts are matched on tal_key, while events were matched on
                            // tal_civil_protection_event_id.
                            if (obj.ID == alertObj.tal_key)
                                break;
                            result++;
                        }
                        if (result < cboAlerts.Items.Count)
                            cboAlerts.SelectedIndex = result;
                    }
                }
                if (form != null)
                {
                    // The grid height budget is the form height minus the search and legend
                    // panels, e.g. 800 − (120 + 40) = 640; RefreshDataGrid passes it to
                    // DataGridHelper.SetSize.
                    _dgvMaxHeight = form.Size.Height - (pnlSearch.Size.Height +
                                                        pnlLegenda.Size.Height);
                }
                DoSearch();
            }
        }

        /// <summary>
        /// Initialize start module instance values.
        /// </summary>
        public override void StartModule(telnorix.Application.MenuBase.Interfaces.IAppMenuItem menuItem)
        {
            // Stored before the try block, so it is set even if reading the custom data fails.
            _menuItem = menuItem;
            try
            {
                // Get module menu custom data
                // ----------------------------
                ELVATEC.Data.MenuItem menu = ((ELVATEC.Base.Common.MenuEntryDefinition)_menuItem.MenuEntryDefinition).CustomData as ELVATEC.Data.MenuItem;

                // The search runs only when the menu entry carries custom data of this menu item
                // type; otherwise the grid stays hidden.
                if (menu != null)
                {
                    // Init last n days text box
                    txtLastNDays.Text = "1";

                    // Init search date values
                    dtpFromDate.Value = null;
                    // Setting txtLastNDays has already cleared both pickers through its
                    // TextChanged handler, so the default filter is the last one day.
                    dtpToDate.Value = null;

                    DoSearch();
                }
            }
            catch (System.Exception ex)
            {
                // Errors from the cast or the search are logged and swallowed, so base.StartModule
                // still runs.
                SiAuto.Main.LogException(ex);
            }
            base.StartModule(menuItem);

        }

        /// <summary>
        /// Update the visibility of the alert filter and of the PDF button
        /// </summary>
        protected override void InitData()
        {
            // The alert filter is shown only when an item after the first event is selected.
            cboAlerts.Visible = cboEvents.SelectedIndex > 0;
            lblAlert.Visible = cboAlerts.Visible;
            // The PDF button always follows the grid's visibility.
            btnPDF.Visible = dgvDiary.Visible;
        }

        /// <summary>
        /// Initialize DataGridView control
        /// </summary>
        private void InitDataGrid()
        {
            // Gives the insert date column the date and time format built in the constructor.
            colDateInsert.DefaultCellStyle.Format = String.Format("{0}", _dateTimeFormat);
            // The grid stays hidden, and the no-diary label shows, until a search returns rows.
            dgvDiary.Visible = false;
            lblNoDiary.Visible = !dgvDiary.Visible;
            SetupInitSortOrder();
        }
        /// <summary>
        /// Setups a sort order at DataGridView load
        /// </summary>
        private void SetupInitSortOrder()
        {
            // Default order is insert date, newest first; DoSearch sends this column's Name to the
            // business layer as the sort key.
            _sortColumn = colDateInsert;
            _sortDirection = ListSortDirection.Descending;
        }
        /// <summary>
        /// Set up a graphic display of diary result list.
        /// </summary>
        private void RefreshDataGrid()
        {
            // Rebinding makes the grid pick up the new searchResult list.
            dgvDiary.DataSource = bsDiary.DataSource;
            // With zero rows, the grid and the PDF button are hidden and only the label shows.
            dgvDiary.Visible = dgvDiary.RowCount > 0;
            lblNoDiary.Visible = !dgvDiary.Visible;
            btnPDF.Visible = dgvDiary.Visible;

            if (dgvDiary.Visible)
            {
                // First Check used columns
                // --------------------------
                colEvent.Visible = cboEvents.SelectedValue == null ||
                                   (int)cboEvents.SelectedValue == -1;
                // The event column shows when there is no event value or it is -1; the alert
                // column shows when there is no alert value or it is 0.
                colAlert.Visible = cboAlerts.SelectedValue == null ||
                                   (int)cboAlerts.SelectedValue == 0;
                // The request's user agent is passed to SetSize along with the height budget.
                String userAgent = Context.HttpContext.Request.UserAgent;

                DataGridHelper.SetSize(dgvDiary, _dgvMaxHeight, userAgent);
                // Right-aligns the button under the grid, e.g. grid X 10 and width 700 with button
                // width 80 gives X 630; Y is the grid's bottom plus 10 pixels.
                btnPDF.Location = new Point(dgvDiary.Size.Width - btnPDF.Width + dgvDiary.Location.X, dgvDiary.Height + dgvDiary.Location.Y + 10);
            }
        }
        #endregion Init Diary Data Code

        #region Control Events
        /// <summary>
        /// Execute search request
        /// </summary>
        /// <param name="sender">Sender object reference</param>
        /// <param name="e">Event arguments reference</param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Uses the current filter controls and the stored sort column and direction.
            DoSearch();
        }
        #endregion Control Events
        #region Private Methods
        /// <summary>
        /// Execute a search request
        /// </summary>
        private void DoSearch()
        {
            // Compose search parameters
            // --------------------------
            var eventId = cboEvents.SelectedValue != null ? (int)cboEvents.SelectedValue : -1;
            // An empty combo selection becomes -1 for both event and alert.
            var alertId = cboAlerts.SelectedValue != null ? (int)cboAlerts.SelectedValue : -1;
            var fromDate = dtpFromDate.Value;
            var toDate = dtpToDate.Value;
            // The end date is moved one day later, e.g. 5 March 00:00 becomes 6 March 00:00, so
            // rows from the picked day fall inside the range.
            if (toDate != null)
            {
                // Add to search limit date the 1 number of day for more precision of search query
                TimeSpan span = new TimeSpan(1, 0, 0, 0);
                toDate = toDate.Value.Add(span);
            }
            //
            // Check for last N days option
            //
            if (!String.IsNullOrEmpty(txtLastNDays.Text))
            {
                // Non-empty days text overrides both dates. A number moves fromDate that many days
                // back from now, e.g. "7" at 10:00 on 10 March gives 3 March 10:00. toDate becomes
                // now even when parsing fails, and then fromDate keeps the picker value.
                int days = 0;
                if (Int32.TryParse(txtLastNDays.Text, out days))
                {
                    var timeSpan = new TimeSpan(-days, 0, 0, 0);
                    fromDate = DateTime.Now.Add(timeSpan);
                }
                toDate = DateTime.Now;
            }
            // Filled by the business call; it only decides whether the image column is shown.
            var totalCount = 0;
            // Make request to Model
            searchResult = ELVATEC.BL.Diary.GetDiaryRows(eventId, alertId, fromDate, toDate,
                                                  _sortColumn.Name, _sortDirection, out totalCount);
            // The warning image column is shown only when the call reports a count above zero.
            colDataChangedImg.Visible = totalCount > 0;

            // searchResult is also the data that GenerateReportPDF renders, so the PDF reflects
            // the last search, not edits made to the filters since.
            bsDiary.DataSource = searchResult;
            RefreshDataGrid();
            // Always set to descending here; dgvDiary_ColumnHeaderMouseClick sets the real
            // direction after DoSearch returns.
            _sortColumn.HeaderCell.SortGlyphDirection = SortOrder.Descending;
        }
        #endregion Private Methods

        #region Other Control Events
        /// <summary>
        /// Handle combo box selection index changed events triggered.
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Event arguments reference
        /// </param>
        private void cboEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cboEventSelection = (ComboBox)sender;
            // The selected value is unboxed as int, the ID member set for the event list.
            var selection = (int)cboEventSelection.SelectedValue;
            // A non-negative ID loads that event's alerts and shows the alert filter; a negative
            // one clears and hides it.
            if (selection >= 0)
            {
                cboAlerts.DisplayMember = "EntityValue";
                cboAlerts.ValueMember = "ID";
                cboAlerts.DataSource = Alerts.Get(_cultureInfo, selection);
            }
            else
            {
                cboAlerts.DataSource = null;
            }
            cboAlerts.Visible = selection >= 0;
            lblAlert.Visible = cboAlerts.Visible;
        }

        /// <summary>
        /// Handle checkbox filter events 
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Arguments reference
        /// </param>
        private void chkShowClosedEvents_Click(object sender, EventArgs e)
        {
            // Reloads the event list with the checked or unchecked status; the rebinding can
            // change the selection and so reload the alerts.
            if (chkShowClosedEvents.Checked)
                cboEvents.DataSource = Events.Get(_cultureInfo, 1, (Int32)telnorixWebCommon.checkStatus.Checked);
            else
                cboEvents.DataSource = Events.Get(_cultureInfo, 1, (Int32)telnorixWebCommon.checkStatus.Unchecked);
        }

        /// <summary>
        /// Uncheck last N. days text box on from search date input selection
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Arguments reference
        /// </param>
        private void dtpFromDate_TextChanged(object sender, EventArgs e)
        {
            var dtpFromDateSelection = (DatePicker)sender;
            var dateValue = dtpFromDateSelection.Value;
            // Picking a date empties the days text, because DoSearch would otherwise replace the
            // picked dates with the last-N-days range.
            if (dateValue != null)
            {
                // This raises txtLastNDays_TextChanged, which ignores empty text, so the picker
                // values are kept.
                txtLastNDays.Text = String.Empty;
            }
        }
        /// <summary>
        /// Uncheck last N. days text box on to search date input selection
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Arguments reference
        /// </param>
        private void dtpToDate_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the start date: a picked end date empties the days text.
            var dtpToDateSelection = (DatePicker)sender;
            var dateValue = dtpToDateSelection.Value;
            if (dateValue != null)
            {
                txtLastNDays.Text = String.Empty;
            }
        }
        /// <summary>
        /// Clean date and object search filters on last N. days text box input
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Arguments reference
        /// </param>
        private void txtLastNDays_TextChanged(object sender, EventArgs e)
        {
            var txtLastNDaysSelection = (TextBox)sender;
            // Typing days clears both pickers; their handlers then see a null value and leave the
            // text alone.
            if (!String.IsNullOrEmpty(txtLastNDaysSelection.Text))
            {
                dtpFromDate.Value = null;
                dtpToDate.Value = null;
            }
        }
        /// <summary>
        /// Pdf report generation request for diary search result output
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Arguments reference
        /// </param>
        private void btnPDF_Click(object sender, System.EventArgs e)
        {
            // Call local PDF generation routine
            GenerateReportPDF();
        }
        /// <summary>
        /// Pdf report generation routine
        /// </summary>
        private void GenerateReportPDF()
        {
            // The report definition is loaded from the model report directory.
            LocalReport report = new LocalReport();
            report.ReportPath = string.Format("{0}Diary.rdlc",DirPathHelper.GetModelReportPath());
            ReportDataSource datasource = new ReportDataSource();
            // Load report data source
            datasource.Name = "DiaryRow";
            // The data source name must match the dataset name in the report definition; the rows
            // are the list from the last search.
            datasource.Value = this.searchResult;
            report.DataSources.Add(datasource);

            // Search query parameters
            string pceventAndAlert = string.Empty;
            string pcEvent = "";
            // Event text is used only for a value above 0, while any selected alert adds its text.
            if (cboEvents.SelectedValue != null && (int)cboEvents.SelectedValue > 0)
            {
                pcEvent = this.cboEvents.SelectedItem.ToString();
            }
            string pcAlert = string.Empty;
            if (cboAlerts.SelectedValue != null)
            {
                pcAlert = this.cboAlerts.SelectedItem.ToString();
            }

            // With event "A" and alert "B" the title is "A- B"; an alert alone gives "B", and an
            // event alone gives "A- ".
            if (!string.IsNullOrEmpty(pcEvent) || !string.IsNullOrEmpty(pcAlert))
            {
                if (!string.IsNullOrEmpty(pcEvent))
                {
                    pcAlert = string.Format("- {0}", pcAlert);
                }
                pceventAndAlert = string.Format("{0}{1}", pcEvent, pcAlert);
            }

            if (!string.IsNullOrEmpty(pceventAndAlert))
            {
                 // The parameter is set only when there is a title.
                 ReportParameter param = new ReportParameter("pceventAndAlert", pceventAndAlert);
                 report.SetParameters(param);
            }

            // Setup temporary file path
            string path = string.Format("{0}{1}.pdf", DirPathHelper.GetReportPath(), Guid.NewGuid().ToString());

            // Render PDF in stream format

            Byte[] pdfbytes = report.Render("PDF");

            // A new Guid names the file, so each export writes its own file in the report
            // directory.
            using (FileStream fs = File.Create(path))
            {
                // The whole rendered byte array is written before the download starts.
                fs.Write(pdfbytes, 0, pdfbytes.Length);
                fs.Close();
            }
            // A download starts only when the file exists; otherwise the path is logged as an
            // error.
            if (!String.IsNullOrEmpty(path))
            {
                if (File.Exists(path))
                {
                    // Wrap file path in download gateway
                    var downloadGateway = new DownloadGateway(path);
                    // Start the download of the report file
                    downloadGateway.StartDownload(this);
                }
                else
                {
                    SiAuto.Main.LogError("Error: file does not exist:[{0}]", path);
                }
            }
            else
            {
                SiAuto.Main.LogError("Error: file path is empty:[{0}]", path);
            }
        }
        /// <summary>
        /// Detect the warning image cell and load that image
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Event arguments reference
        /// </param>
        private void dgvDiary_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // Get the current row
            //
            int rowindex = e.RowIndex;
            // The row is fetched by index for each cell the grid requests.
            DataGridViewRow datagridrow = dgvDiary.Rows[rowindex];
            // Check if row is modified
            //
            int RowCurrentDataChanged = 0;
            try
            {
                // Any failure reading the value as int, such as null or another type, leaves 0,
                // which shows the blank image.
                RowCurrentDataChanged = (int)datagridrow.Cells[colDataChanged.Name].Value;
            }
            catch
            {
            }
            //
            // Check the current cell if is the warning image cell. Load the warning image in case the data is changed
            //
            if (e.ColumnIndex == colDataChangedImg.Index)
            {
                // Only the image column is filled here; a value of 0 gives the blank image and any
                // other value the warning image.
                if (RowCurrentDataChanged == 0)
                {
                    e.Value = this.blankImage;
                }
                else
                {
                    e.Value = this.warningImage;
                }
            }
        }
        /// <summary>
        /// Detect a click on the warning image cell
        /// and make visible the legend panel of diary search result
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Event arguments reference
        /// </param>
        private void dgvDiary_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Get the current row
            //
            if (e.ColumnIndex == colDataChangedImg.Index)
            {
                // Clicks on other columns are ignored; on the image column, only a warning image
                // opens the legend.
                DataGridViewRow datagridrow = dgvDiary.Rows[e.RowIndex];
                DataGridViewCell datagridcell = datagridrow.Cells[e.ColumnIndex];

                // Check if the current row is change
                //
                if (datagridcell.Value == warningImage)
                {
                    // Make visible row legend
                    //
                    pnlLegenda.Visible = true;

                }
            }
        }
        /// <summary>
        /// On column header click event manager. Provide column sort by data export in search query
        /// from model
        /// </summary>
        /// <param name="sender">
        /// Sender object reference
        /// </param>
        /// <param name="e">
        /// Event arguments reference
        /// </param>
        private void dgvDiary_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Check for sortable columns on server data
            // -------------------------------------------
            if (e.ColumnIndex == colDateInsert.Index ||
                e.ColumnIndex == colEvent.Index ||
                e.ColumnIndex == colAlert.Index)
            {
                // Only the three columns with programmatic sort re-run the search; clicks on other
                // headers do nothing.
                var dgv = (DataGridView)sender;
                var clickedColumn = dgv.Columns[e.ColumnIndex];
                // The same column toggles the direction. A new column keeps the current direction
                // and clears the old header's glyph, e.g. date descending, click date gives
                // ascending, then clicking event gives event ascending.
                if (_sortColumn == clickedColumn)
                {
                    _sortDirection = _sortDirection == ListSortDirection.Ascending
                                                 ? ListSortDirection.Descending
                                                 : ListSortDirection.Ascending;
                }
                else
                {
                    _sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
                // Must be set before DoSearch, which sends this column's Name as the sort key.
                _sortColumn = clickedColumn;
                DoSearch();
                // Set after DoSearch, which resets the glyph to descending.
                _sortColumn.HeaderCell.SortGlyphDirection = _sortDirection == ListSortDirection.Ascending
                                                                ? SortOrder.Ascending
                                                                : SortOrder.Descending;
            }
        }
        #endregion Other Control Events
    }
}
