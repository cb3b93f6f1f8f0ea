namespace ELVATEC.Modules
{
    partial class FilesManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.dgvFileAndFolder = new Gizmox.WebGUI.Forms.DataGridView();
            this.colID = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colTypeId = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colParentID = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colType = new Gizmox.WebGUI.Forms.DataGridViewImageColumn();
            this.colName = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colDate = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colDesc = new Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn();
            this.colEdit = new Gizmox.WebGUI.Forms.DataGridViewImageColumn();
            this.colDnload = new Gizmox.WebGUI.Forms.DataGridViewImageColumn();
            this.colDelete = new Gizmox.WebGUI.Forms.DataGridViewImageColumn();
            this.bsFileManagerItem = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.pbxNewFolder = new Gizmox.WebGUI.Forms.PictureBox();
            this.pbxNewFile = new Gizmox.WebGUI.Forms.PictureBox();
            this.flpNavigation = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.pnlHeader = new Gizmox.WebGUI.Forms.Panel();
            this.pnlData = new Gizmox.WebGUI.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileAndFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFileManagerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewFile)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvFileAndFolder
            // 
            this.dgvFileAndFolder.AllowDrag = false;
            this.dgvFileAndFolder.AllowUserToAddRows = false;
            this.dgvFileAndFolder.AllowUserToDeleteRows = false;
            this.dgvFileAndFolder.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(223)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(223)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvFileAndFolder.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFileAndFolder.AutoGenerateColumns = false;
            this.dgvFileAndFolder.BackgroundColor = System.Drawing.Color.White;
            this.dgvFileAndFolder.BorderColor = new Gizmox.WebGUI.Forms.BorderColor(System.Drawing.Color.White);
            this.dgvFileAndFolder.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.None;
            this.dgvFileAndFolder.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(0);
            this.dgvFileAndFolder.CellBorderStyle = Gizmox.WebGUI.Forms.DataGridViewCellBorderStyle.None;
            dataGridViewCellStyle2.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle2.Padding = new Gizmox.WebGUI.Forms.Padding(5, 0, 0, 0);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.True;
            this.dgvFileAndFolder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvFileAndFolder.ColumnHeadersHeight = 28;
            this.dgvFileAndFolder.ColumnHeadersHeightSizeMode = Gizmox.WebGUI.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFileAndFolder.Columns.AddRange(new Gizmox.WebGUI.Forms.DataGridViewColumn[] {
            this.colID,
            this.colTypeId,
            this.colParentID,
            this.colType,
            this.colName,
            this.colDate,
            this.colDesc,
            this.colEdit,
            this.colDnload,
            this.colDelete});
            this.dgvFileAndFolder.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
            this.dgvFileAndFolder.DataSource = this.bsFileManagerItem;
            dataGridViewCellStyle3.Alignment = Gizmox.WebGUI.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.dgvFileAndFolder.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvFileAndFolder.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.dgvFileAndFolder.Location = new System.Drawing.Point(30, 5);
            this.dgvFileAndFolder.Name = "dgvFileAndFolder";
            this.dgvFileAndFolder.ReadOnly = true;
            this.dgvFileAndFolder.RowHeadersVisible = false;
            this.dgvFileAndFolder.RowTemplate.DefaultCellStyle.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            this.dgvFileAndFolder.RowTemplate.Height = 28;
            this.dgvFileAndFolder.SelectionMode = Gizmox.WebGUI.Forms.DataGridViewSelectionMode.FullColumnSelect;
            this.dgvFileAndFolder.Size = new System.Drawing.Size(850, 329);
            this.dgvFileAndFolder.TabIndex = 0;
            this.dgvFileAndFolder.VirtualMode = true;
            this.dgvFileAndFolder.CellClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvFileAndFolder_CellClick);
            this.dgvFileAndFolder.CellDoubleClick += new Gizmox.WebGUI.Forms.DataGridViewCellEventHandler(this.dgvFileAndFolder_CellDoubleClick);
            // 
            // colID
            // 
            this.colID.DataPropertyName = "ID";
            this.colID.DefaultCellStyle = dataGridViewCellStyle4;
            this.colID.HeaderText = " ";
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colID.Visible = false;
            this.colID.Width = 5;
            // 
            // colTypeId
            // 
            this.colTypeId.DataPropertyName = "TypeId";
            this.colTypeId.DefaultCellStyle = dataGridViewCellStyle5;
            this.colTypeId.HeaderText = " ";
            this.colTypeId.Name = "colTypeId";
            this.colTypeId.ReadOnly = true;
            this.colTypeId.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colTypeId.Visible = false;
            this.colTypeId.Width = 5;
            // 
            // colParentID
            // 
            this.colParentID.DataPropertyName = "ParentId";
            this.colParentID.DefaultCellStyle = dataGridViewCellStyle6;
            this.colParentID.HeaderText = " ";
            this.colParentID.Name = "colParentID";
            this.colParentID.ReadOnly = true;
            this.colParentID.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colParentID.Visible = false;
            this.colParentID.Width = 5;
            // 
            // colType
            // 
            this.colType.DataPropertyName = "Type";
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle7.NullValue = null;
            this.colType.DefaultCellStyle = dataGridViewCellStyle7;
            this.colType.HeaderText = " ";
            this.colType.ImageLayout = Gizmox.WebGUI.Forms.DataGridViewImageCellLayout.Normal;
            this.colType.MinimumWidth = 50;
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            this.colType.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colType.Width = 50;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            this.colName.DefaultCellStyle = dataGridViewCellStyle8;
            this.colName.HeaderText = "Nome";
            this.colName.MinimumWidth = 50;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            this.colName.Width = 200;
            // 
            // colDate
            // 
            this.colDate.DataPropertyName = "LastModify";
            this.colDate.DefaultCellStyle = dataGridViewCellStyle9;
            this.colDate.HeaderText = "Data";
            this.colDate.MinimumWidth = 100;
            this.colDate.Name = "colDate";
            this.colDate.ReadOnly = true;
            // 
            // colDesc
            // 
            this.colDesc.DataPropertyName = "Description";
            dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle10.WrapMode = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colDesc.DefaultCellStyle = dataGridViewCellStyle10;
            this.colDesc.HeaderText = "Descrizione";
            this.colDesc.MinimumWidth = 150;
            this.colDesc.Name = "colDesc";
            this.colDesc.ReadOnly = true;
            this.colDesc.Width = 350;
            // 
            // colEdit
            // 
            this.colEdit.DataPropertyName = "Editable";
            dataGridViewCellStyle11.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle11.NullValue = null;
            this.colEdit.DefaultCellStyle = dataGridViewCellStyle11;
            this.colEdit.HeaderText = " ";
            this.colEdit.ImageLayout = Gizmox.WebGUI.Forms.DataGridViewImageCellLayout.Normal;
            this.colEdit.MinimumWidth = 50;
            this.colEdit.Name = "colEdit";
            this.colEdit.ReadOnly = true;
            this.colEdit.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colEdit.Width = 50;
            // 
            // colDnload
            // 
            this.colDnload.DataPropertyName = "Downloadable";
            dataGridViewCellStyle12.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle12.NullValue = null;
            this.colDnload.DefaultCellStyle = dataGridViewCellStyle12;
            this.colDnload.HeaderText = " ";
            this.colDnload.ImageLayout = Gizmox.WebGUI.Forms.DataGridViewImageCellLayout.Normal;
            this.colDnload.MinimumWidth = 50;
            this.colDnload.Name = "colDnload";
            this.colDnload.ReadOnly = true;
            this.colDnload.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colDnload.Width = 50;
            // 
            // colDelete
            // 
            this.colDelete.DataPropertyName = "Eraseable";
            dataGridViewCellStyle13.FormatProvider = new System.Globalization.CultureInfo("it-IT");
            dataGridViewCellStyle13.NullValue = null;
            this.colDelete.DefaultCellStyle = dataGridViewCellStyle13;
            this.colDelete.HeaderText = " ";
            this.colDelete.ImageLayout = Gizmox.WebGUI.Forms.DataGridViewImageCellLayout.Normal;
            this.colDelete.MinimumWidth = 50;
            this.colDelete.Name = "colDelete";
            this.colDelete.ReadOnly = true;
            this.colDelete.Resizable = Gizmox.WebGUI.Forms.DataGridViewTriState.False;
            this.colDelete.Width = 50;
            // 
            // bsFileManagerItem
            // 
            this.bsFileManagerItem.DataSource = typeof(ELVATEC.Modules.FileManagerItem);
            // 
            // pbxNewFolder
            // 
            this.pbxNewFolder.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
            this.pbxNewFolder.Location = new System.Drawing.Point(830, 30);
            this.pbxNewFolder.Name = "pbxNewFolder";
            this.pbxNewFolder.Size = new System.Drawing.Size(22, 16);
            this.pbxNewFolder.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;
            this.pbxNewFolder.TabIndex = 2;
            this.pbxNewFolder.TabStop = false;
            this.pbxNewFolder.Click += new System.EventHandler(this.pbxNewFolder_Click);
            // 
            // pbxNewFile
            // 
            this.pbxNewFile.Cursor = Gizmox.WebGUI.Forms.Cursors.Hand;
            this.pbxNewFile.Location = new System.Drawing.Point(858, 30);
            this.pbxNewFile.Name = "pbxNewFile";
            this.pbxNewFile.Size = new System.Drawing.Size(22, 16);
            this.pbxNewFile.SizeMode = Gizmox.WebGUI.Forms.PictureBoxSizeMode.CenterImage;
            this.pbxNewFile.TabIndex = 3;
            this.pbxNewFile.TabStop = false;
            this.pbxNewFile.Click += new System.EventHandler(this.pbxNewFile_Click);
            // 
            // flpNavigation
            // 
            this.flpNavigation.AutoSize = true;
            this.flpNavigation.Location = new System.Drawing.Point(30, 30);
            this.flpNavigation.Name = "flpNavigation";
            this.flpNavigation.Size = new System.Drawing.Size(744, 30);
            this.flpNavigation.TabIndex = 4;
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.flpNavigation);
            this.pnlHeader.Controls.Add(this.pbxNewFolder);
            this.pnlHeader.Controls.Add(this.pbxNewFile);
            this.pnlHeader.Dock = Gizmox.WebGUI.Forms.DockStyle.Bottom;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1004, 70);
            this.pnlHeader.TabIndex = 5;
            // 
            // pnlData
            // 
            this.pnlData.Controls.Add(this.dgvFileAndFolder);
            this.pnlData.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            this.pnlData.DockPadding.Bottom = 100;
            this.pnlData.DockPadding.Left = 30;
            this.pnlData.DockPadding.Right = 50;
            this.pnlData.DockPadding.Top = 5;
            this.pnlData.Location = new System.Drawing.Point(0, 70);
            this.pnlData.Name = "pnlData";
            this.pnlData.Padding = new Gizmox.WebGUI.Forms.Padding(30, 5, 50, 100);
            this.pnlData.Size = new System.Drawing.Size(1004, 434);
            this.pnlData.TabIndex = 6;
            // 
            // FilesManager
            // 
            this.AutoScroll = true;
            this.Controls.Add(this.pnlData);
            this.Controls.Add(this.pnlHeader);
            this.Size = new System.Drawing.Size(1004, 504);
            this.Text = "Modelli";
            ((System.ComponentModel.ISupportInitialize)(this.dgvFileAndFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsFileManagerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNewFile)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Gizmox.WebGUI.Forms.DataGridView dgvFileAndFolder;
        private Gizmox.WebGUI.Forms.PictureBox pbxNewFolder;
        private Gizmox.WebGUI.Forms.PictureBox pbxNewFile;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colID;
        private Gizmox.WebGUI.Forms.DataGridViewImageColumn colType;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colName;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colDate;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colDesc;
        private Gizmox.WebGUI.Forms.DataGridViewImageColumn colEdit;
        private Gizmox.WebGUI.Forms.DataGridViewImageColumn colDnload;
        private Gizmox.WebGUI.Forms.DataGridViewImageColumn colDelete;
        private Gizmox.WebGUI.Forms.BindingSource bsFileManagerItem;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colTypeId;
        private Gizmox.WebGUI.Forms.FlowLayoutPanel flpNavigation;
        private Gizmox.WebGUI.Forms.DataGridViewTextBoxColumn colParentID;
        private Gizmox.WebGUI.Forms.Panel pnlHeader;
        private Gizmox.WebGUI.Forms.Panel pnlData;

    }
}
