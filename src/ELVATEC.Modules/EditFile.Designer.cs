namespace ELVATEC.Modules
{
	partial class EditFile
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Visual WebGui Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFile));
			this.txtName = new Gizmox.WebGUI.Forms.TextBox();
			this.bsFileData = new Gizmox.WebGUI.Forms.BindingSource(this.components);
			this.lblName = new Gizmox.WebGUI.Forms.Label();
			this.lblFileUrl = new Gizmox.WebGUI.Forms.Label();
			this.txtUrl = new Gizmox.WebGUI.Forms.TextBox();
			this.btnUpload = new Gizmox.WebGUI.Forms.Button();
			this.lblPosition = new Gizmox.WebGUI.Forms.Label();
			this.cboPosition = new Gizmox.WebGUI.Forms.ComboBox();
			this.lblDescription = new Gizmox.WebGUI.Forms.Label();
			this.txtDescription = new Gizmox.WebGUI.Forms.TextBox();
			this.lblAuthor = new Gizmox.WebGUI.Forms.Label();
			this.lblDate = new Gizmox.WebGUI.Forms.Label();
			this.btnSave = new Gizmox.WebGUI.Forms.Button();
			this.btnClose = new Gizmox.WebGUI.Forms.Button();
			this.lblAuthorValue = new Gizmox.WebGUI.Forms.Label();
			this.lblDateValue = new Gizmox.WebGUI.Forms.Label();
			this.pnlName = new Gizmox.WebGUI.Forms.Panel();
			this.pnlUrl = new Gizmox.WebGUI.Forms.Panel();
			this.pnlPositionDesc = new Gizmox.WebGUI.Forms.Panel();
			this.pnlAuthorDate = new Gizmox.WebGUI.Forms.Panel();
			this.pnlButtons = new Gizmox.WebGUI.Forms.Panel();
			this.flpMain = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
			this.pnlType = new Gizmox.WebGUI.Forms.Panel();
			this.rdbURL = new Gizmox.WebGUI.Forms.RadioButton();
			this.rdbFile = new Gizmox.WebGUI.Forms.RadioButton();
			this.lblType = new Gizmox.WebGUI.Forms.Label();
			this.ofdUploadFile = new Gizmox.WebGUI.Forms.OpenFileDialog();
			this.EP = new ELVATEC.Controls.ErrorProvider();
			((System.ComponentModel.ISupportInitialize)(this.bsFileData)).BeginInit();
			this.pnlName.SuspendLayout();
			this.pnlUrl.SuspendLayout();
			this.pnlPositionDesc.SuspendLayout();
			this.pnlAuthorDate.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.flpMain.SuspendLayout();
			this.pnlType.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtName
			// 
			this.txtName.AllowDrag = false;
			this.txtName.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsFileData, "tff_name", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnValidation, resources.GetObject("txtName.DataBindings")));
			resources.ApplyResources(this.txtName, "txtName");
			this.txtName.Name = "txtName";
			// 
			// bsFileData
			// 
			this.bsFileData.DataSource = typeof(ELVATEC.Data.FileAndFolder);
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// lblFileUrl
			// 
			resources.ApplyResources(this.lblFileUrl, "lblFileUrl");
			this.lblFileUrl.Name = "lblFileUrl";
			// 
			// txtUrl
			// 
			this.txtUrl.AllowDrag = false;
			this.txtUrl.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsFileData, "tff_url", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnValidation));
			resources.ApplyResources(this.txtUrl, "txtUrl");
			this.txtUrl.Name = "txtUrl";
			// 
			// btnUpload
			// 
			resources.ApplyResources(this.btnUpload, "btnUpload");
			this.btnUpload.Name = "btnUpload";
			this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
			// 
			// lblPosition
			// 
			resources.ApplyResources(this.lblPosition, "lblPosition");
			this.lblPosition.Name = "lblPosition";
			// 
			// cboPosition
			// 
			this.cboPosition.AllowDrag = false;
			this.cboPosition.DropDownStyle = Gizmox.WebGUI.Forms.ComboBoxStyle.DropDownList;
			this.cboPosition.FormattingEnabled = true;
			resources.ApplyResources(this.cboPosition, "cboPosition");
			this.cboPosition.Name = "cboPosition";
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// txtDescription
			// 
			this.txtDescription.AllowDrag = false;
			this.txtDescription.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsFileData, "tff_description", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnValidation));
			resources.ApplyResources(this.txtDescription, "txtDescription");
			this.txtDescription.Name = "txtDescription";
			// 
			// lblAuthor
			// 
			resources.ApplyResources(this.lblAuthor, "lblAuthor");
			this.lblAuthor.Name = "lblAuthor";
			// 
			// lblDate
			// 
			resources.ApplyResources(this.lblDate, "lblDate");
			this.lblDate.Name = "lblDate";
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Name = "btnSave";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblAuthorValue
			// 
			resources.ApplyResources(this.lblAuthorValue, "lblAuthorValue");
			this.lblAuthorValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblAuthorValue.Name = "lblAuthorValue";
			this.lblAuthorValue.Tag = "1";
			// 
			// lblDateValue
			// 
			resources.ApplyResources(this.lblDateValue, "lblDateValue");
			this.lblDateValue.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsFileData, "tff_date_last_modify", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnValidation));
			this.lblDateValue.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic);
			this.lblDateValue.Name = "lblDateValue";
			this.lblDateValue.Tag = "1";
			// 
			// pnlName
			// 
			this.pnlName.Controls.Add(this.lblName);
			this.pnlName.Controls.Add(this.txtName);
			resources.ApplyResources(this.pnlName, "pnlName");
			this.pnlName.Name = "pnlName";
			this.pnlName.EnabledChanged += new System.EventHandler(this.EnabledChange);
			// 
			// pnlUrl
			// 
			this.pnlUrl.Controls.Add(this.lblFileUrl);
			this.pnlUrl.Controls.Add(this.txtUrl);
			this.pnlUrl.Controls.Add(this.btnUpload);
			resources.ApplyResources(this.pnlUrl, "pnlUrl");
			this.pnlUrl.Name = "pnlUrl";
			this.pnlUrl.EnabledChanged += new System.EventHandler(this.EnabledChange);
			// 
			// pnlPositionDesc
			// 
			this.pnlPositionDesc.Controls.Add(this.lblDescription);
			this.pnlPositionDesc.Controls.Add(this.lblPosition);
			this.pnlPositionDesc.Controls.Add(this.cboPosition);
			this.pnlPositionDesc.Controls.Add(this.txtDescription);
			resources.ApplyResources(this.pnlPositionDesc, "pnlPositionDesc");
			this.pnlPositionDesc.Name = "pnlPositionDesc";
			this.pnlPositionDesc.EnabledChanged += new System.EventHandler(this.EnabledChange);
			// 
			// pnlAuthorDate
			// 
			this.pnlAuthorDate.Controls.Add(this.lblAuthorValue);
			this.pnlAuthorDate.Controls.Add(this.lblDateValue);
			this.pnlAuthorDate.Controls.Add(this.lblAuthor);
			this.pnlAuthorDate.Controls.Add(this.lblDate);
			resources.ApplyResources(this.pnlAuthorDate, "pnlAuthorDate");
			this.pnlAuthorDate.Name = "pnlAuthorDate";
			this.pnlAuthorDate.EnabledChanged += new System.EventHandler(this.EnabledChange);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnClose);
			this.pnlButtons.Controls.Add(this.btnSave);
			resources.ApplyResources(this.pnlButtons, "pnlButtons");
			this.pnlButtons.Name = "pnlButtons";
			// 
			// flpMain
			// 
			resources.ApplyResources(this.flpMain, "flpMain");
			this.flpMain.Controls.Add(this.pnlName);
			this.flpMain.Controls.Add(this.pnlType);
			this.flpMain.Controls.Add(this.pnlUrl);
			this.flpMain.Controls.Add(this.pnlPositionDesc);
			this.flpMain.Controls.Add(this.pnlAuthorDate);
			this.flpMain.Controls.Add(this.pnlButtons);
			this.flpMain.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
			this.flpMain.Name = "flpMain";
			// 
			// pnlType
			// 
			this.pnlType.Controls.Add(this.rdbURL);
			this.pnlType.Controls.Add(this.rdbFile);
			this.pnlType.Controls.Add(this.lblType);
			resources.ApplyResources(this.pnlType, "pnlType");
			this.pnlType.Name = "pnlType";
			this.pnlType.EnabledChanged += new System.EventHandler(this.EnabledChange);
			// 
			// rdbURL
			// 
			resources.ApplyResources(this.rdbURL, "rdbURL");
			this.rdbURL.Name = "rdbURL";
			this.rdbURL.Tag = "1";
			// 
			// rdbFile
			// 
			this.rdbFile.Checked = true;
			resources.ApplyResources(this.rdbFile, "rdbFile");
			this.rdbFile.Name = "rdbFile";
			this.rdbFile.Tag = "0";
			this.rdbFile.CheckedChanged += new System.EventHandler(this.rdbFile_CheckedChanged);
			// 
			// lblType
			// 
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";
			// 
			// ofdUploadFile
			// 
			this.ofdUploadFile.InitialDirectory = "Desktop";
			this.ofdUploadFile.Multiselect = true;
			this.ofdUploadFile.RestoreDirectory = true;
			this.ofdUploadFile.ShowReadOnly = true;
			this.ofdUploadFile.SupportMultiDottedExtensions = true;
			this.ofdUploadFile.Theme = "";
			this.ofdUploadFile.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdUploadFile_FileOk);
			// 
			// EP
			// 
			this.EP.AutoValidate = Gizmox.WebGUI.Forms.AutoValidate.EnablePreventFocusChange;
			this.EP.BlinkRate = 3;
			this.EP.BlinkStyle = Gizmox.WebGUI.Forms.ErrorBlinkStyle.BlinkIfDifferentError;
			resources.ApplyResources(this.EP, "EP");
			this.EP.Name = "EP";
			// 
			// EditFile
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.flpMain);
			((System.ComponentModel.ISupportInitialize)(this.bsFileData)).EndInit();
			this.pnlName.ResumeLayout(false);
			this.pnlUrl.ResumeLayout(false);
			this.pnlPositionDesc.ResumeLayout(false);
			this.pnlAuthorDate.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.flpMain.ResumeLayout(false);
			this.pnlType.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Gizmox.WebGUI.Forms.TextBox txtName;
		private Gizmox.WebGUI.Forms.Label lblName;
		private Gizmox.WebGUI.Forms.Label lblFileUrl;
		private Gizmox.WebGUI.Forms.TextBox txtUrl;
		private Gizmox.WebGUI.Forms.Button btnUpload;
		private Gizmox.WebGUI.Forms.Label lblPosition;
		private Gizmox.WebGUI.Forms.ComboBox cboPosition;
		private Gizmox.WebGUI.Forms.Label lblDescription;
		private Gizmox.WebGUI.Forms.TextBox txtDescription;
		private Gizmox.WebGUI.Forms.Label lblAuthor;
		private Gizmox.WebGUI.Forms.Label lblDate;
		private Gizmox.WebGUI.Forms.Button btnSave;
		private Gizmox.WebGUI.Forms.Button btnClose;
		private Gizmox.WebGUI.Forms.BindingSource bsFileData;
		private Gizmox.WebGUI.Forms.Label lblAuthorValue;
		private Gizmox.WebGUI.Forms.Label lblDateValue;
		private Gizmox.WebGUI.Forms.Panel pnlName;
		private Gizmox.WebGUI.Forms.Panel pnlUrl;
		private Gizmox.WebGUI.Forms.Panel pnlPositionDesc;
		private Gizmox.WebGUI.Forms.Panel pnlAuthorDate;
		private Gizmox.WebGUI.Forms.Panel pnlButtons;
		private Gizmox.WebGUI.Forms.FlowLayoutPanel flpMain;
		private Gizmox.WebGUI.Forms.OpenFileDialog ofdUploadFile;
		private ELVATEC.Controls.ErrorProvider EP;
		private Gizmox.WebGUI.Forms.Panel pnlType;
		private Gizmox.WebGUI.Forms.RadioButton rdbURL;
		private Gizmox.WebGUI.Forms.RadioButton rdbFile;
		private Gizmox.WebGUI.Forms.Label lblType;
	}
}
