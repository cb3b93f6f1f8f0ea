/*
 * Changes the current user's password: Save checks the session, loads the user in its own unit of
 * work, validates the three fields, stores the PasswordHelper.GenerateSaltPW value and closes with
 * OK; Cancel just closes.
 */
using System;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.Base.Helpers;
using ELVATEC.BL;
using ELVATEC.Data;
using telnorix.Base;

namespace ELVATEC.Modules
{
    /// <summary>
    /// Cambio password dell'utente collegato (aperta da MyAccountGeneral)
    /// </summary>
    public class MyAccountPassword : Form
    {
        private Label lblOldPassword;
        private TextBox txtOldPassword;
        private Label lblNewPassword;
        private TextBox txtNewPassword;
        private Label lblConfirmPassword;
        private TextBox txtConfirmPassword;
        private Button btnSave;
        private Button btnCancel;
        private ELVATEC.Controls.ErrorProvider EP;

        public MyAccountPassword()
        {
            InitializeComponent();
            // EP is created in InitializeComponent, so its owner can only be set after that call.
            EP.SetOwnerForm(this);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // CheckSession is called before the user's id is read from CurrentUser.
            ILogonHandler loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            loggedUser.CheckSession();
            using (UnitOfWork context = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                ELVATEC.Data.User user = context.UserRepository.GetByID(loggedUser.CurrentUser.UserID);
                string error = null;
                // Checks run in order and only the first failure is reported; e.g. a wrong old
                // password with an empty new one shows just the old-password error.
                TextBox errorControl = txtOldPassword;
                if (!PasswordHelper.Validate(user.usr_password, txtOldPassword.Text))
                {
                    error = Resources.Error_Field_Old_Password_is_in;
                }
                else if (string.IsNullOrEmpty(txtNewPassword.Text))
                {
                    error = Resources.Error_Field_New_Password_is_re;
                    errorControl = txtNewPassword;
                }
                else if (txtNewPassword.Text != txtConfirmPassword.Text)
                {
                    error = Resources.Error_You_haven_t_correctly_CO;
                    errorControl = txtConfirmPassword;
                }
                // All three errors are cleared first, so a message from an earlier click does not
                // stay beside a field that is now valid.
                EP.SetError(txtOldPassword, null);
                EP.SetError(txtNewPassword, null);
                EP.SetError(txtConfirmPassword, null);
                if (error != null)
                {
                    EP.SetError(errorControl, error);
                    errorControl.Focus();
                    // Returning here skips the save and keeps the dialog open for another try.
                    return;
                }
                // The field gets the GenerateSaltPW result, not the typed text; Update marks the
                // user modified and Save writes it.
                user.usr_password = PasswordHelper.GenerateSaltPW(txtNewPassword.Text);
                context.UserRepository.Update(user);
                context.Save();
            }
            // Reached only after the save, once the unit of work has been disposed.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblOldPassword = new Label() { Name = "lblOldPassword", Text = "Vecchia password", Location = new System.Drawing.Point(10, 15), AutoSize = true };
            this.txtOldPassword = new TextBox() { Name = "txtOldPassword", PasswordChar = '*', Location = new System.Drawing.Point(150, 12), Size = new System.Drawing.Size(150, 20) };
            this.lblNewPassword = new Label() { Name = "lblNewPassword", Text = "Nuova password", Location = new System.Drawing.Point(10, 45), AutoSize = true };
            this.txtNewPassword = new TextBox() { Name = "txtNewPassword", PasswordChar = '*', Location = new System.Drawing.Point(150, 42), Size = new System.Drawing.Size(150, 20) };
            this.lblConfirmPassword = new Label() { Name = "lblConfirmPassword", Text = "Conferma password", Location = new System.Drawing.Point(10, 75), AutoSize = true };
            this.txtConfirmPassword = new TextBox() { Name = "txtConfirmPassword", PasswordChar = '*', Location = new System.Drawing.Point(150, 72), Size = new System.Drawing.Size(150, 20) };
            this.btnSave = new Button() { Name = "btnSave", Text = "Salva", Location = new System.Drawing.Point(150, 105) };
            this.btnCancel = new Button() { Name = "btnCancel", Text = "Annulla", Location = new System.Drawing.Point(230, 105) };
            this.EP = new ELVATEC.Controls.ErrorProvider() { Name = "EP", Visible = false };
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.Controls.AddRange(new Control[] { this.lblOldPassword, this.txtOldPassword, this.lblNewPassword, this.txtNewPassword,
                this.lblConfirmPassword, this.txtConfirmPassword, this.btnSave, this.btnCancel, this.EP });
            this.Name = "MyAccountPassword";
            this.Text = "Cambio password";
            this.Size = new System.Drawing.Size(330, 175);
        }

        #endregion
    }
}
