namespace ELVATEC.Modules
{
    partial class AlertManager
    {
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlertManager));
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            this.lblDate = new Gizmox.WebGUI.Forms.Label();
            this.lblAlertMedium = new Gizmox.WebGUI.Forms.Label();
            this.cboAlertMedia = new Gizmox.WebGUI.Forms.ComboBox();
            this.lblOwner = new Gizmox.WebGUI.Forms.Label();
            this.txtOwner = new Gizmox.WebGUI.Forms.TextBox();
            this.bsAlert = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.txtDate = new Gizmox.WebGUI.Forms.TextBox();
            this.txtProtocol = new Gizmox.WebGUI.Forms.TextBox();
            this.lblProtocol = new Gizmox.WebGUI.Forms.Label();
            this.lblAlertMediaOther = new Gizmox.WebGUI.Forms.Label();
            this.lblSenderProt = new Gizmox.WebGUI.Forms.Label();
            this.txtSenderProt = new Gizmox.WebGUI.Forms.TextBox();
            this.lblSubject = new Gizmox.WebGUI.Forms.Label();
            this.txtSubject = new Gizmox.WebGUI.Forms.TextBox();
            this.lblEventType = new Gizmox.WebGUI.Forms.Label();
            this.cboEventType = new Gizmox.WebGUI.Forms.ComboBox();
            this.cboEventSubtype = new Gizmox.WebGUI.Forms.ComboBox();
            this.lblEventLocation = new Gizmox.WebGUI.Forms.Label();
            this.txtEventLocation = new Gizmox.WebGUI.Forms.TextBox();
            this.lblDescription = new Gizmox.WebGUI.Forms.Label();
            this.txtDescription = new Gizmox.WebGUI.Forms.TextBox();
            this.btnCancel = new Gizmox.WebGUI.Forms.Button();
            this.btnSave = new Gizmox.WebGUI.Forms.Button();
            this.txtAlertMediaOther = new Gizmox.WebGUI.Forms.TextBox();
            this.txtAlertEventTypeOther = new Gizmox.WebGUI.Forms.TextBox();
            this.EP = new ELVATEC.Controls.ErrorProvider();
            this.grpTasks = new Gizmox.WebGUI.Forms.GroupBox();
            this.btnNewTask = new Gizmox.WebGUI.Forms.Button();
            this.dgvTasks = new Gizmox.WebGUI.Forms.DataGridView();
            this.colFuncAssignee = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colInChargeOf = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colOpen = new Gizmox.WebGUI.Forms.DataGridViewButtonColumn();
            this.colTaskObj = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.bsTasks = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.pnlNewTask = new Gizmox.WebGUI.Forms.Panel();
            this.btnNewTaskCancel = new Gizmox.WebGUI.Forms.Button();
            this.btnSaveTask = new Gizmox.WebGUI.Forms.Button();
            this.txtTaskDescription = new Gizmox.WebGUI.Forms.TextBox();
            this.lblAssignee = new Gizmox.WebGUI.Forms.Label();
            this.cboAssignee = new Gizmox.WebGUI.Forms.ComboBox();
            this.bsFunctions = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.lblTaskDescription = new Gizmox.WebGUI.Forms.Label();
            this.lblTakingCharge = new Gizmox.WebGUI.Forms.Label();
            this.lblEventDescription = new Gizmox.WebGUI.Forms.Label();
            this.cboPCEvents = new Gizmox.WebGUI.Forms.ComboBox();
            this.lblEvent = new Gizmox.WebGUI.Forms.Label();
            this.btnAssign = new Gizmox.WebGUI.Forms.Button();
            this.btnClose2 = new Gizmox.WebGUI.Forms.Button();
            this.pnlTakingCharge = new Gizmox.WebGUI.Forms.Panel();
            this.btnTakingCharge = new Gizmox.WebGUI.Forms.Button();
            this.pnlEvent = new Gizmox.WebGUI.Forms.Panel();
            this.flpEvent = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.txtPCEvent = new Gizmox.WebGUI.Forms.TextBox();
            this.btnModify = new Gizmox.WebGUI.Forms.Button();
            this.btnClose1 = new Gizmox.WebGUI.Forms.Button();
            this.pnlMain = new Gizmox.WebGUI.Forms.Panel();
            this.pnlAlertData = new Gizmox.WebGUI.Forms.Panel();
            this.btnDiary = new Gizmox.WebGUI.Forms.Button();
            this.pnlOwnerDateProtocol = new Gizmox.WebGUI.Forms.Panel();
            this.pnlClose = new Gizmox.WebGUI.Forms.Panel();
            this.lblNoteTitle = new Gizmox.WebGUI.Forms.Label();
            this.btnClosureConfirm = new Gizmox.WebGUI.Forms.Button();
            this.btnClosureCancel = new Gizmox.WebGUI.Forms.Button();
            this.txtClosureNote = new Gizmox.WebGUI.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.bsAlert)).BeginInit();
            this.grpTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTasks)).BeginInit();
            this.pnlNewTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsFunctions)).BeginInit();
            this.pnlTakingCharge.SuspendLayout();
            this.pnlEvent.SuspendLayout();
            this.flpEvent.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlAlertData.SuspendLayout();
            this.pnlOwnerDateProtocol.SuspendLayout();
            this.pnlClose.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(271, 6);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(29, 13);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "data";
            this.lblDate.UseMnemonic = false;
            // 
            // lblAlertMedium
            // 
            this.lblAlertMedium.AutoSize = true;
            this.lblAlertMedium.Location = new System.Drawing.Point(10, 9);
            this.lblAlertMedium.Name = "lblAlertMedium";
            this.lblAlertMedium.Size = new System.Drawing.Size(69, 13);
            this.lblAlertMedium.TabIndex = 2;
            this.lblAlertMedium.Text = "segnalazione";
            // 
            // cboAlertMedia
            // 
            this.cboAlertMedia.AllowDrag = false;
            this.cboAlertMedia.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.cboAlertMedia.FormattingEnabled = true;
            this.cboAlertMedia.Location = new System.Drawing.Point(87, 6);
            this.cboAlertMedia.Name = "cboAlertMedia";
            this.cboAlertMedia.Size = new System.Drawing.Size(121, 21);
            this.cboAlertMedia.TabIndex = 0;
            // 
            // lblOwner
            // 
            this.lblOwner.AutoSize = true;
            this.lblOwner.Location = new System.Drawing.Point(12, 6);
            this.lblOwner.Name = "lblOwner";
            this.lblOwner.Size = new System.Drawing.Size(62, 13);
            this.lblOwner.TabIndex = 5;
            this.lblOwner.Text = "compilatore";
            // 
            // txtOwner
            // 
            this.txtOwner.AllowDrag = false;
            this.txtOwner.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "Owner", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtOwner.DataBindings")));
            this.txtOwner.Location = new System.Drawing.Point(87, 3);
            this.txtOwner.Name = "txtOwner";
            this.txtOwner.ReadOnly = true;
            this.txtOwner.Size = new System.Drawing.Size(176, 20);
            this.txtOwner.TabIndex = 1;
            this.txtOwner.TabStop = false;
            // 
            // bsAlert
            // 
            this.bsAlert.DataSource = typeof(ELVATEC.Data.Alert);
            // 
            // txtDate
            // 
            this.txtDate.AllowDrag = false;
            this.txtDate.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_date_insert", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtDate.DataBindings")));
            this.txtDate.Location = new System.Drawing.Point(303, 3);
            this.txtDate.Name = "txtDate";
            this.txtDate.ReadOnly = true;
            this.txtDate.Size = new System.Drawing.Size(176, 20);
            this.txtDate.TabIndex = 1;
            this.txtDate.TabStop = false;
            // 
            // txtProtocol
            // 
            this.txtProtocol.AllowDrag = false;
            this.txtProtocol.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_protocol_id", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtProtocol.DataBindings")));
            this.txtProtocol.Location = new System.Drawing.Point(551, 3);
            this.txtProtocol.Name = "txtProtocol";
            this.txtProtocol.ReadOnly = true;
            this.txtProtocol.Size = new System.Drawing.Size(148, 20);
            this.txtProtocol.TabIndex = 2;
            this.txtProtocol.TabStop = false;
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new System.Drawing.Point(494, 6);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(54, 13);
            this.lblProtocol.TabIndex = 9;
            this.lblProtocol.Text = "protocollo";
            this.lblProtocol.UseMnemonic = false;
            // 
            // lblAlertMediaOther
            // 
            this.lblAlertMediaOther.AutoSize = true;
            this.lblAlertMediaOther.Location = new System.Drawing.Point(225, 9);
            this.lblAlertMediaOther.Name = "lblAlertMediaOther";
            this.lblAlertMediaOther.Size = new System.Drawing.Size(49, 13);
            this.lblAlertMediaOther.TabIndex = 10;
            this.lblAlertMediaOther.Text = "dettaglio";
            this.lblAlertMediaOther.UseMnemonic = false;
            this.lblAlertMediaOther.Visible = false;
            // 
            // lblSenderProt
            // 
            this.lblSenderProt.AutoSize = true;
            this.lblSenderProt.Location = new System.Drawing.Point(474, 9);
            this.lblSenderProt.Name = "lblSenderProt";
            this.lblSenderProt.Size = new System.Drawing.Size(74, 13);
            this.lblSenderProt.TabIndex = 11;
            this.lblSenderProt.Text = "prot. mittente";
            this.lblSenderProt.Visible = false;
            // 
            // txtSenderProt
            // 
            this.txtSenderProt.AllowDrag = false;
            this.txtSenderProt.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_sender_protocol", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtSenderProt.DataBindings")));
            this.txtSenderProt.Location = new System.Drawing.Point(551, 6);
            this.txtSenderProt.Name = "txtSenderProt";
            this.txtSenderProt.Size = new System.Drawing.Size(148, 20);
            this.txtSenderProt.TabIndex = 2;
            this.txtSenderProt.Visible = false;
            this.txtSenderProt.TextChanged += new System.EventHandler(this.txtSenderProt_TextChanged);
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(10, 50);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(45, 13);
            this.lblSubject.TabIndex = 15;
            this.lblSubject.Text = "oggetto";
            // 
            // txtSubject
            // 
            this.txtSubject.AllowDrag = false;
            this.txtSubject.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_subject", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtSubject.DataBindings")));
            this.txtSubject.Location = new System.Drawing.Point(87, 47);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(612, 20);
            this.txtSubject.TabIndex = 3;
            this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
            // 
            // lblEventType
            // 
            this.lblEventType.AutoSize = true;
            this.lblEventType.Location = new System.Drawing.Point(12, 90);
            this.lblEventType.Name = "lblEventType";
            this.lblEventType.Size = new System.Drawing.Size(47, 26);
            this.lblEventType.TabIndex = 2;
            this.lblEventType.Text = "tipologia\r\nevento";
            // 
            // cboEventType
            // 
            this.cboEventType.AllowDrag = false;
            this.cboEventType.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.cboEventType.FormattingEnabled = true;
            this.cboEventType.Location = new System.Drawing.Point(87, 87);
            this.cboEventType.Name = "cboEventType";
            this.cboEventType.Size = new System.Drawing.Size(280, 21);
            this.cboEventType.TabIndex = 4;
            // 
            // cboEventSubtype
            // 
            this.cboEventSubtype.AllowDrag = false;
            this.cboEventSubtype.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.cboEventSubtype.FormattingEnabled = true;
            this.cboEventSubtype.Location = new System.Drawing.Point(416, 87);
            this.cboEventSubtype.Name = "cboEventSubtype";
            this.cboEventSubtype.Size = new System.Drawing.Size(283, 21);
            this.cboEventSubtype.TabIndex = 5;
            // 
            // lblEventLocation
            // 
            this.lblEventLocation.AutoSize = true;
            this.lblEventLocation.Location = new System.Drawing.Point(10, 154);
            this.lblEventLocation.Name = "lblEventLocation";
            this.lblEventLocation.Size = new System.Drawing.Size(71, 26);
            this.lblEventLocation.TabIndex = 15;
            this.lblEventLocation.Text = "localizzazione\r\nevento";
            // 
            // txtEventLocation
            // 
            this.txtEventLocation.AllowDrag = false;
            this.txtEventLocation.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_event_location", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtEventLocation.DataBindings")));
            this.txtEventLocation.Location = new System.Drawing.Point(87, 151);
            this.txtEventLocation.Multiline = true;
            this.txtEventLocation.Name = "txtEventLocation";
            this.txtEventLocation.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.txtEventLocation.Size = new System.Drawing.Size(612, 68);
            this.txtEventLocation.TabIndex = 7;
            this.txtEventLocation.TextChanged += new System.EventHandler(this.txtEventLocation_TextChanged);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new System.Drawing.Point(12, 242);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(60, 13);
            this.lblDescription.TabIndex = 15;
            this.lblDescription.Text = "descrizione";
            // 
            // txtDescription
            // 
            this.txtDescription.AllowDrag = false;
            this.txtDescription.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_description", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtDescription.DataBindings")));
            this.txtDescription.Location = new System.Drawing.Point(87, 239);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(612, 111);
            this.txtDescription.TabIndex = 8;
            this.txtDescription.TextChanged += new System.EventHandler(this.txtDescription_TextChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(13, 363);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Annulla";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(624, 363);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Salva";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtAlertMediaOther
            // 
            this.txtAlertMediaOther.AllowDrag = false;
            this.txtAlertMediaOther.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_alert_media_other", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtAlertMediaOther.DataBindings")));
            this.txtAlertMediaOther.Location = new System.Drawing.Point(277, 6);
            this.txtAlertMediaOther.Name = "txtAlertMediaOther";
            this.txtAlertMediaOther.Size = new System.Drawing.Size(172, 20);
            this.txtAlertMediaOther.TabIndex = 1;
            this.txtAlertMediaOther.Visible = false;
            this.txtAlertMediaOther.TextChanged += new System.EventHandler(this.txtAlertMediaOther_TextChanged);
            // 
            // txtAlertEventTypeOther
            // 
            this.txtAlertEventTypeOther.AllowDrag = false;
            this.txtAlertEventTypeOther.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsAlert, "tal_alertevent_subtype_other", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtAlertEventTypeOther.DataBindings")));
            this.txtAlertEventTypeOther.Location = new System.Drawing.Point(87, 111);
            this.txtAlertEventTypeOther.Name = "txtAlertEventTypeOther";
            this.txtAlertEventTypeOther.Size = new System.Drawing.Size(612, 20);
            this.txtAlertEventTypeOther.TabIndex = 6;
            this.txtAlertEventTypeOther.Visible = false;
            this.txtAlertEventTypeOther.TextChanged += new System.EventHandler(this.txtAlertEventTypeOther_TextChanged);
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
            // grpTasks
            // 
            this.grpTasks.Controls.Add(this.btnNewTask);
            this.grpTasks.Controls.Add(this.dgvTasks);
            this.grpTasks.Controls.Add(this.pnlNewTask);
            this.grpTasks.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Flat;
            this.grpTasks.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.grpTasks.Location = new System.Drawing.Point(0, 416);
            this.grpTasks.Name = "grpTasks";
            this.grpTasks.Size = new System.Drawing.Size(715, 376);
            this.grpTasks.TabIndex = 19;
            this.grpTasks.TabStop = false;
            this.grpTasks.Text = "   Azioni e Provvedimenti";
            // 
            // btnNewTask
            // 
            this.btnNewTask.Location = new System.Drawing.Point(624, 163);
            this.btnNewTask.Name = "btnNewTask";
            this.btnNewTask.Size = new System.Drawing.Size(75, 23);
            this.btnNewTask.TabIndex = 0;
            this.btnNewTask.Text = "Nuova";
            this.btnNewTask.Click += new System.EventHandler(this.btnNewTask_Click);
            // 
            // dgvTasks
            // 
            this.dgvTasks.AllowDrag = false;
            this.dgvTasks.AllowDragTargetsPropagation = false;
            this.dgvTasks.AllowUserToAddRows = false;
            this.dgvTasks.AllowUserToDeleteRows = false;
            this.dgvTasks.AllowUserToResizeRows = false;
            this.dgvTasks.AutoGenerateColumns = false;
            this.dgvTasks.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvTasks.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.dgvTasks.ColumnHeadersHeight = 25;
            this.dgvTasks.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTasks.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colFuncAssignee,
            this.colDescription,
            this.colStatus,
            this.colInChargeOf,
            this.colOpen,
            this.colTaskObj});
            this.dgvTasks.DataSource = this.bsTasks;
            this.dgvTasks.Location = new System.Drawing.Point(15, 30);
            this.dgvTasks.Name = "dgvTasks";
            this.dgvTasks.ReadOnly = true;
            this.dgvTasks.RowHeadersVisible = false;
            this.dgvTasks.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            this.dgvTasks.RowTemplate.Height = 25;
            this.dgvTasks.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.dgvTasks.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvTasks.Size = new System.Drawing.Size(684, 127);
            this.dgvTasks.TabIndex = 0;
            this.dgvTasks.TabStop = false;
            this.dgvTasks.VirtualMode = true;
            this.dgvTasks.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvTasks_CellContentClick);
            this.dgvTasks.CellContentDoubleClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvTasks_CellContentDoubleClick);
            // 
            // colFuncAssignee
            // 
            this.colFuncAssignee.DataPropertyName = "FuncAssignee";
            this.colFuncAssignee.DefaultCellStyle = dataGridViewCellStyle1;
            this.colFuncAssignee.HeaderText = "Assegnatario";
            this.colFuncAssignee.Name = "colFuncAssignee";
            this.colFuncAssignee.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.DataPropertyName = "ShortDescription";
            this.colDescription.DefaultCellStyle = dataGridViewCellStyle2;
            this.colDescription.HeaderText = "Azione";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.DefaultCellStyle = dataGridViewCellStyle3;
            this.colStatus.HeaderText = "Stato";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // colInChargeOf
            // 
            this.colInChargeOf.DataPropertyName = "InChargeOf";
            this.colInChargeOf.DefaultCellStyle = dataGridViewCellStyle4;
            this.colInChargeOf.HeaderText = "Incarico a...";
            this.colInChargeOf.Name = "colInChargeOf";
            this.colInChargeOf.ReadOnly = true;
            // 
            // colOpen
            // 
            this.colOpen.FlatStyle = Gizmox.WebGUI.Forms.FlatStyle.Standard;
            this.colOpen.HeaderText = " ";
            this.colOpen.Name = "colOpen";
            this.colOpen.ReadOnly = true;
            this.colOpen.Text = "Dettaglio";
            this.colOpen.UseColumnTextForButtonValue = true;
            this.colOpen.Width = 75;
            // 
            // colTaskObj
            // 
            this.colTaskObj.DataPropertyName = "RefObject";
            this.colTaskObj.DefaultCellStyle = dataGridViewCellStyle5;
            this.colTaskObj.HeaderText = "RefObject";
            this.colTaskObj.Name = "colTaskObj";
            this.colTaskObj.ReadOnly = true;
            this.colTaskObj.Visible = false;
            this.colTaskObj.Width = 5;
            // 
            // bsTasks
            // 
            this.bsTasks.DataSource = typeof(ELVATEC.BL.TaskItem);
            // 
            // pnlNewTask
            // 
            this.pnlNewTask.Controls.Add(this.btnNewTaskCancel);
            this.pnlNewTask.Controls.Add(this.btnSaveTask);
            this.pnlNewTask.Controls.Add(this.txtTaskDescription);
            this.pnlNewTask.Controls.Add(this.lblAssignee);
            this.pnlNewTask.Controls.Add(this.cboAssignee);
            this.pnlNewTask.Controls.Add(this.lblTaskDescription);
            this.pnlNewTask.Location = new System.Drawing.Point(0, 192);
            this.pnlNewTask.Name = "pnlNewTask";
            this.pnlNewTask.Size = new System.Drawing.Size(712, 168);
            this.pnlNewTask.TabIndex = 7;
            // 
            // btnNewTaskCancel
            // 
            this.btnNewTaskCancel.Location = new System.Drawing.Point(13, 132);
            this.btnNewTaskCancel.Name = "btnNewTaskCancel";
            this.btnNewTaskCancel.Size = new System.Drawing.Size(75, 23);
            this.btnNewTaskCancel.TabIndex = 4;
            this.btnNewTaskCancel.Text = "Annulla";
            this.btnNewTaskCancel.Click += new System.EventHandler(this.btnNewTaskCancel_Click);
            // 
            // btnSaveTask
            // 
            this.btnSaveTask.Location = new System.Drawing.Point(616, 132);
            this.btnSaveTask.Name = "btnSaveTask";
            this.btnSaveTask.Size = new System.Drawing.Size(75, 23);
            this.btnSaveTask.TabIndex = 2;
            this.btnSaveTask.Text = "Crea";
            this.btnSaveTask.Click += new System.EventHandler(this.btnSaveTask_Click);
            // 
            // txtTaskDescription
            // 
            this.txtTaskDescription.AllowDrag = false;
            this.txtTaskDescription.Location = new System.Drawing.Point(107, 42);
            this.txtTaskDescription.Multiline = true;
            this.txtTaskDescription.Name = "txtTaskDescription";
            this.txtTaskDescription.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.txtTaskDescription.Size = new System.Drawing.Size(584, 84);
            this.txtTaskDescription.TabIndex = 1;
            this.txtTaskDescription.TextChanged += new System.EventHandler(this.txtTaskDescription_TextChanged);
            // 
            // lblAssignee
            // 
            this.lblAssignee.AutoSize = true;
            this.lblAssignee.Location = new System.Drawing.Point(12, 13);
            this.lblAssignee.Name = "lblAssignee";
            this.lblAssignee.Size = new System.Drawing.Size(70, 13);
            this.lblAssignee.TabIndex = 2;
            this.lblAssignee.Text = "Assegnatario";
            // 
            // cboAssignee
            // 
            this.cboAssignee.AllowDrag = false;
            this.cboAssignee.ColorMember = "FuncColor";
            this.cboAssignee.DataSource = this.bsFunctions;
            this.cboAssignee.DisplayMember = "Description";
            this.cboAssignee.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
            this.cboAssignee.FormattingEnabled = true;
            this.cboAssignee.Location = new System.Drawing.Point(107, 10);
            this.cboAssignee.Name = "cboAssignee";
            this.cboAssignee.Size = new System.Drawing.Size(584, 21);
            this.cboAssignee.TabIndex = 0;
            this.cboAssignee.ValueMember = "ID";
            this.cboAssignee.SelectedIndexChanged += new System.EventHandler(this.cboAssignee_SelectedIndexChanged);
            // 
            // bsFunctions
            // 
            this.bsFunctions.DataSource = typeof(ELVATEC.Data.FunctionsItem);
            // 
            // lblTaskDescription
            // 
            this.lblTaskDescription.AutoSize = true;
            this.lblTaskDescription.Location = new System.Drawing.Point(12, 45);
            this.lblTaskDescription.Name = "lblTaskDescription";
            this.lblTaskDescription.Size = new System.Drawing.Size(39, 13);
            this.lblTaskDescription.TabIndex = 3;
            this.lblTaskDescription.Text = "Azione";
            // 
            // lblTakingCharge
            // 
            this.lblTakingCharge.AutoSize = true;
            this.lblTakingCharge.Location = new System.Drawing.Point(23, 8);
            this.lblTakingCharge.Name = "lblTakingCharge";
            this.lblTakingCharge.Size = new System.Drawing.Size(97, 13);
            this.lblTakingCharge.TabIndex = 20;
            this.lblTakingCharge.Text = "Questa segnalazione non è in carico a nessuno; prendere in consegna?";
            // 
            // lblEventDescription
            // 
            this.lblEventDescription.AutoSize = true;
            this.lblEventDescription.Location = new System.Drawing.Point(362, 14);
            this.lblEventDescription.Margin = new Gizmox.WebGUI.Forms.Padding(0, 14, 0, 0);
            this.lblEventDescription.Name = "lblEventDescription";
            this.lblEventDescription.Size = new System.Drawing.Size(11, 13);
            this.lblEventDescription.TabIndex = 3;
            this.lblEventDescription.Text = "-";
            // 
            // cboPCEvents
            // 
            this.cboPCEvents.AllowDrag = false;
            this.cboPCEvents.FormattingEnabled = true;
            this.cboPCEvents.Location = new System.Drawing.Point(0, 10);
            this.cboPCEvents.Margin = new Gizmox.WebGUI.Forms.Padding(0, 10, 0, 0);
            this.cboPCEvents.Name = "cboPCEvents";
            this.cboPCEvents.Size = new System.Drawing.Size(362, 21);
            this.cboPCEvents.TabIndex = 2;
            // 
            // lblEvent
            // 
            this.lblEvent.AutoSize = true;
            this.lblEvent.Location = new System.Drawing.Point(12, 14);
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Size = new System.Drawing.Size(41, 13);
            this.lblEvent.TabIndex = 22;
            this.lblEvent.Text = "evento";
            // 
            // btnAssign
            // 
            this.btnAssign.Location = new System.Drawing.Point(20, 39);
            this.btnAssign.Margin = new Gizmox.WebGUI.Forms.Padding(20, 8, 0, 0);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(75, 23);
            this.btnAssign.TabIndex = 3;
            this.btnAssign.Text = "Assegna";
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // btnClose2
            // 
            this.btnClose2.Location = new System.Drawing.Point(520, 363);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(75, 23);
            this.btnClose2.TabIndex = 10;
            this.btnClose2.Text = "Chiudi";
            this.btnClose2.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTakingCharge
            // 
            this.pnlTakingCharge.BackColor = System.Drawing.Color.Gold;
            this.pnlTakingCharge.BorderColor = new Gizmox.WebGUI.Forms.BorderColor(System.Drawing.Color.Goldenrod);
            this.pnlTakingCharge.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(0, 1, 0, 1);
            this.pnlTakingCharge.Controls.Add(this.btnTakingCharge);
            this.pnlTakingCharge.Controls.Add(this.lblTakingCharge);
            this.pnlTakingCharge.Dock = Gizmox.WebGUI.Forms.DockStyle.Bottom;
            this.pnlTakingCharge.Location = new System.Drawing.Point(0, 0);
            this.pnlTakingCharge.Name = "pnlTakingCharge";
            this.pnlTakingCharge.Size = new System.Drawing.Size(730, 31);
            this.pnlTakingCharge.TabIndex = 25;
            this.pnlTakingCharge.Visible = false;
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
            // pnlEvent
            // 
            this.pnlEvent.Controls.Add(this.flpEvent);
            this.pnlEvent.Controls.Add(this.lblEvent);
            this.pnlEvent.Location = new System.Drawing.Point(13, 62);
            this.pnlEvent.Name = "pnlEvent";
            this.pnlEvent.Size = new System.Drawing.Size(730, 49);
            this.pnlEvent.TabIndex = 26;
            // 
            // flpEvent
            // 
            this.flpEvent.Controls.Add(this.cboPCEvents);
            this.flpEvent.Controls.Add(this.lblEventDescription);
            this.flpEvent.Controls.Add(this.txtPCEvent);
            this.flpEvent.Controls.Add(this.btnAssign);
            this.flpEvent.Controls.Add(this.btnModify);
            this.flpEvent.Controls.Add(this.btnClose1);
            this.flpEvent.Location = new System.Drawing.Point(87, 0);
            this.flpEvent.Name = "flpEvent";
            this.flpEvent.Size = new System.Drawing.Size(643, 40);
            this.flpEvent.TabIndex = 27;
            // 
            // txtPCEvent
            // 
            this.txtPCEvent.AllowDrag = false;
            this.txtPCEvent.Location = new System.Drawing.Point(373, 10);
            this.txtPCEvent.Margin = new Gizmox.WebGUI.Forms.Padding(0, 10, 0, 0);
            this.txtPCEvent.Name = "txtPCEvent";
            this.txtPCEvent.Size = new System.Drawing.Size(362, 20);
            this.txtPCEvent.TabIndex = 0;
            this.txtPCEvent.Visible = false;
            this.txtPCEvent.TextChanged += new System.EventHandler(this.txtPCEvent_TextChanged);
            // 
            // btnModify
            // 
            this.btnModify.Location = new System.Drawing.Point(115, 39);
            this.btnModify.Margin = new Gizmox.WebGUI.Forms.Padding(20, 8, 0, 0);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(75, 23);
            this.btnModify.TabIndex = 0;
            this.btnModify.Tag = "MOD";
            this.btnModify.Text = "Modifica";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnClose1
            // 
            this.btnClose1.Location = new System.Drawing.Point(373, 0);
            this.btnClose1.Margin = new Gizmox.WebGUI.Forms.Padding(20, 8, 0, 0);
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.Size = new System.Drawing.Size(75, 23);
            this.btnClose1.TabIndex = 10;
            this.btnClose1.Text = "Chiudi";
            this.btnClose1.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoScroll = true;
            this.pnlMain.Controls.Add(this.pnlEvent);
            this.pnlMain.Controls.Add(this.pnlAlertData);
            this.pnlMain.Controls.Add(this.pnlOwnerDateProtocol);
            this.pnlMain.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(750, 920);
            this.pnlMain.TabIndex = 27;
            this.pnlMain.EnabledChanged += new System.EventHandler(this.pnlMain_EnabledChanged);
            // 
            // pnlAlertData
            // 
            this.pnlAlertData.Controls.Add(this.btnDiary);
            this.pnlAlertData.Controls.Add(this.txtDescription);
            this.pnlAlertData.Controls.Add(this.grpTasks);
            this.pnlAlertData.Controls.Add(this.cboAlertMedia);
            this.pnlAlertData.Controls.Add(this.btnClose2);
            this.pnlAlertData.Controls.Add(this.lblAlertMedium);
            this.pnlAlertData.Controls.Add(this.lblAlertMediaOther);
            this.pnlAlertData.Controls.Add(this.btnSave);
            this.pnlAlertData.Controls.Add(this.lblSenderProt);
            this.pnlAlertData.Controls.Add(this.lblDescription);
            this.pnlAlertData.Controls.Add(this.lblSubject);
            this.pnlAlertData.Controls.Add(this.txtAlertEventTypeOther);
            this.pnlAlertData.Controls.Add(this.txtSenderProt);
            this.pnlAlertData.Controls.Add(this.txtAlertMediaOther);
            this.pnlAlertData.Controls.Add(this.cboEventType);
            this.pnlAlertData.Controls.Add(this.btnCancel);
            this.pnlAlertData.Controls.Add(this.txtSubject);
            this.pnlAlertData.Controls.Add(this.cboEventSubtype);
            this.pnlAlertData.Controls.Add(this.lblEventType);
            this.pnlAlertData.Controls.Add(this.txtEventLocation);
            this.pnlAlertData.Controls.Add(this.lblEventLocation);
            this.pnlAlertData.Location = new System.Drawing.Point(13, 111);
            this.pnlAlertData.Name = "pnlAlertData";
            this.pnlAlertData.Size = new System.Drawing.Size(730, 800);
            this.pnlAlertData.TabIndex = 27;
            // 
            // btnDiary
            // 
            this.btnDiary.Location = new System.Drawing.Point(416, 363);
            this.btnDiary.Name = "btnDiary";
            this.btnDiary.Size = new System.Drawing.Size(75, 23);
            this.btnDiary.TabIndex = 20;
            this.btnDiary.Text = "Diario";
            this.btnDiary.Click += new System.EventHandler(this.btnDiary_Click);
            // 
            // pnlOwnerDateProtocol
            // 
            this.pnlOwnerDateProtocol.Controls.Add(this.txtProtocol);
            this.pnlOwnerDateProtocol.Controls.Add(this.txtOwner);
            this.pnlOwnerDateProtocol.Controls.Add(this.lblDate);
            this.pnlOwnerDateProtocol.Controls.Add(this.txtDate);
            this.pnlOwnerDateProtocol.Controls.Add(this.lblOwner);
            this.pnlOwnerDateProtocol.Controls.Add(this.lblProtocol);
            this.pnlOwnerDateProtocol.Location = new System.Drawing.Point(13, 31);
            this.pnlOwnerDateProtocol.Name = "pnlOwnerDateProtocol";
            this.pnlOwnerDateProtocol.Size = new System.Drawing.Size(730, 31);
            this.pnlOwnerDateProtocol.TabIndex = 28;
            this.pnlOwnerDateProtocol.Visible = false;
            // 
            // pnlClose
            // 
            this.pnlClose.BackColor = System.Drawing.Color.White;
            this.pnlClose.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.pnlClose.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(2);
            this.pnlClose.Controls.Add(this.lblNoteTitle);
            this.pnlClose.Controls.Add(this.btnClosureConfirm);
            this.pnlClose.Controls.Add(this.btnClosureCancel);
            this.pnlClose.Controls.Add(this.txtClosureNote);
            this.pnlClose.Location = new System.Drawing.Point(3, 477);
            this.pnlClose.Name = "pnlClose";
            this.pnlClose.Size = new System.Drawing.Size(732, 236);
            this.pnlClose.TabIndex = 27;
            this.pnlClose.Visible = false;
            // 
            // lblNoteTitle
            // 
            this.lblNoteTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblNoteTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblNoteTitle.Location = new System.Drawing.Point(21, 11);
            this.lblNoteTitle.Name = "lblNoteTitle";
            this.lblNoteTitle.Size = new System.Drawing.Size(679, 23);
            this.lblNoteTitle.TabIndex = 3;
            this.lblNoteTitle.Text = "Nota di chiusura";
            this.lblNoteTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClosureConfirm
            // 
            this.btnClosureConfirm.Location = new System.Drawing.Point(625, 196);
            this.btnClosureConfirm.Name = "btnClosureConfirm";
            this.btnClosureConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnClosureConfirm.TabIndex = 2;
            this.btnClosureConfirm.Text = "Chiudi";
            this.btnClosureConfirm.Click += new System.EventHandler(this.btnClosureConfirm_Click);
            // 
            // btnClosureCancel
            // 
            this.btnClosureCancel.Location = new System.Drawing.Point(22, 196);
            this.btnClosureCancel.Name = "btnClosureCancel";
            this.btnClosureCancel.Size = new System.Drawing.Size(75, 23);
            this.btnClosureCancel.TabIndex = 1;
            this.btnClosureCancel.Text = "Annulla";
            this.btnClosureCancel.Click += new System.EventHandler(this.btnClosureCancel_Click);
            // 
            // txtClosureNote
            // 
            this.txtClosureNote.AllowDrag = false;
            this.txtClosureNote.Location = new System.Drawing.Point(22, 37);
            this.txtClosureNote.Multiline = true;
            this.txtClosureNote.Name = "txtClosureNote";
            this.txtClosureNote.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.txtClosureNote.Size = new System.Drawing.Size(678, 143);
            this.txtClosureNote.TabIndex = 0;
            // 
            // AlertManager
            // 
            this.AutoScroll = true;
            this.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(0, 1, 0, 0);
            this.Controls.Add(this.pnlTakingCharge);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlClose);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.Location = new System.Drawing.Point(0, -535);
            this.Size = new System.Drawing.Size(760, 920);
            this.Text = "Segnalazioni/Comunicazioni > Nuova";
            ((System.ComponentModel.ISupportInitialize)(this.bsAlert)).EndInit();
            this.grpTasks.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsTasks)).EndInit();
            this.pnlNewTask.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsFunctions)).EndInit();
            this.pnlTakingCharge.ResumeLayout(false);
            this.pnlEvent.ResumeLayout(false);
            this.flpEvent.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlAlertData.ResumeLayout(false);
            this.pnlOwnerDateProtocol.ResumeLayout(false);
            this.pnlClose.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
