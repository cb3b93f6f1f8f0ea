#pragma warning disable 1591

namespace ELVATEC.Modules
{
	partial class ReportUsers
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
			this.components = new System.ComponentModel.Container();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportUsers));
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			Gizmox.WebGUI.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new Gizmox.WebGUI.Forms.DataGridViewCellStyle();
			this.dgvUsers = new Gizmox.WebGUI.Forms.DataGridView();
			this.colId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.colLastName = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.colName = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.colStatus = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.colEmail = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.colMobileNumber = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.colRefObject = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
			this.pnlUsers = new Gizmox.WebGUI.Forms.Panel();
			this.btnPDF = new Gizmox.WebGUI.Forms.Button();
			this.lblReportDate = new Gizmox.WebGUI.Forms.Label();
			this.bsUsersList = new Gizmox.WebGUI.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).BeginInit();
			this.pnlUsers.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bsUsersList)).BeginInit();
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
			dataGridViewCellStyle9.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle9.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("it-IT");
			dataGridViewCellStyle9.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
			dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle9.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
			this.dgvUsers.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
			resources.ApplyResources(this.dgvUsers, "dgvUsers");
			this.dgvUsers.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvUsers.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colId,
            this.colLastName,
            this.colName,
            this.colStatus,
            this.colEmail,
            this.colMobileNumber,
            this.colRefObject});
			dataGridViewCellStyle10.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("Tahoma", 8.25F);
			dataGridViewCellStyle10.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("it-IT");
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle10.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
			this.dgvUsers.DefaultCellStyle = dataGridViewCellStyle10;
			this.dgvUsers.MultiSelect = false;
			this.dgvUsers.Name = "dgvUsers";
			this.dgvUsers.ReadOnly = true;
			this.dgvUsers.RowHeadersVisible = false;
			this.dgvUsers.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
			this.dgvUsers.RowTemplate.Height = 25;
			this.dgvUsers.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvUsers.VirtualMode = true;
			this.dgvUsers.ColumnHeaderMouseClick += new Gizmox.WebGUI.Forms.DataGridViewCellMouseEventHandler(this.dgvUsers_ColumnHeaderMouseClick);
			this.dgvUsers.DataBindingComplete += new Gizmox.WebGUI.Forms.DataGridViewBindingCompleteEventHandler(this.dgvUsers_DataBindingComplete);
			// 
			// colId
			// 
			this.colId.DataPropertyName = "ID";
			dataGridViewCellStyle11.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colId.DefaultCellStyle = dataGridViewCellStyle11;
			resources.ApplyResources(this.colId, "colId");
			this.colId.Name = "colId";
			this.colId.ReadOnly = true;
			// 
			// colLastName
			// 
			this.colLastName.DataPropertyName = "LastName";
			dataGridViewCellStyle12.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colLastName.DefaultCellStyle = dataGridViewCellStyle12;
			resources.ApplyResources(this.colLastName, "colLastName");
			this.colLastName.Name = "colLastName";
			this.colLastName.ReadOnly = true;
			// 
			// colName
			// 
			this.colName.DataPropertyName = "Name";
			dataGridViewCellStyle13.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colName.DefaultCellStyle = dataGridViewCellStyle13;
			resources.ApplyResources(this.colName, "colName");
			this.colName.Name = "colName";
			this.colName.ReadOnly = true;
			// 
			// colStatus
			// 
			this.colStatus.DataPropertyName = "Status";
			dataGridViewCellStyle14.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colStatus.DefaultCellStyle = dataGridViewCellStyle14;
			resources.ApplyResources(this.colStatus, "colStatus");
			this.colStatus.Name = "colStatus";
			this.colStatus.ReadOnly = true;
			// 
			// colEmail
			// 
			this.colEmail.AutoSizeMode = Gizmox.WebGUI.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colEmail.DataPropertyName = "Email";
			dataGridViewCellStyle15.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colEmail.DefaultCellStyle = dataGridViewCellStyle15;
			resources.ApplyResources(this.colEmail, "colEmail");
			this.colEmail.Name = "colEmail";
			this.colEmail.ReadOnly = true;
			// 
			// colMobileNumber
			// 
			this.colMobileNumber.DataPropertyName = "MobileNumber";
			dataGridViewCellStyle16.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colMobileNumber.DefaultCellStyle = dataGridViewCellStyle16;
			resources.ApplyResources(this.colMobileNumber, "colMobileNumber");
			this.colMobileNumber.Name = "colMobileNumber";
			this.colMobileNumber.ReadOnly = true;
			// 
			// colRefObject
			// 
			this.colRefObject.DataPropertyName = "RefObject";
			dataGridViewCellStyle17.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.colRefObject.DefaultCellStyle = dataGridViewCellStyle17;
			resources.ApplyResources(this.colRefObject, "colRefObject");
			this.colRefObject.Name = "colRefObject";
			this.colRefObject.ReadOnly = true;
			// 
			// pnlUsers
			// 
			resources.ApplyResources(this.pnlUsers, "pnlUsers");
			this.pnlUsers.Controls.Add(this.btnPDF);
			this.pnlUsers.Controls.Add(this.dgvUsers);
			this.pnlUsers.Controls.Add(this.lblReportDate);
			this.pnlUsers.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
			this.pnlUsers.Name = "pnlUsers";
			// 
			// btnPDF
			// 
			resources.ApplyResources(this.btnPDF, "btnPDF");
			this.btnPDF.Name = "btnPDF";
			this.btnPDF.Click += new System.EventHandler(this.btnPDF_Click);
			// 
			// lblReportDate
			// 
			this.lblReportDate.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
			resources.ApplyResources(this.lblReportDate, "lblReportDate");
			this.lblReportDate.Name = "lblReportDate";
			// 
			// bsUsersList
			// 
			this.bsUsersList.DataSource = typeof(ELVATEC.BL.UsersItem);
			// 
			// ReportUsers
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.pnlUsers);
			((System.ComponentModel.ISupportInitialize)(this.dgvUsers)).EndInit();
			this.pnlUsers.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bsUsersList)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Gizmox.WebGUI.Forms.DataGridView dgvUsers;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colId;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colLastName;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colName;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colStatus;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colEmail;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colMobileNumber;
		private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colRefObject;
		private Gizmox.WebGUI.Forms.Panel pnlUsers;
		private Gizmox.WebGUI.Forms.Button btnPDF;
		private Gizmox.WebGUI.Forms.BindingSource bsUsersList;
		private Gizmox.WebGUI.Forms.Label lblReportDate;
	}
}

#pragma warning restore 1591
