/*
 * Edits the SMTP mail server settings: server, port and login text boxes and the connection-type
 * combo are bound to per-setting binding sources registered in InitData, while the password is
 * kept as a separate, encrypted system-config record. At edit start the bound values are
 * snapshotted, and the stored password is loaded and decrypted into the password box. On save the
 * box text is encrypted back into that same record. After a successful save the snapshot is
 * compared with the new values to write a diary entry. The test button validates the fields and
 * tries an SMTP connection, showing any failure in a result panel.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.BL;
using ELVATEC.BL.Helpers;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using telnorix.Base;
using System.Collections.Generic;
using ELVATEC.Base;
using ELVATEC.BL.SystemConfig;
using ELVATEC.Controls;
using telnorix.WebGUI.Common;

namespace ELVATEC.Modules
{
    public class ConfigurationMailServer : BaseModule
    {
        /// <summary>
        /// Values captured in PerformCustomStartEdit and compared in btnSave_Click to decide
        /// whether to write a diary entry and which lines it contains.
        /// </summary>
        private string _old_server;
        private string _old_port;
        private string _old_login;
        private int _old_connection_type;
        /// <summary>
        /// Holds ciphertext, not plain text, so the change check compares the stored encrypted
        /// value before and after save.
        /// </summary>
        private string _old_smtp_pw;
        private string _new_smtp_pw;
        /// <summary>
        /// Password record loaded in PerformCustomStartEdit and updated in PerformCustomSave, so
        /// start edit must run before save or this is still null.
        /// </summary>
        private SystemConfig _smtp_pw;
        private ELVATEC.BL.ILogonHandler _loggedUser = null;
        private System.ComponentModel.IContainer components;
        private Gizmox.WebGUI.Forms.Label lblServer;
        private Gizmox.WebGUI.Forms.Label lblLogin;
        private Gizmox.WebGUI.Forms.Label lblPassword;
        private Gizmox.WebGUI.Forms.Label lblConnection;
        private Gizmox.WebGUI.Forms.Label lblPortNumber;
        private Gizmox.WebGUI.Forms.TextBox txtServer;
        private Gizmox.WebGUI.Forms.TextBox txtLogin;
        private Gizmox.WebGUI.Forms.TextBox txtPassword;
        private Gizmox.WebGUI.Forms.TextBox txtPortNumber;
        private Gizmox.WebGUI.Forms.ComboBox cboConnection;
        private Gizmox.WebGUI.Forms.Button btnSave;
        private Gizmox.WebGUI.Forms.Button btnTestConnection;
        private Gizmox.WebGUI.Forms.Panel pnlUseSMTPServer;
        private Gizmox.WebGUI.Forms.Button btnHideConnectionResult;
        private ELVATEC.Controls.ErrorProvider EP;
        private Gizmox.WebGUI.Forms.Button btnCancel;
        private Gizmox.WebGUI.Forms.BindingSource bsCfgSmtpPort;
        private Gizmox.WebGUI.Forms.BindingSource bsCfgSmtpServer;
        private Gizmox.WebGUI.Forms.BindingSource bsCfgSmtpLogin;
        private Gizmox.WebGUI.Forms.BindingSource bsCfgSmtpConnectionType;
        private Gizmox.WebGUI.Forms.HtmlBox htmbConnectionResult;
        private Gizmox.WebGUI.Forms.Panel pnlButton;
        private Gizmox.WebGUI.Forms.Panel pnlTestResult;
        private Gizmox.WebGUI.Forms.FlowLayoutPanel flpMain;
        #region Description Designer
        
        /// <summary>
        /// Copies the session UI culture before InitializeComponent, which applies localized
        /// resources to every control.
        /// </summary>
        public ConfigurationMailServer()
        {
            Context.CurrentUICulture = VWGContext.Current.CurrentUICulture;
            InitializeComponent();
            EP.SetOwnerForm(this);
        }

        #endregion /// End Description Designer
        #region DataBind Setting
        protected override void InitData()
        {
            #region Pack ValueTypes
            // Clears earlier entries so a repeated call starts from an empty set instead of adding
            // the same keys again.
            if (_bindings.Count != 0)
            {
                _bindings.Clear();
            }

            _bindings.Add(SysConfigTypes.SmtpServer, bsCfgSmtpServer);
            _bindings.Add(SysConfigTypes.SmtpPort, bsCfgSmtpPort);
            _bindings.Add(SysConfigTypes.SmtpLogin, bsCfgSmtpLogin);
            _bindings.Add(SysConfigTypes.SmtpConnectionType, bsCfgSmtpConnectionType);
            #endregion
            #region List DataSource Init
                        
            // Fills the combo from the ConnectionTypes enum; the bound value is then read back as
            // an int or cast to an enum elsewhere.
            ComboBoxHelper.SetupDataSource<ConnectionTypes>(cboConnection);
            #endregion

        }
        
        #endregion /// End DataBind Setting
        #region Edit Behavior
        protected override void StartEdit()
        {
            base.StartEdit();
            // Hides and empties any connection-test result left from an earlier session.
            showConnectionResult(null);
        }
        

        protected override void PerformCustomStartEdit(UnitOfWork context)
        {
            #region Get old password
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            // VERIFICA PERMESSI E SESSIONE
            int userID = _loggedUser.CurrentUser.UserID;
            // The session is checked before anything is read or changed.
            _loggedUser.CheckSession();

            _old_server = txtServer.Text;
            _old_port = txtPortNumber.Text;
            _old_login = txtLogin.Text;
            // Unboxing SelectedValue to int needs a connection type to be selected.
            _old_connection_type = (int)cboConnection.SelectedValue;

            try
            {
                // The password lives in its own config row keyed by SmtpPassword rather than in
                // the bound settings.
                _smtp_pw = context.SystemConfigRepository.GetByID((int)SysConfigTypes.SmtpPassword);
                _old_smtp_pw = _smtp_pw.cfg_value;
            }
            catch
            {
                throw;
            }

            // With no stored password the decrypt step is skipped and the password box keeps
            // whatever text it already had.
            if (_smtp_pw != null && !string.IsNullOrEmpty(_smtp_pw.cfg_value))
            {
                #region Decrypt value
                CryptHelper.ERRORCODES cryRet = 0;
                string decodedText = "";
                using (CryptHelper c = new CryptHelper(DirPathHelper.GetCryptKeysLibPath()))
                {
                    cryRet = c.Initialize();
                    // Zero is the success code, so Decrypt runs only after Initialize succeeds.
                    if (cryRet == 0)
                    {
                        cryRet = c.Decrypt(_smtp_pw.cfg_value, CryptKeyString.GetValue(), ref decodedText);
                    }
                }
                // If either call fails, the box is not filled and the failure is not reported.
                if (cryRet == 0)
                {
                    txtPassword.Text = decodedText;
                }
                #endregion
            }
            #endregion
        }
        #endregion /// End Edit Behavior   
        #region Save Behavior
        protected override void PerformCustomSave(UnitOfWork context)
        {
            #region Set new password
            // An empty password box leaves the stored ciphertext as it was, so saving never clears
            // the password.
            if (!string.IsNullOrEmpty(txtPassword.Text))
            {
                #region Encrypt value
                CryptHelper.ERRORCODES cryRet = 0;
                string encodedText = "";
                using (CryptHelper c = new CryptHelper(DirPathHelper.GetCryptKeysLibPath()))
                {
                    cryRet = c.Initialize();
                    if (cryRet == 0)
                    {
                        cryRet = c.Encrypt(txtPassword.Text, CryptKeyString.GetValue(), ref encodedText);
                    }
                }
                // If encryption fails, the old ciphertext stays in place and the Update below
                // still writes it.
                if (cryRet == 0)
                {
                    _smtp_pw.cfg_value = encodedText;
                }
                #endregion
            }
            context.SystemConfigRepository.Update(_smtp_pw);
            // Stored for btnSave_Click; if no new value was encrypted this equals _old_smtp_pw and
            // no password change is logged.
            _new_smtp_pw = _smtp_pw.cfg_value;
            #endregion
        }

        protected override bool IsDataChanged
        {
            get
            {
                return base.IsDataChanged;
            }
        }
        #endregion /// End Save Behavior  
        #region Validate
                
        /// <summary>
        /// Runs the empty check first and calls the setting's own validator only for a non-empty
        /// value; passing a null message to EP clears an earlier error.
        /// </summary>
        private bool ValidateSMTPServer()
        {
            string errMsg = null;
            bool dataOk = true;
            #region Field Validation
            dataOk = ValidationHelper.CheckNotEmpty(this.txtServer);
            if(!dataOk)
            {
                errMsg = Resources.Error_Field_SERVER_is_required;
            }
            else
            {
                // The callback can turn dataOk false and supply the message shown next to the
                // field.
                _settings[SysConfigTypes.SmtpServer].Validate((valueOk, _errMsg) =>
                {
                    if (!valueOk)
                    {
                        errMsg = _errMsg;
                        dataOk = false;
                    }
                });
            }
            #endregion
            EP.SetError(txtServer, errMsg);

            return dataOk;
        }
        
        private bool ValidateSMTPPortNumber()
        {
            // Whether the port text parses as an integer is checked first; range rules, if any,
            // come from the setting's validator below.
            bool dataOk = ValidationHelper.CheckInteger(this.txtPortNumber);
            string errMsg = null;
            if(!dataOk)
            {
                errMsg = Resources.Error_PORT_NUMBER_must_be_an_i;
            }
            else
            {
                _settings[SysConfigTypes.SmtpPort].Validate((valueOk, _errMsg) =>
                {
                    if (!valueOk)
                    {
                        errMsg = _errMsg;
                        dataOk = false;
                    }
                });
            }
            EP.SetError(txtPortNumber, errMsg);
            
            return dataOk;
        }
        
        protected override bool ValidateAll()
        {
            bool allDataOk = true;
            // Uses &= rather than && so both validators always run and both fields get their error
            // marks in one pass.
            allDataOk &= ValidateSMTPServer();
            allDataOk &= ValidateSMTPPortNumber();
                        
            return allDataOk;
        }
        #endregion /// End Validate
        #region Button Behavior

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (ValidateAndSave(true))
            {
                // Scrittura del log su db
                if (_old_server != txtServer.Text || _old_port != txtPortNumber.Text || _old_login != txtLogin.Text
                    || _old_connection_type != (int)cboConnection.SelectedValue || _old_smtp_pw != _new_smtp_pw)
                {
                    DateTime diaryDate = DateTime.Now;
                    int diaryModuleId = 6000;
                    // Format argument 0 is the user's real name, 1 is the server, and 2 is the
                    // login name.
                    string diaryLogMessage = string.Format("L'utente {0} (login: {2}) ha modificato i dati del mail server '{1}'.", _loggedUser.CurrentUser.UserRealName, txtServer.Text, _loggedUser.CurrentUser.Username) + "\r\nDettagli del server:\r\n";
                    if (_old_server != txtServer.Text) { diaryLogMessage += String.Format("\t\t\t\tServer:{0}==>{1}\r\n", _old_server, txtServer.Text); }
                    if (_old_port != txtPortNumber.Text) { diaryLogMessage += String.Format("\t\t\t\tPorta:{0}==>{1}\r\n", _old_port, txtPortNumber.Text); }
                    if (_old_login != txtLogin.Text) { diaryLogMessage += String.Format("\t\t\t\tLogin:{0}==>{1}\r\n", _old_login, txtLogin.Text); }
                    // Only the fact that the password changed is logged, never its value.
                    if (_old_smtp_pw != _new_smtp_pw) { diaryLogMessage += String.Format("\t\t\t\tPassword modificata\r\n"); }
                    // The stored int is cast back to ConnectionTypes so old and new values are
                    // logged by their descriptions.
                    if (_old_connection_type != (int)cboConnection.SelectedValue) { diaryLogMessage += String.Format("\t\t\t\tTipo di connessione:{0}==>{1}\r\n", ((ConnectionTypes)_old_connection_type).GetDescription(), ((ConnectionTypes)cboConnection.SelectedValue).GetDescription()); }
                    ELVATEC.BL.Diary.WriteDiaryLog(diaryModuleId, diaryDate, _loggedUser.CurrentUser.UserID, null, null, null, diaryLogMessage);
                }

            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            StartModule();
        }

        #endregion /// End Button Behavior

        /// <summary>
        /// Always resets the box and hides the panel first, so calling it with no message just
        /// hides the result. For a message "a\r\nb", "\n" is removed to give "a\rb", and "\r"
        /// becomes Resources._br, giving "a", then the break, then "b".
        /// </summary>
        private void showConnectionResult(string msgs = null)
        {
            var htmBoxHelper = new HTMBoxHelper(this, "transparent");

            htmbConnectionResult.Html = htmBoxHelper.EmptyHTML;
            pnlTestResult.Visible = false;
            if (!string.IsNullOrEmpty(msgs))
            {
                msgs = msgs.Replace("\n", "");
                msgs = msgs.Replace("\r", Resources._br);
                htmbConnectionResult.Html = string.Format(htmBoxHelper.BaseHTML, msgs);
                pnlTestResult.Visible = true;
            }

        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            string errMsg;
            MailHelper.ERRORCODES retCode;
            // Validation gates the test so that Convert.ToInt32 below gets text that has already
            // passed the integer check.
            if (!ValidateAll()) { return; }
            var smtpServer = txtServer.Text;
            var login = txtLogin.Text;
            var password = txtPassword.Text;
            var portNumber = Convert.ToInt32(txtPortNumber.Text);
            var moduleName = string.Empty;
            // The login doubles as the sender address for the test.
            var mailSender = txtLogin.Text;
            // The combo holds ConnectionTypes values cast straight to MailHelper.CONNECTION_TYPE,
            // so the two enums must share numeric values.
            retCode = ELVATEC.Base.Helpers.MailHelper.TestSMTPConnection(smtpServer, portNumber, login, password, (MailHelper.CONNECTION_TYPE)cboConnection.SelectedValue, ELVATEC.Base.Helpers.MailHelper.AUTHENTICATION_METHOD.LOGIN, moduleName, mailSender, out errMsg, 5, 5);
            // On success the panel is hidden and a notification is shown; on failure the numeric
            // code and detail text go into the panel.
            if (retCode == MailHelper.ERRORCODES.OK)
            {
                showConnectionResult();
                NotificationHelper.ShowInfo(Resources.Test_connection_successfull);
            }
            else
            {
                showConnectionResult(string.Format(Resources.Test_connection_error_0_detail, (int)retCode, errMsg));
            }

        }

        private void btnHideConnectionResult_Click(object sender, EventArgs e)
        {
            showConnectionResult();
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The password box has no data binding and is filled and saved only by the custom edit and
        /// save code. The bound text boxes push changes on every property change, while the combo
        /// pushes its value only on validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationMailServer));
            this.EP = new ELVATEC.Controls.ErrorProvider();
            this.btnCancel = new Gizmox.WebGUI.Forms.Button();
            this.pnlUseSMTPServer = new Gizmox.WebGUI.Forms.Panel();
            this.cboConnection = new Gizmox.WebGUI.Forms.ComboBox();
            this.bsCfgSmtpConnectionType = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.lblServer = new Gizmox.WebGUI.Forms.Label();
            this.btnTestConnection = new Gizmox.WebGUI.Forms.Button();
            this.lblLogin = new Gizmox.WebGUI.Forms.Label();
            this.lblPassword = new Gizmox.WebGUI.Forms.Label();
            this.lblConnection = new Gizmox.WebGUI.Forms.Label();
            this.txtPortNumber = new Gizmox.WebGUI.Forms.TextBox();
            this.bsCfgSmtpPort = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.lblPortNumber = new Gizmox.WebGUI.Forms.Label();
            this.txtPassword = new Gizmox.WebGUI.Forms.TextBox();
            this.txtServer = new Gizmox.WebGUI.Forms.TextBox();
            this.bsCfgSmtpServer = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.txtLogin = new Gizmox.WebGUI.Forms.TextBox();
            this.bsCfgSmtpLogin = new Gizmox.WebGUI.Forms.BindingSource(this.components);
            this.htmbConnectionResult = new Gizmox.WebGUI.Forms.HtmlBox();
            this.btnHideConnectionResult = new Gizmox.WebGUI.Forms.Button();
            this.btnSave = new Gizmox.WebGUI.Forms.Button();
            this.pnlButton = new Gizmox.WebGUI.Forms.Panel();
            this.pnlTestResult = new Gizmox.WebGUI.Forms.Panel();
            this.flpMain = new Gizmox.WebGUI.Forms.FlowLayoutPanel();
            this.pnlUseSMTPServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpConnectionType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpLogin)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.pnlTestResult.SuspendLayout();
            this.flpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // EP
            // 
            this.EP.AutoValidate = Gizmox.WebGUI.Forms.AutoValidate.EnablePreventFocusChange;
            this.EP.BlinkRate = 3;
            this.EP.BlinkStyle = Gizmox.WebGUI.Forms.ErrorBlinkStyle.BlinkIfDifferentError;
            resources.ApplyResources(this.EP, "EP");
            this.EP.Name = "EP";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlUseSMTPServer
            // 
            this.pnlUseSMTPServer.Controls.Add(this.cboConnection);
            this.pnlUseSMTPServer.Controls.Add(this.lblServer);
            this.pnlUseSMTPServer.Controls.Add(this.btnTestConnection);
            this.pnlUseSMTPServer.Controls.Add(this.lblLogin);
            this.pnlUseSMTPServer.Controls.Add(this.lblPassword);
            this.pnlUseSMTPServer.Controls.Add(this.lblConnection);
            this.pnlUseSMTPServer.Controls.Add(this.txtPortNumber);
            this.pnlUseSMTPServer.Controls.Add(this.lblPortNumber);
            this.pnlUseSMTPServer.Controls.Add(this.txtPassword);
            this.pnlUseSMTPServer.Controls.Add(this.txtServer);
            this.pnlUseSMTPServer.Controls.Add(this.txtLogin);
            this.pnlUseSMTPServer.Dock = Gizmox.WebGUI.Forms.DockStyle.Bottom;
            resources.ApplyResources(this.pnlUseSMTPServer, "pnlUseSMTPServer");
            this.pnlUseSMTPServer.Name = "pnlUseSMTPServer";
            // 
            // cboConnection
            // 
            this.cboConnection.AllowDrag = false;
            this.cboConnection.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.Fixed3D;
            this.cboConnection.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("SelectedValue", this.bsCfgSmtpConnectionType, "ConnectionType", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnValidation));
            this.cboConnection.FormattingEnabled = true;
            resources.ApplyResources(this.cboConnection, "cboConnection");
            this.cboConnection.Name = "cboConnection";
            // 
            // bsCfgSmtpConnectionType
            // 
            this.bsCfgSmtpConnectionType.DataSource = typeof(ELVATEC.BL.SystemConfig.SysCfgSmtpConnectionType);
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.Name = "lblServer";
            // 
            // btnTestConnection
            // 
            resources.ApplyResources(this.btnTestConnection, "btnTestConnection");
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // lblLogin
            // 
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.Name = "lblLogin";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblConnection
            // 
            resources.ApplyResources(this.lblConnection, "lblConnection");
            this.lblConnection.Name = "lblConnection";
            // 
            // txtPortNumber
            // 
            this.txtPortNumber.AllowDrag = false;
            this.txtPortNumber.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsCfgSmtpPort, "SmtpPort", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnPropertyChanged, resources.GetObject("txtPortNumber.DataBindings")));
            resources.ApplyResources(this.txtPortNumber, "txtPortNumber");
            this.txtPortNumber.Name = "txtPortNumber";
            // 
            // bsCfgSmtpPort
            // 
            this.bsCfgSmtpPort.DataSource = typeof(ELVATEC.BL.SystemConfig.SysCfgSmtpPort);
            // 
            // lblPortNumber
            // 
            resources.ApplyResources(this.lblPortNumber, "lblPortNumber");
            this.lblPortNumber.Name = "lblPortNumber";
            // 
            // txtPassword
            // 
            this.txtPassword.AllowDrag = false;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            // 
            // txtServer
            // 
            this.txtServer.AllowDrag = false;
            this.txtServer.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsCfgSmtpServer, "SmtpServer", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnPropertyChanged, resources.GetObject("txtServer.DataBindings")));
            resources.ApplyResources(this.txtServer, "txtServer");
            this.txtServer.Name = "txtServer";
            // 
            // bsCfgSmtpServer
            // 
            this.bsCfgSmtpServer.DataSource = typeof(ELVATEC.BL.SystemConfig.SysCfgSmtpServer);
            // 
            // txtLogin
            // 
            this.txtLogin.AllowDrag = false;
            this.txtLogin.DataBindings.Add(new Gizmox.WebGUI.Forms.Binding("Text", this.bsCfgSmtpLogin, "SmtpLogin", true, Gizmox.WebGUI.Forms.DataSourceUpdateMode.OnPropertyChanged, resources.GetObject("txtLogin.DataBindings")));
            resources.ApplyResources(this.txtLogin, "txtLogin");
            this.txtLogin.Name = "txtLogin";
            // 
            // bsCfgSmtpLogin
            // 
            this.bsCfgSmtpLogin.DataSource = typeof(ELVATEC.BL.SystemConfig.SysCfgSmtpLogin);
            // 
            // htmbConnectionResult
            // 
            this.htmbConnectionResult.BorderStyle = Gizmox.WebGUI.Forms.BorderStyle.FixedSingle;
            this.htmbConnectionResult.BorderWidth = new Gizmox.WebGUI.Forms.BorderWidth(2);
            this.htmbConnectionResult.ContentType = "text/html";
            this.htmbConnectionResult.Dock = Gizmox.WebGUI.Forms.DockStyle.Fill;
            this.htmbConnectionResult.Html = "<HTML>No content.</HTML>";
            this.htmbConnectionResult.IsWindowless = true;
            resources.ApplyResources(this.htmbConnectionResult, "htmbConnectionResult");
            this.htmbConnectionResult.Name = "htmbConnectionResult";
            // 
            // btnHideConnectionResult
            // 
            resources.ApplyResources(this.btnHideConnectionResult, "btnHideConnectionResult");
            this.btnHideConnectionResult.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnHideConnectionResult.Name = "btnHideConnectionResult";
            this.btnHideConnectionResult.Click += new System.EventHandler(this.btnHideConnectionResult_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Controls.Add(this.btnSave);
            this.pnlButton.Dock = Gizmox.WebGUI.Forms.DockStyle.Right;
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            // 
            // pnlTestResult
            // 
            this.pnlTestResult.Controls.Add(this.htmbConnectionResult);
            this.pnlTestResult.Controls.Add(this.btnHideConnectionResult);
            resources.ApplyResources(this.pnlTestResult, "pnlTestResult");
            this.pnlTestResult.Name = "pnlTestResult";
            // 
            // flpMain
            // 
            this.flpMain.Controls.Add(this.pnlUseSMTPServer);
            this.flpMain.Controls.Add(this.pnlTestResult);
            this.flpMain.Controls.Add(this.pnlButton);
            this.flpMain.Dock = Gizmox.WebGUI.Forms.DockStyle.Top;
            resources.ApplyResources(this.flpMain, "flpMain");
            this.flpMain.Name = "flpMain";
            // 
            // ConfigurationMailServer
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flpMain);
            this.pnlUseSMTPServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpConnectionType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsCfgSmtpLogin)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.pnlTestResult.ResumeLayout(false);
            this.flpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
