namespace ELVATEC.Modules
{
    partial class ConfigurationUsersManagement 
    {
        #region Component Designer generated code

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
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationUsersManagement));
            this.dgvUsers = new Gizmox.WebGUI.Forms.DataGridView();
            this.colId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colUserName = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colStatus = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colLoggedIn = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colEmail = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colMobileNumber = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colIsSysAdmin = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colIsUserManager = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colIsFunctionManager = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colRefObject = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.bsUsersList = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.btnView = new Gizmox.WebGUI.Forms.Button();
            this.btnNew = new Gizmox.WebGUI.Forms.Button();
            this.pnlUserData = new Gizmox.WebGUI.Forms.Panel();
            this.lblAbsenceReason = new Gizmox.WebGUI.Forms.Label();
            this.txtAbsenceReason = new Gizmox.WebGUI.Forms.TextBox();
            this.bsUser = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.txtPasswordConfirm = new Gizmox.WebGUI.Forms.TextBox();
            this.lblPasswordConfirm = new Gizmox.WebGUI.Forms.Label();
            this.lblIsPresent = new Gizmox.WebGUI.Forms.Label();
            this.chkIsPresent = new Gizmox.WebGUI.Forms.CheckBox();
            this.lblPassword = new Gizmox.WebGUI.Forms.Label();
            this.txtPassword = new Gizmox.WebGUI.Forms.TextBox();
            this.txtLogin = new Gizmox.WebGUI.Forms.TextBox();
            this.lblLogin = new Gizmox.WebGUI.Forms.Label();
            this.txtMobileNumber = new Gizmox.WebGUI.Forms.TextBox();
            this.lblMobileNumber = new Gizmox.WebGUI.Forms.Label();
            this.lblEmail = new Gizmox.WebGUI.Forms.Label();
            this.txtEmail = new Gizmox.WebGUI.Forms.TextBox();
            this.txtLastName = new Gizmox.WebGUI.Forms.TextBox();
            this.lblLastName = new Gizmox.WebGUI.Forms.Label();
            this.btnSave = new Gizmox.WebGUI.Forms.Button();
            this.lblFirstName = new Gizmox.WebGUI.Forms.Label();
            this.txtFirstName = new Gizmox.WebGUI.Forms.TextBox();
            this.pnlIsSysAdmin = new Gizmox.WebGUI.Forms.Panel();
            this.lblIsSysAdmin = new Gizmox.WebGUI.Forms.Label();
            this.chkIsSysAdmin = new Gizmox.WebGUI.Forms.CheckBox();
            this.pnlIsUserManager = new Gizmox.WebGUI.Forms.Panel();
            this.lblIsFunctionManager = new Gizmox.WebGUI.Forms.Label();
            this.chkIsUserManager = new Gizmox.WebGUI.Forms.CheckBox();
            this.pnlIsFunctionManager = new Gizmox.WebGUI.Forms.Panel();
            this.lblIsUserManager = new Gizmox.WebGUI.Forms.Label();
            this.chkIsFunctionManager = new Gizmox.WebGUI.Forms.CheckBox();
            this.btnDelete = new Gizmox.WebGUI.Forms.Button();
            this.pnlUsersSearch = new Gizmox.WebGUI.Forms.Panel();
            this.EP = new ELVATEC.Controls.ErrorProvider();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsersList)).BeginInit();
            this.pnlUserData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).BeginInit();
            this.pnlIsSysAdmin.SuspendLayout();
            this.pnlIsUserManager.SuspendLayout();
            this.pnlIsFunctionManager.SuspendLayout();
            this.pnlUsersSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvUsers
            // 
            this.dgvUsers.AllowDrag = false;
            this.dgvUsers.AllowUserToAddRows = false;
            this.dgvUsers.AllowUserToDeleteRows = false;
            this.dgvUsers.AllowUserToResizeRows = false;
            this.dgvUsers.AutoGenerateColumns = false;
            this.dgvUsers.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvUsers.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            dataGridViewCellStyle1.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle1.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvUsers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvUsers.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUsers.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colId,
            this.colUserName,
            this.colStatus,
            this.colLoggedIn,
            this.colEmail,
            this.colMobileNumber,
            this.colIsSysAdmin,
            this.colIsUserManager,
            this.colIsFunctionManager,
            this.colRefObject});
            this.dgvUsers.DataSource = this.bsUsersList;
            dataGridViewCellStyle2.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dgvUsers.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvUsers.Location = new System.Drawing.Point(0, 0);
            this.dgvUsers.MultiSelect = false;
            this.dgvUsers.Name = "dgvUsers";
            this.dgvUsers.ReadOnly = true;
            this.dgvUsers.RowHeadersVisible = false;
            this.dgvUsers.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            this.dgvUsers.RowTemplate.Height = 25;
            this.dgvUsers.RowTemplate.ReadOnly = true;
            this.dgvUsers.RowTemplate.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dgvUsers.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.dgvUsers.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvUsers.Size = new System.Drawing.Size(819, 200);
            this.dgvUsers.TabIndex = 0;
            this.dgvUsers.VirtualMode = true;
            this.dgvUsers.CellContentClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvUsers_CellContentClick);
            this.dgvUsers.CellContentDoubleClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvUsers_CellContentDoubleClick);
            this.dgvUsers.ColumnHeaderMouseClick += new Gizmox.WebGUI.Forms.DataGridViewCellMouseEventHandler(this.dgvUsers_ColumnHeaderMouseClick);
            this.dgvUsers.DataBindingComplete += new Gizmox.WebGUI.Forms.DataGridViewBindingCompleteEventHandler(this.dgvUsers_DataBindingComplete);
            this.dgvUsers.SelectionChanged += new System.EventHandler(this.dgvUsers_SelectionChanged);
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
            // colUserName
            // 
            this.colUserName.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colUserName.DataPropertyName = "Username";
            this.colUserName.DefaultCellStyle = dataGridViewCellStyle4;
            this.colUserName.HeaderText = "Nome";
            this.colUserName.Name = "colUserName";
            this.colUserName.ReadOnly = true;
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.DefaultCellStyle = dataGridViewCellStyle5;
            this.colStatus.HeaderText = "Stato";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            // 
            // colLoggedIn
            // 
            this.colLoggedIn.DataPropertyName = "IsLoggedIn";
            this.colLoggedIn.DefaultCellStyle = dataGridViewCellStyle6;
            this.colLoggedIn.HeaderText = "Loggato";
            this.colLoggedIn.Name = "colLoggedIn";
            this.colLoggedIn.ReadOnly = true;
            this.colLoggedIn.Width = 60;
            // 
            // colEmail
            // 
            this.colEmail.DataPropertyName = "Email";
            this.colEmail.DefaultCellStyle = dataGridViewCellStyle7;
            this.colEmail.HeaderText = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.ReadOnly = true;
            this.colEmail.Width = 150;
            // 
            // colMobileNumber
            // 
            this.colMobileNumber.DataPropertyName = "MobileNumber";
            this.colMobileNumber.DefaultCellStyle = dataGridViewCellStyle12;
            this.colMobileNumber.HeaderText = "Telefono";
            this.colMobileNumber.Name = "colMobileNumber";
            this.colMobileNumber.ReadOnly = true;
            // 
            // colIsSysAdmin
            // 
            this.colIsSysAdmin.DataPropertyName = "isSysAdminStr";
            dataGridViewCellStyle13.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle13.NullValue = false;
            this.colIsSysAdmin.DefaultCellStyle = dataGridViewCellStyle13;
            this.colIsSysAdmin.HeaderText = "Amm. di sistema";
            this.colIsSysAdmin.Name = "colIsSysAdmin";
            this.colIsSysAdmin.ReadOnly = true;
            this.colIsSysAdmin.Width = 70;
            // 
            // colIsUserManager
            // 
            this.colIsUserManager.DataPropertyName = "isUserManagerStr";
            dataGridViewCellStyle14.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.NullValue = false;
            this.colIsUserManager.DefaultCellStyle = dataGridViewCellStyle14;
            this.colIsUserManager.HeaderText = "Amm. degli utenti";
            this.colIsUserManager.Name = "colIsUserManager";
            this.colIsUserManager.ReadOnly = true;
            this.colIsUserManager.Width = 70;
            // 
            // colIsFunctionManager
            // 
            this.colIsFunctionManager.DataPropertyName = "isFunctionManagerStr";
            dataGridViewCellStyle15.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.NullValue = false;
            this.colIsFunctionManager.DefaultCellStyle = dataGridViewCellStyle15;
            this.colIsFunctionManager.HeaderText = "Amm. delle funzioni";
            this.colIsFunctionManager.Name = "colIsFunctionManager";
            this.colIsFunctionManager.ReadOnly = true;
            this.colIsFunctionManager.Width = 70;
            // 
            // colRefObject
            // 
            this.colRefObject.DataPropertyName = "RefObject";
            this.colRefObject.DefaultCellStyle = dataGridViewCellStyle16;
            this.colRefObject.HeaderText = "RefObject";
            this.colRefObject.Name = "colRefObject";
            this.colRefObject.ReadOnly = true;
            this.colRefObject.Visible = false;
            this.colRefObject.Width = 5;
            // 
            // bsUsersList
            // 
            this.bsUsersList.DataSource = typeof(ELVATEC.BL.UsersItem);
            // 
            // btnView
            // 
            this.btnView.Location = new System.Drawing.Point(744, 212);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(75, 23);
            this.btnView.TabIndex = 1;
            this.btnView.Text = "Vedi";
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(560, 212);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "Nuovo";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // pnlUserData
            // 
            this.pnlUserData.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.pnlUserData.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(0, 1, 0, 0);
            this.pnlUserData.Controls.Add(this.lblAbsenceReason);
            this.pnlUserData.Controls.Add(this.txtAbsenceReason);
            this.pnlUserData.Controls.Add(this.txtPasswordConfirm);
            this.pnlUserData.Controls.Add(this.lblPasswordConfirm);
            this.pnlUserData.Controls.Add(this.lblIsPresent);
            this.pnlUserData.Controls.Add(this.chkIsPresent);
            this.pnlUserData.Controls.Add(this.lblPassword);
            this.pnlUserData.Controls.Add(this.txtPassword);
            this.pnlUserData.Controls.Add(this.txtLogin);
            this.pnlUserData.Controls.Add(this.lblLogin);
            this.pnlUserData.Controls.Add(this.txtMobileNumber);
            this.pnlUserData.Controls.Add(this.lblMobileNumber);
            this.pnlUserData.Controls.Add(this.lblEmail);
            this.pnlUserData.Controls.Add(this.txtEmail);
            this.pnlUserData.Controls.Add(this.txtLastName);
            this.pnlUserData.Controls.Add(this.lblLastName);
            this.pnlUserData.Controls.Add(this.btnSave);
            this.pnlUserData.Controls.Add(this.lblFirstName);
            this.pnlUserData.Controls.Add(this.txtFirstName);
            this.pnlUserData.Controls.Add(this.pnlIsSysAdmin);
            this.pnlUserData.Controls.Add(this.pnlIsUserManager);
            this.pnlUserData.Controls.Add(this.pnlIsFunctionManager);
            this.pnlUserData.Location = new System.Drawing.Point(30, 274);
            this.pnlUserData.Name = "pnlUserData";
            this.pnlUserData.Size = new System.Drawing.Size(819, 299);
            this.pnlUserData.TabIndex = 3;
            this.pnlUserData.Visible = false;
            // 
            // lblAbsenceReason
            // 
            this.lblAbsenceReason.AutoSize = true;
            this.lblAbsenceReason.Location = new System.Drawing.Point(36, 197);
            this.lblAbsenceReason.Name = "lblAbsenceReason";
            this.lblAbsenceReason.Size = new System.Drawing.Size(35, 13);
            this.lblAbsenceReason.TabIndex = 14;
            this.lblAbsenceReason.Text = "Motivo assenza";
            // 
            // txtAbsenceReason
            // 
            this.txtAbsenceReason.AllowDrag = false;
            this.txtAbsenceReason.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsUser, "usr_absence_reason", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtAbsenceReason.DataBindings")));
            this.txtAbsenceReason.Location = new System.Drawing.Point(36, 213);
            this.txtAbsenceReason.Multiline = true;
            this.txtAbsenceReason.Name = "txtAbsenceReason";
            this.txtAbsenceReason.ScrollBars = Gizmox.WebGUI.Forms.ScrollBars.Vertical;
            this.txtAbsenceReason.Size = new System.Drawing.Size(488, 81);
            this.txtAbsenceReason.TabIndex = 13;
            this.txtAbsenceReason.TextChanged += new System.EventHandler(this.txtAbsenceReason_TextChanged);
            // 
            // bsUser
            // 
            this.bsUser.DataSource = typeof(ELVATEC.Data.User);
            // 
            // txtPasswordConfirm
            // 
            this.txtPasswordConfirm.AllowDrag = false;
            this.txtPasswordConfirm.Location = new System.Drawing.Point(353, 117);
            this.txtPasswordConfirm.Name = "txtPasswordConfirm";
            this.txtPasswordConfirm.PasswordChar = '*';
            this.txtPasswordConfirm.Size = new System.Drawing.Size(147, 20);
            this.txtPasswordConfirm.TabIndex = 0;
            // 
            // lblPasswordConfirm
            // 
            this.lblPasswordConfirm.AutoSize = true;
            this.lblPasswordConfirm.Location = new System.Drawing.Point(292, 120);
            this.lblPasswordConfirm.Name = "lblPasswordConfirm";
            this.lblPasswordConfirm.Size = new System.Drawing.Size(35, 13);
            this.lblPasswordConfirm.TabIndex = 1;
            this.lblPasswordConfirm.Text = "Conferma\r\npassword";
            // 
            // lblIsPresent
            // 
            this.lblIsPresent.AutoSize = true;
            this.lblIsPresent.Location = new System.Drawing.Point(292, 159);
            this.lblIsPresent.Name = "lblIsPresent";
            this.lblIsPresent.Size = new System.Drawing.Size(35, 13);
            this.lblIsPresent.TabIndex = 7;
            this.lblIsPresent.Text = "Presente";
            // 
            // chkIsPresent
            // 
            this.chkIsPresent.AutoSize = true;
            this.chkIsPresent.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Checked", this.bsUser, "usr_is_present", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("chkIsPresent.DataBindings")));
            this.chkIsPresent.Location = new System.Drawing.Point(353, 159);
            this.chkIsPresent.Name = "chkIsPresent";
            this.chkIsPresent.Size = new System.Drawing.Size(15, 14);
            this.chkIsPresent.TabIndex = 3;
            this.chkIsPresent.CheckedChanged += new System.EventHandler(this.chkIsPresent_CheckedChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(292, 80);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(35, 13);
            this.lblPassword.TabIndex = 1;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.AllowDrag = false;
            this.txtPassword.Location = new System.Drawing.Point(353, 77);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(147, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // txtLogin
            // 
            this.txtLogin.AllowDrag = false;
            this.txtLogin.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsUser, "usr_login", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtLogin.DataBindings")));
            this.txtLogin.Location = new System.Drawing.Point(353, 38);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(147, 20);
            this.txtLogin.TabIndex = 0;
            this.txtLogin.TextChanged += new System.EventHandler(this.txtLogin_TextChanged);
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(292, 41);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(35, 13);
            this.lblLogin.TabIndex = 1;
            this.lblLogin.Text = "Login";
            // 
            // txtMobileNumber
            // 
            this.txtMobileNumber.AllowDrag = false;
            this.txtMobileNumber.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsUser, "usr_mobile_number", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtMobileNumber.DataBindings")));
            this.txtMobileNumber.Location = new System.Drawing.Point(91, 155);
            this.txtMobileNumber.Name = "txtMobileNumber";
            this.txtMobileNumber.Size = new System.Drawing.Size(147, 20);
            this.txtMobileNumber.TabIndex = 0;
            this.txtMobileNumber.TextChanged += new System.EventHandler(this.txtMobileNumber_TextChanged);
            // 
            // lblMobileNumber
            // 
            this.lblMobileNumber.AutoSize = true;
            this.lblMobileNumber.Location = new System.Drawing.Point(36, 158);
            this.lblMobileNumber.Name = "lblMobileNumber";
            this.lblMobileNumber.Size = new System.Drawing.Size(35, 13);
            this.lblMobileNumber.TabIndex = 1;
            this.lblMobileNumber.Text = "Cellulare";
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(36, 119);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 1;
            this.lblEmail.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.AllowDrag = false;
            this.txtEmail.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsUser, "usr_email", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtEmail.DataBindings")));
            this.txtEmail.Location = new System.Drawing.Point(91, 116);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(147, 20);
            this.txtEmail.TabIndex = 0;
            this.txtEmail.TextChanged += new System.EventHandler(this.txtEmail_TextChanged);
            // 
            // txtLastName
            // 
            this.txtLastName.AllowDrag = false;
            this.txtLastName.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsUser, "usr_lastname", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtLastName.DataBindings")));
            this.txtLastName.Location = new System.Drawing.Point(91, 77);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(147, 20);
            this.txtLastName.TabIndex = 0;
            this.txtLastName.TextChanged += new System.EventHandler(this.txtLastName_TextChanged);
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(36, 80);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(35, 13);
            this.lblLastName.TabIndex = 1;
            this.lblLastName.Text = "Cognome";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(649, 187);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Salva";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(36, 41);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(35, 13);
            this.lblFirstName.TabIndex = 1;
            this.lblFirstName.Text = "Nome";
            // 
            // txtFirstName
            // 
            this.txtFirstName.AllowDrag = false;
            this.txtFirstName.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsUser, "usr_firstname", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("txtFirstName.DataBindings")));
            this.txtFirstName.Location = new System.Drawing.Point(91, 38);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(147, 20);
            this.txtFirstName.TabIndex = 0;
            this.txtFirstName.TextChanged += new System.EventHandler(this.txtFirstName_TextChanged);
            // 
            // pnlIsSysAdmin
            // 
            this.pnlIsSysAdmin.Controls.Add(this.lblIsSysAdmin);
            this.pnlIsSysAdmin.Controls.Add(this.chkIsSysAdmin);
            this.pnlIsSysAdmin.Location = new System.Drawing.Point(559, 33);
            this.pnlIsSysAdmin.Name = "pnlIsSysAdmin";
            this.pnlIsSysAdmin.Size = new System.Drawing.Size(200, 30);
            this.pnlIsSysAdmin.TabIndex = 12;
            // 
            // lblIsSysAdmin
            // 
            this.lblIsSysAdmin.AutoSize = true;
            this.lblIsSysAdmin.Location = new System.Drawing.Point(0, 8);
            this.lblIsSysAdmin.Name = "lblIsSysAdmin";
            this.lblIsSysAdmin.Size = new System.Drawing.Size(129, 13);
            this.lblIsSysAdmin.TabIndex = 8;
            this.lblIsSysAdmin.Text = "Amministratore di sistema";
            // 
            // chkIsSysAdmin
            // 
            this.chkIsSysAdmin.AutoSize = true;
            this.chkIsSysAdmin.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Checked", this.bsUser, "usr_is_sys_admin", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("chkIsSysAdmin.DataBindings")));
            this.chkIsSysAdmin.Location = new System.Drawing.Point(150, 8);
            this.chkIsSysAdmin.Name = "chkIsSysAdmin";
            this.chkIsSysAdmin.Size = new System.Drawing.Size(15, 14);
            this.chkIsSysAdmin.TabIndex = 4;
            this.chkIsSysAdmin.CheckedChanged += new System.EventHandler(this.chkIsSysAdmin_CheckedChanged);
            // 
            // pnlIsUserManager
            // 
            this.pnlIsUserManager.Controls.Add(this.lblIsFunctionManager);
            this.pnlIsUserManager.Controls.Add(this.chkIsUserManager);
            this.pnlIsUserManager.Location = new System.Drawing.Point(559, 71);
            this.pnlIsUserManager.Name = "pnlIsUserManager";
            this.pnlIsUserManager.Size = new System.Drawing.Size(200, 30);
            this.pnlIsUserManager.TabIndex = 12;
            // 
            // lblIsFunctionManager
            // 
            this.lblIsFunctionManager.AutoSize = true;
            this.lblIsFunctionManager.Location = new System.Drawing.Point(0, 9);
            this.lblIsFunctionManager.Name = "lblIsFunctionManager";
            this.lblIsFunctionManager.Size = new System.Drawing.Size(135, 13);
            this.lblIsFunctionManager.TabIndex = 9;
            this.lblIsFunctionManager.Text = "Amministratore degli utenti";
            // 
            // chkIsUserManager
            // 
            this.chkIsUserManager.AutoSize = true;
            this.chkIsUserManager.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Checked", this.bsUser, "usr_is_user_manager", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("chkIsUserManager.DataBindings")));
            this.chkIsUserManager.Location = new System.Drawing.Point(150, 9);
            this.chkIsUserManager.Name = "chkIsUserManager";
            this.chkIsUserManager.Size = new System.Drawing.Size(15, 14);
            this.chkIsUserManager.TabIndex = 5;
            this.chkIsUserManager.CheckedChanged += new System.EventHandler(this.chkIsUserManager_CheckedChanged);
            // 
            // pnlIsFunctionManager
            // 
            this.pnlIsFunctionManager.Controls.Add(this.lblIsUserManager);
            this.pnlIsFunctionManager.Controls.Add(this.chkIsFunctionManager);
            this.pnlIsFunctionManager.Location = new System.Drawing.Point(559, 112);
            this.pnlIsFunctionManager.Name = "pnlIsFunctionManager";
            this.pnlIsFunctionManager.Size = new System.Drawing.Size(200, 30);
            this.pnlIsFunctionManager.TabIndex = 12;
            // 
            // lblIsUserManager
            // 
            this.lblIsUserManager.AutoSize = true;
            this.lblIsUserManager.Location = new System.Drawing.Point(0, 8);
            this.lblIsUserManager.Name = "lblIsUserManager";
            this.lblIsUserManager.Size = new System.Drawing.Size(144, 13);
            this.lblIsUserManager.TabIndex = 10;
            this.lblIsUserManager.Text = "Amministratore delle funzioni";
            // 
            // chkIsFunctionManager
            // 
            this.chkIsFunctionManager.AutoSize = true;
            this.chkIsFunctionManager.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Checked", this.bsUser, "usr_is_function_manager", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.Never, resources.GetObject("chkIsFunctionManager.DataBindings")));
            this.chkIsFunctionManager.Location = new System.Drawing.Point(150, 8);
            this.chkIsFunctionManager.Name = "chkIsFunctionManager";
            this.chkIsFunctionManager.Size = new System.Drawing.Size(15, 14);
            this.chkIsFunctionManager.TabIndex = 6;
            this.chkIsFunctionManager.CheckedChanged += new System.EventHandler(this.chkIsFunctionManager_CheckedChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(652, 212);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 4;
            this.btnDelete.Text = "Elimina";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // pnlUsersSearch
            // 
            this.pnlUsersSearch.Controls.Add(this.btnView);
            this.pnlUsersSearch.Controls.Add(this.btnDelete);
            this.pnlUsersSearch.Controls.Add(this.dgvUsers);
            this.pnlUsersSearch.Controls.Add(this.btnNew);
            this.pnlUsersSearch.Location = new System.Drawing.Point(30, 30);
            this.pnlUsersSearch.Name = "pnlUsersSearch";
            this.pnlUsersSearch.Size = new System.Drawing.Size(819, 244);
            this.pnlUsersSearch.TabIndex = 5;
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
            // ConfigurationUsersManagement
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.pnlUserData);
            this.Controls.Add(this.pnlUsersSearch);
            this.Size = new System.Drawing.Size(895, 638);
            this.Text = "Gestione utenti";
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsUsersList)).EndInit();
            this.pnlUserData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).EndInit();
            this.pnlIsSysAdmin.ResumeLayout(false);
            this.pnlIsUserManager.ResumeLayout(false);
            this.pnlIsFunctionManager.ResumeLayout(false);
            this.pnlUsersSearch.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
