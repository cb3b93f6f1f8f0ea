/*
 * Lets a user set which system functions each user may perform, and switch each user between
 * present and absent, in a grid with one checkbox column per function. InitData builds the columns
 * from the function repository and adds one empty row per record returned by UsersFunctions.Get.
 * RefreshData then fills those rows by position from comma-separated records, so it has to run
 * after InitData. A column header click changes the shared sort column and direction and refills
 * the rows. The Salva button runs ValidateAll and then SaveData, which stores the checked
 * functions per user and writes a diary entry, while a presence click is saved at once.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

using ELVATEC.Base.Enums;
using ELVATEC.BL;
using ELVATEC.Data;
using ELVATEC.BL.Helpers;
using ELVATEC.Controls;


using telnorix.Base;
using Unity;
using ELVATEC.Base.Helpers;




namespace ELVATEC.Modules {
    /// <summary>
    /// Modulo di configurazione delle funzioni per utenti
    /// </summary>
    public class ConfigurationUsersFunctions : BaseModule {
        private System.ComponentModel.IContainer components;

        private DataGridView dgvUsersFunction;

        Button btnSave;

        /// <summary>
        /// Receives the accumulated error text from ValidateAll, attached to the grid.
        /// </summary>
        private ELVATEC.Controls.ErrorProvider EP;

        /// <summary>
        /// cultura corrente dell'interfaccia utente, impostata sul contesto del modulo
        /// </summary>
        protected CultureInfo _cultureInfo = null;

        /// <summary>
        /// Container flow layout panel per la legenda delle funzioni
        /// </summary>
        private Gizmox.WebGUI.Forms.FlowLayoutPanel flpLegend;

        /// <summary>
        /// elenco delle funzione per generare le colonne del DataGridView
        /// </summary>
        List<int> functionsList = new List<int>();


        /// <summary>
        /// Resolved and session-checked in InitData; SaveData reads its CurrentUser for the save
        /// call and the diary text, so InitData must have run before any save.
        /// </summary>
        private ILogonHandler _loggedUser = null;

        /// <summary>
        /// direzione del riordinamento delle colonne
        /// </summary>
        private ListSortDirection _sortDirection = ListSortDirection.Descending;

        /// <summary>
        /// colonna che stabilisce il riordinamento
        /// </summary>
        DataGridViewColumn _sortColumn = null;


        /// <summary>
        /// Distruttore di default.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            // The components container is released only on an explicit dispose; base.Dispose runs
            // in both cases.
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Initialization

        /// <summary>
        /// Inizializzatore dei componenti.
        /// </summary>
        private void InitializeComponent() {
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
            this.dgvUsersFunction = new Gizmox.WebGUI.Forms.DataGridView();
            this.btnSave = new Gizmox.WebGUI.Forms.Button();
            this.EP = new ELVATEC.Controls.ErrorProvider();
            this.flpLegend = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsersFunction)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvUsersFunction
            // 
            this.dgvUsersFunction.AllowDrag = false;
            this.dgvUsersFunction.AllowUserToAddRows = false;
            this.dgvUsersFunction.AllowUserToDeleteRows = false;
            this.dgvUsersFunction.AllowUserToResizeColumns = false;
            this.dgvUsersFunction.AllowUserToResizeRows = false;
            dataGridViewCellStyle18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle18.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvUsersFunction.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvUsersFunction.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvUsersFunction.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            dataGridViewCellStyle19.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle19.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvUsersFunction.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle19;
            this.dgvUsersFunction.ColumnHeadersHeight = 25;
            this.dgvUsersFunction.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle20.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle20.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle20.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle20.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dgvUsersFunction.DefaultCellStyle = dataGridViewCellStyle20;
            this.dgvUsersFunction.Location = new System.Drawing.Point(30, 30);
            this.dgvUsersFunction.Name = "dgvUsersFunction";
            this.dgvUsersFunction.RowHeadersVisible = false;
            this.dgvUsersFunction.RowHeadersWidth = 25;
            this.dgvUsersFunction.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            this.dgvUsersFunction.RowTemplate.Height = 25;
            this.dgvUsersFunction.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvUsersFunction.Size = new System.Drawing.Size(775, 158);
            this.dgvUsersFunction.TabIndex = 0;
            this.dgvUsersFunction.ColumnHeaderMouseClick += new Gizmox.WebGUI.Forms.DataGridViewCellMouseEventHandler(this.dgvUsersFunction_ColumnHeaderMouseClick);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(730, 213);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Salva";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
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
            // flpLegend
            // 
            this.flpLegend.Location = new System.Drawing.Point(0, 430);
            this.flpLegend.Name = "flpLegend";
            this.flpLegend.Size = new System.Drawing.Size(746, 53);
            this.flpLegend.TabIndex = 2;
            // 
            // ConfigurationUsersFunctions
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.flpLegend);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvUsersFunction);
            this.Size = new System.Drawing.Size(836, 508);
            this.Text = "Utenti e funzioni";
            ((System.ComponentModel.ISupportInitialize)(this.dgvUsersFunction)).EndInit();
            this.ResumeLayout(false);

        }

#endregion Initialization

        /// <summary>
        /// Costruttore di default.
        /// </summary>
        public ConfigurationUsersFunctions() {
			// The UI culture is taken from the current VWG context and copied onto this module's
			// context before InitializeComponent creates the controls.
			this._cultureInfo = Gizmox.WebGUI.Forms.VWGContext.Current.CurrentUICulture;
			this.Context.CurrentUICulture = this._cultureInfo;

            InitializeComponent();

            // Must follow InitializeComponent, because EP is still null until that method creates
            // it.
            this.EP.SetOwnerForm(this);
        }

        /// <summary>
        /// Inizializzazione dei dati
        /// </summary>
		protected override void InitData() {
            // The logon handler is kept in a field because SaveData needs the current user long
            // after this method returns.
            this._loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            this._loggedUser.CheckSession();
            // This unit of work is used only to read the function list and is disposed when the
            // using block ends.
            using (UnitOfWork context = UnityHelper.Container.Resolve<UnitOfWork>()) {
                // DataGridView columns: user name
                DataGridViewTextBoxColumn colUserName = new DataGridViewTextBoxColumn();
                colUserName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colUserName.HeaderText = "Nome";
                colUserName.Name = "colUserName";
                colUserName.SortMode = DataGridViewColumnSortMode.Programmatic;
                colUserName.ReadOnly = true;
                dgvUsersFunction.Columns.Add(colUserName); // add column

                // The default sort is by user name, ascending; these two fields feed
                // UsersFunctions.Get here and in RefreshData, and they set the header glyph at the
                // end of this method.
                this._sortColumn = colUserName;
                this._sortDirection = System.ComponentModel.ListSortDirection.Ascending;

                DataGridViewTextBoxColumn colUserStatus = new DataGridViewTextBoxColumn();
                colUserStatus.HeaderText = "Stato";
                colUserStatus.Name = "colUserStatus";
                colUserStatus.SortMode = DataGridViewColumnSortMode.Programmatic;
                colUserStatus.ReadOnly = true;
                colUserStatus.Width = 100;
                dgvUsersFunction.Columns.Add(colUserStatus); // add column

                // DataGridView columns: functions columns
                var funcs = context.SystemPPCFunctionRepository.Get(orderBy: q => q.OrderBy(r => r.spf_key));
                foreach (SystemPPCFunction func in funcs) {
                    DataGridViewCheckBoxColumn colFunc = new DataGridViewCheckBoxColumn();
                    colFunc.FlatStyle = FlatStyle.Standard;
                    colFunc.HeaderText = String.Format("F{0}", func.spf_key);
                    colFunc.Name = String.Format("colF{0}", func.spf_key);
                    colFunc.SortMode = DataGridViewColumnSortMode.Programmatic;
                    colFunc.ToolTipText = func.spf_name;
                    colFunc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    colFunc.Width = 50;
                    dgvUsersFunction.Columns.Add(colFunc); // add column

                    // functionsList.Count tells SaveData and ValidateAll how many function columns
                    // follow the two leading text columns.
                    functionsList.Add(func.spf_key);
                }

                // DataGridView columns: user identifier
                DataGridViewTextBoxColumn colUserId = new DataGridViewTextBoxColumn();
                colUserId.HeaderText = "ID";
                colUserId.Name = "colUserId";
                colUserId.Width = 5;
                colUserId.Visible = false;
                dgvUsersFunction.Columns.Add(colUserId); // add column

                // DataGridView columns: user status identifier
                DataGridViewTextBoxColumn colUserStatusId = new DataGridViewTextBoxColumn();
                colUserStatusId.HeaderText = "StatusId";
                colUserStatusId.Name = "colStatusId";
                colUserStatusId.Width = 5;
                colUserStatusId.Visible = false;
                dgvUsersFunction.Columns.Add(colUserStatusId); // add column

                // DataGridView columns: user login
                DataGridViewTextBoxColumn colUserLogin = new DataGridViewTextBoxColumn();
                colUserLogin.HeaderText = " ";
                colUserLogin.Name = "colUserLogin";
                colUserLogin.Width = 5;
                colUserLogin.Visible = false;
                dgvUsersFunction.Columns.Add(colUserLogin); // add column

                // DataGridView columns: logged in
                DataGridViewTextBoxColumn colLoggedIn = new DataGridViewTextBoxColumn();
                colLoggedIn.HeaderText = "Loggato";
                colLoggedIn.Name = "colLoggedIn";
                // Unlike the other visible columns, this one uses Automatic sort mode; the header
                // click handler still runs for it and refills the rows through UsersFunctions.Get,
                // using this column's name.
                colLoggedIn.SortMode = DataGridViewColumnSortMode.Automatic;
                colLoggedIn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                colLoggedIn.Width = 60;
                colLoggedIn.Visible = true;
                colLoggedIn.ReadOnly = true;
                dgvUsersFunction.Columns.Add(colLoggedIn); // add column

                // These records only decide how many empty rows to create; RefreshData fills row n
                // from record n, so it expects the same count and order from its own call.
                var lua = ELVATEC.BL.UsersFunctions.Get(this._sortColumn.Name, this._sortDirection);

                try {
                    foreach (string row in lua) {
                        DataGridViewRow r = new DataGridViewRow();

                        dgvUsersFunction.Rows.Add(r);
                    }
                }
                catch(Exception e1) {
                    // A failure while adding rows is only written to the console, and the module
                    // keeps the rows added so far.
                    Console.WriteLine(e1.Message);
                }

                // set rows height
                dgvUsersFunction.ColumnHeadersHeight = 25;
                dgvUsersFunction.RowTemplate.Height = 25;
                // The request's user agent is passed with 400 to DataGridHelper.SetSize, and the
                // positions computed below read the grid height that results.
                string userAgent = this.Context.HttpContext.Request.UserAgent;

                // effettua il resize della tabella
                ELVATEC.Base.Helpers.DataGridHelper.SetSize(dgvUsersFunction, 400, userAgent);

                // creazione della legenda
                var sua = funcs;
                // Each legend entry is a 50-wide short-name label plus a 620-wide full-name label;
                // the panel is made 670 wide, so each pair fills exactly one 30-pixel line.
                int legendWidth1 = 50;
                int legendWidth2 = 620;
                foreach(SystemPPCFunction s in sua) {
                    Label l1 = new Label();
                    l1.Text = String.Format("{0} = ", s.spf_short_name);
                    l1.TextAlign = ContentAlignment.MiddleCenter;
                    l1.AutoSize = false;
                    l1.Size = new Size(legendWidth1, 30);
                    Label l2 = new Label();
                    l2.Text = s.spf_name;
                    l2.TextAlign = ContentAlignment.MiddleLeft;
                    l2.AutoSize = false;
                    l2.Size = new Size(legendWidth2, 30);
                    this.flpLegend.Controls.Add(l1);
                    this.flpLegend.Controls.Add(l2);
                }

                // Height is 30 per function, e.g. 4 functions give a 670 x 120 legend.
                int legendHeight = 30 * sua.Count();
                int legendWidth = legendWidth1 + legendWidth2;
                this.flpLegend.Size = new Size(legendWidth, legendHeight);

                // posizione del bottone Salva e della legenda
                this.btnSave.Location = new Point(this.btnSave.Location.X, this.dgvUsersFunction.Location.Y + this.dgvUsersFunction.Height + 5);
                // The button sits 5 pixels below the grid's bottom edge and the legend 50 pixels
                // below the button, e.g. a grid at Y 30 with height 400 puts the button at 435 and
                // the legend at 435 + 23 + 50 = 508.
                this.flpLegend.Location = new Point(this.flpLegend.Location.X, this.btnSave.Location.Y + this.btnSave.Height + 50);

                // freccia ordine colonne
                this._sortColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;

                // Writes the number of rows created to the console; it has no effect on the grid.
                Console.WriteLine(dgvUsersFunction.Rows.Count);
             }
		}
        #region User Activity

        /// <summary>
        /// Metodo che avvia una nuova attività con l'ActivityHandler
        /// </summary>
        protected override void StartEdit() {
            base.StartEdit();
        }

        /// <summary>
        /// Metodo che aggiorna i dati della tabella all'avvio della modifica
        /// </summary>
        /// <param name="context"></param>
        protected override void PerformCustomStartEdit(UnitOfWork context) {
            // Fills the rows that InitData left empty, using the current sort column and
            // direction.
            RefreshData();
        }


        /// <summary>
        /// Each record is split on commas: index 0 is the name, 1 the status, 2 the user id, 3 to
        /// Length-3 the function flags and Length-2 the login. For example, with three functions,
        /// "abc,1,7,1,0,1,log,x" gives user 7, status 1, name cell "abc (log)" and function columns
        /// 2 to 4 set to checked, unchecked, checked. Rows are rewritten in place and never added
        /// or removed.
        /// </summary>
        private void RefreshData() {
            Gizmox.WebGUI.Common.Resources.ImageResourceHandle notePadImg;
            // One image handle is shared by the notepad picture of every row.
            string fileNameImg = @"Common.notePadImg.png";
            notePadImg = new ImageResourceHandle(fileNameImg);

            var lua = ELVATEC.BL.UsersFunctions.Get(this._sortColumn.Name, this._sortDirection);

            try {
                int ind = 0;
                foreach (string row in lua) {
                    string[] uf = row.Split(',');

                    string userKey = uf[2];

                    int result = 0;
                    // An unparsable id leaves result at 0, which is then passed to GetById and
                    // GetValidSessionsNumber.
                    int.TryParse(userKey, out result);
                    ELVATEC.Data.User user = ELVATEC.BL.Users.GetById(result);

                    // "Si" when the user has at least one valid session, otherwise "No"; SaveData
                    // later reads this text back.
                    string isConnected = (ELVATEC.BL.Session.GetValidSessionsNumber(result) > 0) ? "Si" : "No";
                    var currentRow = dgvUsersFunction.Rows[ind];

                    int val = 0;
                    int.TryParse(uf[1], out val);
                    // A status of 0, or one that cannot be parsed, draws the whole row in gray;
                    // any other value draws it in black.
                    if (val == 0) {
                        DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
                        dataGridViewCellStyle19.ForeColor = Color.Gray;
                        dataGridViewCellStyle19.SelectionForeColor = Color.Gray;
                        currentRow.DefaultCellStyle = dataGridViewCellStyle19;
                    }
                    else {
                        DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
                        dataGridViewCellStyle19.ForeColor = Color.Black;
                        dataGridViewCellStyle19.SelectionForeColor = Color.Black;
                        currentRow.DefaultCellStyle = dataGridViewCellStyle19;
                    }

                    // The name cell shows the name followed by the login in parentheses, e.g. "abc
                    // (log)".
                    currentRow.Cells[0].Value = String.Format("{0}{1}", uf[0], String.Format(" ({0})", uf[uf.Length - 2]));

                    int userStatus = 0;
                    if (!int.TryParse(uf[1], out userStatus)) {
                        userStatus = 0;
                    }
                    // The number is cast to UserStatus; a value with no named member prints as its
                    // number.
                    string st = ((UserStatus)userStatus).ToString();
                    currentRow.Cells[1].Value = st;

                    // colStatusId is the value ValidateAll checks for 1; colStatusClick later
                    // overwrites it with the presence flag.
                    currentRow.Cells["colStatusId"].Value = userStatus;

                    DataGridViewCell cel = currentRow.Cells[1];
                    // The status cell's panel hosts a clickable presence label and a notepad
                    // picture. The label's Tag is the row, so colStatusClick can read the user id,
                    // and the picture's Tag is the User loaded here, which notePadClick reads.
                    DataGridViewCellPanel pan = cel.Panel;

                    PictureBox pb = new PictureBox();
                    pb.Name = "pbxNotePad";
                    pb.Image = notePadImg;
                    pb.Size = new System.Drawing.Size(18, cel.Size.Height);
                    pb.SizeMode = PictureBoxSizeMode.CenterImage;
                    pb.Click += new EventHandler(this.notePadClick);
                    pb.Cursor = Cursors.Hand;
                    pb.Tag = user;

                    Label b = new Label();
                    b.Name = "lnkAbsent";
                    b.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Underline);
                    b.Tag = currentRow;
                    b.Dock = DockStyle.Top;
                    b.TextAlign = ContentAlignment.MiddleCenter;
                    b.Click += new EventHandler(this.colStatusClick);


                    // A present user (1) gets a green "Presente" and a hidden picture; otherwise
                    // the user gets a red "Assente", and the picture shows only when an absence
                    // reason is stored.
                    if (user.usr_is_present == 1) {
                        b.Text = "Presente";
                        b.ForeColor = System.Drawing.Color.Green;
                        pb.Visible = false;
                        pb.Enabled = false;
                    }
                    else {
                        b.Text = "Assente";
                        b.ForeColor = System.Drawing.Color.Red;
                        
                        if(!string.IsNullOrEmpty(user.usr_absence_reason)) {
                            pb.Visible = true;
                            pb.Enabled = true;
                        }
                        else {
                            pb.Visible = false;
                            pb.Enabled = false;
                        }
                    }

                    // Clearing the panel first stops repeated refreshes, from sort clicks or the
                    // start of editing, from stacking duplicate labels and pictures.
                    pan.Controls.Clear();
                    pan.Controls.Add(b);
                    pan.Controls.Add(pb);

                    pan.BackColor = System.Drawing.Color.Transparent;
                    pan.Tag = currentRow.Index;
                    pan.Visible = true;
                    cel.Colspan = 1;
                    cel.Rowspan = 1;

                    currentRow.Cells["colUserId"].Value = uf[2];
                    currentRow.Cells["colUserLogin"].Value = uf[uf.Length - 2];
                    currentRow.Cells["colLoggedIn"].Value = isConnected;

                    int funUab = 0;
                    // Flag uf[i] goes to cell i-1, because flags start at index 3 and function
                    // columns at 2; only "1" checks a box, and any other or unparsable value
                    // unchecks it.
                    for (int i = 3; i < uf.Length - 2; i++) {
                        if (!int.TryParse(uf[i], out funUab)) {
                            funUab = 0;
                        }
                        bool val2 = funUab == 1 ? true : false;
                        currentRow.Cells[i - 1].Value = val2;
                    }
                    ind++;
                }
            }
            catch (Exception e1) {
                // Any failure stops the fill, and the remaining rows keep whatever they held
                // before.
                Console.WriteLine(e1.Message);
            }
        }

        /// <summary>
        /// Shows the absence reason only when the User stored in the picture's Tag at refresh time
        /// is absent (0) and has a reason; any exception is swallowed.
        /// </summary>
        private void notePadClick(object sender, EventArgs e) {
            try {
                PictureBox act = sender as PictureBox;
                ELVATEC.Data.User user = act.Tag as ELVATEC.Data.User;
                if (user != null && user.usr_is_present == 0 && !string.IsNullOrEmpty(user.usr_absence_reason)) {
                    ELVATEC.BL.Helpers.NotificationHelper.ShowInfo(user.usr_absence_reason);
                }
            }
            catch { }
        }

        /// <summary>
        /// Reloads the user by the id in the clicked row, flips presence and saves it at once in
        /// its own unit of work, separately from the Salva button. It then updates colStatusId, the
        /// label, the picture and the row color to match.
        /// </summary>
        private void colStatusClick(object sender, EventArgs e) {
            try {
                Label act = sender as Label;
                DataGridViewRow row = act.Tag as DataGridViewRow;
                string id = row.Cells["colUserId"].Value.ToString();

                int result = 0;
                int.TryParse(id, out result);
                ELVATEC.Data.User user = ELVATEC.BL.Users.GetById(result);
                // 1 - x flips 1 to 0 and 0 to 1.
                user.usr_is_present = (short)(1 - user.usr_is_present);

                using (ELVATEC.Data.UnitOfWork context = telnorix.Base.UnityHelper.Container.Resolve<ELVATEC.Data.UnitOfWork>()) {
                    context.UserRepository.Update(user);
                    context.Save();
                }

                // After this, colStatusId holds the presence flag rather than the status from the
                // record, so ValidateAll counts a user as soon as they are marked present.
                row.Cells["colStatusId"].Value = user.usr_is_present;

                if (user.usr_is_present == 1) {
                    act.Text = "Presente";
                    act.ForeColor = System.Drawing.Color.Green;

                    // The picture is found by its name, pbxNotePad, in the panel that holds the
                    // label.
                    if(act.Parent.Controls["pbxNotePad"] != null) {
                        act.Parent.Controls["pbxNotePad"].Visible = false;
                        act.Parent.Controls["pbxNotePad"].Enabled = false;
                    }

                    DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
                    dataGridViewCellStyle19.ForeColor = Color.Black;
                    dataGridViewCellStyle19.SelectionForeColor = Color.Black;
                    row.DefaultCellStyle = dataGridViewCellStyle19;
                }
                else {
                    act.Text = "Assente";
                    act.ForeColor = System.Drawing.Color.Red;

                    if (act.Parent.Controls["pbxNotePad"] != null && !string.IsNullOrEmpty(user.usr_absence_reason)) {
                        act.Parent.Controls["pbxNotePad"].Visible = true;
                        act.Parent.Controls["pbxNotePad"].Enabled = true;
                    }
                    else {
                        act.Parent.Controls["pbxNotePad"].Visible = false;
                        act.Parent.Controls["pbxNotePad"].Enabled = false;
                    }
                    
                    DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
                    dataGridViewCellStyle19.ForeColor = Color.Gray;
                    dataGridViewCellStyle19.SelectionForeColor = Color.Gray;
                    row.DefaultCellStyle = dataGridViewCellStyle19;
                }

                // Repaints the grid so the new row style shows.
                this.dgvUsersFunction.Update();
            }
            catch { }
        }


		/// <summary>
        /// Metodo per verificare se ci sono dati nel modello che devono essere salvati.
        /// </summary>
        /// <returns></returns>
        protected override Boolean IsDataChanged {
            get {

                return base.IsDataChanged;
            }
        }


        /// <summary>
        /// Nessun salvataggio personalizzato: i dati vengono salvati dal tasto Salva
        /// </summary>
        /// <param name="context"></param>
        protected override void PerformCustomSave(UnitOfWork context) {

        }

        #endregion User Activity

        #region Store Utente - Funzioni
        /// <summary>
        /// effettua il salvataggio dei dati delle funzioni per utente
        /// </summary>
        /// <returns></returns>
        private int SaveData() {
            // Returns whatever UsersFunctions.Save returns, and btnSave_Click treats 0 as success;
            // any exception makes it 1.
            int returnValue = 0;
 
            try {
                // Maps each user id to the numbers of its checked functions. A user with no
                // checked function is left out, and a repeated id makes Add throw, which the catch
                // turns into 1.
                Dictionary<int, List<int>> dict = new Dictionary<int, List<int>>();
                int user = 0;
                string stUs = String.Empty;
                List<int> lf = null;
                string totalInserted = String.Empty;
                foreach (DataGridViewRow row in dgvUsersFunction.Rows) {
                    if(row.Cells["colUserId"].Value != null) {
                        string loggedIn = "Non loggato";
                        // The comparison ignores case; any value ordering at or after "SI" counts
                        // as logged in, so "Si" gives 0 (Loggato) and "No" gives a negative result
                        // (Non loggato).
                        if(String.Compare(row.Cells["colLoggedIn"].Value.ToString(), "SI", StringComparison.InvariantCultureIgnoreCase) >= 0) {
                            loggedIn = "Loggato";
                        }
                        // Each user adds one tab-indented diary line: name, status and login
                        // state, followed by the checked functions.
                        totalInserted += String.Format("\t\t\t\t{0} ({1}/{2}):\t", row.Cells["colUserName"].Value, row.Cells["colUserStatus"].Value, loggedIn);
                        stUs = row.Cells["colUserId"].Value.ToString().Trim();
                        int.TryParse(stUs, out user);

                        lf = new List<int>();

                        bool init = true;
                        // Numbers 1 to functionsList.Count become the column names colF1, colF2
                        // and so on; each checked box adds its number to the list and to the log
                        // text, where every number after the first gets a leading comma.
                        for (int i = 1; i <= functionsList.Count; i++) {
                            string f = String.Format("colF{0}", i);
                            // A null value counts as unchecked.
                            if (row.Cells[f].Value != null && (bool)row.Cells[f].Value) {
                                lf.Add(i);

                                if(init) {
                                    totalInserted += String.Format("F{0} ", i);
                                }
                                else {
                                    totalInserted += String.Format(",F{0} ", i);
                                }

                                init = false;
                            }
                        }
                        totalInserted += "\r\n";

                        if(lf.Count > 0)
                            dict.Add(user, lf);
                    }
                }

                // The map is stored along with the current user taken from the logon handler.
                returnValue = ELVATEC.BL.UsersFunctions.Save(this._loggedUser.CurrentUser, dict);

                DateTime date = DateTime.Now;
                string text = String.Empty;
                int logUserId = 4000;

                // The diary text holds the editor's real name and login, then the per-user summary
                // built above; the placeholders are filled in the order 0, 2, 1.
                text = String.Format("L'utente {0} (login: {2}) ha modificato la configurazione delle funzioni per utente.\r\n{1}", this._loggedUser.CurrentUser.UserRealName, totalInserted, this._loggedUser.CurrentUser.Username);
                ELVATEC.BL.Diary.WriteDiaryLog(logUserId, date, this._loggedUser.CurrentUser.UserID, null, null, null, text);
            }
            catch {
                // An exception from the grid reads, the store or the diary write gives 1, which
                // the caller reports as a failed save.
                returnValue = 1;
            }

            return returnValue;
        }
        #endregion Store Utente - Funzioni

#region ValidateAll
        /// <summary>
        /// expand the default ValidateAll method to include validation for all controls on form
        /// </summary>
        /// <returns> Returns true if validate all the data on the form</returns>
        protected override bool ValidateAll() {
            // For each function column, i.e. index 2 to Count + 1, this counts the rows with
            // colStatusId 1 and the box checked. A count of zero adds a line naming F(index - 1):
            // with three functions, columns 2, 3 and 4 are reported as F1, F2 and F3. The lines
            // accumulate from a null string, since concatenation treats null as empty, and null is
            // passed to SetError when every column passes.
            bool returnValue;

            bool currentResult = true;
            string errorMsg = null;

            foreach (DataGridViewColumn c in dgvUsersFunction.Columns) {
                int isWorking = 0;
                if (c.Index > 1 && c.Index <= this.functionsList.Count + 1) { 
                    // caselle compilate per funzione?
                    string stUs = String.Empty;
                    int user = 0;

                    foreach(DataGridViewRow row in this.dgvUsersFunction.Rows) {
                        if(row.Cells["colStatusId"].Value != null) {
                            stUs = row.Cells["colStatusId"].Value.ToString().Trim();
                            int.TryParse(stUs, out user);

                            // Only rows whose colStatusId is 1 count: before any presence click
                            // that is the status from the record, and after one it is the presence
                            // flag.
                            if(user == 1) {
                                if(row.Cells[c.Index].Value != null) {
                                    isWorking += ((bool)row.Cells[c.Index].Value) ? 1 : 0;
                                }
                            }
                        }
                    }

                    if(isWorking == 0) {
                        
                        errorMsg += String.Format("Ci deve essere almeno un utente presente con assegnata la funzione F{0}\r\n", c.Index - 1);
                        currentResult = false;
                    }

                }
            }

            this.EP.SetError(this.dgvUsersFunction, errorMsg);

            returnValue = currentResult;

            return returnValue;
        }
#endregion ValidateAll
        #region Event Handlers
        /// <summary>
        /// evento di click del tasto di salvataggio
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e) {
            // Nothing is saved unless every function has a present user; a 0 from SaveData shows
            // the success message, and any other value shows the error notification.
            if (this.ValidateAll()) {
                if (this.SaveData() == 0)
                    this.ShowMessage(true);
                else
                    ELVATEC.BL.Helpers.NotificationHelper.ShowError("Salvataggio non riuscito");
            }
        }

        /// <summary>
        /// metodo che sistema il riordinamento della colonna che è stata cliccata
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvUsersFunction_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            // sort the row based on selection
            DataGridViewColumn column = dgvUsersFunction.Columns[e.ColumnIndex];
            // Clicking the current sort column flips the direction; clicking another column clears
            // the old column's glyph and keeps the current direction. For example, from name
            // ascending, clicking Stato sorts Stato ascending, and a second click sorts it
            // descending.
            if (this._sortColumn == column) {
                this._sortDirection = this._sortDirection == ListSortDirection.Descending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            }
            else {
                this._sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            
            this._sortColumn = column;

            // Refetches the records in the new order and rewrites the existing rows in place; the
            // glyph is set only after the refill.
            RefreshData();

            this._sortColumn.HeaderCell.SortGlyphDirection = this._sortDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

#endregion Event Handlers
    }
}
