using System;
using System.Globalization;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.Base.Helpers;
using ELVATEC.BL;
using ELVATEC.Data;
using telnorix.Base;

namespace ELVATEC.Modules {
    public class MyAccountGeneral : BaseModule {
        private ELVATEC.Data.User _userData;
        private ILogonHandler _loggedUser;
        private ELVATEC.Data.User _oldUserData;
        private CultureInfo _cultureInfo;

        private System.ComponentModel.IContainer components;
        private Label lblLoginName;
        private Label lblRealName;
        private Label lblLoginValue;
        private TextBox txtRealName;
        private Button btnSave;
        private ELVATEC.Controls.ErrorProvider EP;
        private Button btnCancel;
        private TextBox txtEmailAddress;
        private Label lblEmailAddress;
        private Label lblMobileNumber;
        private TextBox txtMobileNumber;
        private Button btnChangePW;
        private BindingSource bsUser;

        public MyAccountGeneral() {
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            this.Context.CurrentUICulture = _cultureInfo;
            InitializeComponent();
            EP.SetOwnerForm(this);
        }

        protected override void InitData() {
        }

        protected override void StartEdit() {
            base.StartEdit();
        }

        protected override void PerformCustomStartEdit(UnitOfWork context) {
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            _loggedUser.CheckSession();
            int userId = _loggedUser.CurrentUser.UserID;
            _userData = context.UserRepository.GetByID(userId);
            SetSysAdminCopy();
            bsUser.DataSource = _userData;
        }

        protected override void PerformCustomSave(UnitOfWork context) {
            if (_userData.IsDirty) {
                context.UserRepository.Update(_userData);
            }
        }

        protected override bool IsDataChanged {
            get { return base.IsDataChanged | _userData.IsDirty; }
        }

        private void SetSysAdminCopy() {
            _oldUserData = ObjectCopier.Clone<ELVATEC.Data.User>(_userData);
        }

        private void btnSave_Click(object sender, EventArgs e) {
            if (!ValidateAndSave(true)) {
                return;
            }
            bool firstFlag = false;
            bool secondFlag = false;
            string changes = string.Empty;
            bool hasChanges = ELVATEC.Data.User.GetChanges(_oldUserData, _userData, _cultureInfo, 1, ref changes, ref firstFlag, ref secondFlag);
            if (hasChanges) {
                DateTime now = DateTime.Now;
                int diaryCode = 5010;
                string message = string.Format("L'utente {0} (login: {1}) ha cambiato i propri dati personali.", _loggedUser.CurrentUser.UserRealName, _loggedUser.CurrentUser.Username);
                message += changes;
                ELVATEC.BL.Diary.WriteDiaryLog(diaryCode, now, _loggedUser.CurrentUser.UserID, null, null, null, message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            StartModule();
        }

        protected override bool ValidateAll() {
            bool result = true;
            result &= ValidateEmail();
            return result;
        }

        private bool ValidateEmail() {
            string error = null;
            bool isValid = true;
            if (!string.IsNullOrEmpty(txtEmailAddress.Text)) {
                isValid = ValidationHelper.CheckEmail(txtEmailAddress.Text);
            }
            if (!isValid) {
                error = Resources.Error_Field_EMAIL_is_incorrect;
                txtEmailAddress.Focus();
            }
            EP.SetError(txtEmailAddress, error);
            return isValid;
        }

        private void btnChangePW_Click(object sender, EventArgs e) {
            MyAccountPassword passwordDialog = new MyAccountPassword();
            passwordDialog.ShowDialog();
        }

        private void txtEmailAddress_TextChanged(object sender, EventArgs e) {
            _userData.usr_email = txtEmailAddress.Text;
        }

        private void txtMobileNumber_TextChanged(object sender, EventArgs e) {
            _userData.usr_mobile_number = txtMobileNumber.Text;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyAccountGeneral));
            this.EP = new ELVATEC.Controls.ErrorProvider();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.txtRealName = new TextBox();
            this.bsUser = new BindingSource(this.components);
            this.lblLoginValue = new Label();
            this.lblRealName = new Label();
            this.lblLoginName = new Label();
            this.txtEmailAddress = new TextBox();
            this.lblEmailAddress = new Label();
            this.lblMobileNumber = new Label();
            this.txtMobileNumber = new TextBox();
            this.btnChangePW = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).BeginInit();
            this.SuspendLayout();
            // 
            // EP
            // 
            this.EP.AutoValidate = AutoValidate.EnablePreventFocusChange;
            this.EP.BlinkRate = 3;
            this.EP.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
            this.EP.Location = new System.Drawing.Point(0, 0);
            this.EP.Name = "EP";
            resources.ApplyResources(this.EP, "EP");
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(30, 150);
            this.btnCancel.Name = "btnCancel";
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(341, 150);
            this.btnSave.Name = "btnSave";
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // txtRealName
            // 
            this.txtRealName.AllowDrag = false;
            this.txtRealName.DataBindings.Add(new Binding("Text", this.bsUser, "usr_firstname", true, DataSourceUpdateMode.Never, resources.GetObject("txtRealName.DataBindings")));
            this.txtRealName.Location = new System.Drawing.Point(152, 128);
            resources.ApplyResources(this.txtRealName, "txtRealName");
            this.txtRealName.Name = "txtRealName";
            this.txtRealName.Visible = false;
            // 
            // bsUser
            // 
            this.bsUser.DataSource = typeof(ELVATEC.Data.User);
            // 
            // lblLoginValue
            // 
            this.lblLoginValue.AllowDrag = false;
            resources.ApplyResources(this.lblLoginValue, "lblLoginValue");
            this.lblLoginValue.DataBindings.Add(new Binding("Text", this.bsUser, "usr_login", true, DataSourceUpdateMode.OnValidation));
            this.lblLoginValue.Location = new System.Drawing.Point(149, 110);
            this.lblLoginValue.Name = "lblLoginValue";
            // 
            // lblRealName
            // 
            resources.ApplyResources(this.lblRealName, "lblRealName");
            this.lblRealName.Location = new System.Drawing.Point(30, 132);
            this.lblRealName.Name = "lblRealName";
            this.lblRealName.Visible = false;
            // 
            // lblLoginName
            // 
            resources.ApplyResources(this.lblLoginName, "lblLoginName");
            this.lblLoginName.Location = new System.Drawing.Point(30, 110);
            this.lblLoginName.Name = "lblLoginName";
            // 
            // txtEmailAddress
            // 
            this.txtEmailAddress.AllowDrag = false;
            this.txtEmailAddress.DataBindings.Add(new Binding("Text", this.bsUser, "usr_email", true, DataSourceUpdateMode.OnValidation));
            this.txtEmailAddress.Location = new System.Drawing.Point(152, 27);
            resources.ApplyResources(this.txtEmailAddress, "txtEmailAddress");
            this.txtEmailAddress.Name = "txtEmailAddress";
            this.txtEmailAddress.TextChanged += new EventHandler(this.txtEmailAddress_TextChanged);
            // 
            // lblEmailAddress
            // 
            resources.ApplyResources(this.lblEmailAddress, "lblEmailAddress");
            this.lblEmailAddress.Location = new System.Drawing.Point(30, 30);
            this.lblEmailAddress.Name = "lblEmailAddress";
            // 
            // lblMobileNumber
            // 
            resources.ApplyResources(this.lblMobileNumber, "lblMobileNumber");
            this.lblMobileNumber.Location = new System.Drawing.Point(30, 70);
            this.lblMobileNumber.Name = "lblMobileNumber";
            // 
            // txtMobileNumber
            // 
            this.txtMobileNumber.AllowDrag = false;
            this.txtMobileNumber.DataBindings.Add(new Binding("Text", this.bsUser, "usr_mobile_number", true, DataSourceUpdateMode.OnValidation));
            this.txtMobileNumber.Location = new System.Drawing.Point(152, 67);
            this.txtMobileNumber.Name = "txtMobileNumber";
            resources.ApplyResources(this.txtMobileNumber, "txtMobileNumber");
            this.txtMobileNumber.TextChanged += new EventHandler(this.txtMobileNumber_TextChanged);
            // 
            // btnChangePW
            // 
            this.btnChangePW.Location = new System.Drawing.Point(314, 105);
            this.btnChangePW.Name = "btnChangePW";
            resources.ApplyResources(this.btnChangePW, "btnChangePW");
            this.btnChangePW.Click += new EventHandler(this.btnChangePW_Click);
            // 
            // MyAccountGeneral
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnChangePW);
            this.Controls.Add(this.txtMobileNumber);
            this.Controls.Add(this.lblMobileNumber);
            this.Controls.Add(this.lblEmailAddress);
            this.Controls.Add(this.txtEmailAddress);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblLoginName);
            this.Controls.Add(this.txtRealName);
            this.Controls.Add(this.lblLoginValue);
            this.Controls.Add(this.lblRealName);
            ((System.ComponentModel.ISupportInitialize)(this.bsUser)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
