/*
 * Validation checks for the user edit form, each covering one text box. Every method starts from
 * valid with a null message, may set a message and false, then always passes that message to
 * EP.SetError with its own control and returns the flag. Password rules depend on the shared
 * _selectedUserId: the value 0 makes the password mandatory.
 */
using PostSharp.Aspects;
using PostSharp.Extensibility;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;

using ELVATEC.Base;
using ELVATEC.BL;
using ELVATEC.Controls;
using ELVATEC.Data;

using Button = Gizmox.WebGUI.Forms.Button;
using Keys = System.Windows.Forms.Keys;
using TreeView = Gizmox.WebGUI.Forms.TreeView;
using TreeNode = Gizmox.WebGUI.Forms.TreeNode;
using UserControl = Gizmox.WebGUI.Forms.UserControl;
using ComboBox = Gizmox.WebGUI.Forms.ComboBox;
using ListView = Gizmox.WebGUI.Forms.ListView;
using ListViewItem = Gizmox.WebGUI.Forms.ListViewItem;
using TextBox = Gizmox.WebGUI.Forms.TextBox;
using CheckBox = Gizmox.WebGUI.Forms.CheckBox;

namespace ELVATEC.Modules
{
    public partial class ConfigurationUsersManagement : BaseModule
    {
        private bool ValidateAbsenceReason()
        {
            bool ret = true;
            string errMsg = null;
            if (string.IsNullOrEmpty(txtAbsenceReason.Text))
            {
                errMsg = "Occorre specificare il motivo dell'assenza";
                ret = false;
            }
            // SetError runs on both outcomes, so a valid field passes null for this control rather
            // than skipping the call.
            EP.SetError(txtAbsenceReason, errMsg);
            return ret;
        }

        private bool ValidateFirstName()
        {
            bool ret = true;
            string errMsg = null;

            // IsNullOrEmpty only rejects null or "", so a name of spaces passes.
            if (string.IsNullOrEmpty(txtFirstName.Text))
            {
                errMsg = "Occorre specificare il nome";
                ret = false;
            }
            EP.SetError(txtFirstName, errMsg);
            return ret;
        }

        private bool ValidateLastName()
        {
            bool ret = true;
            string errMsg = null;

            if (string.IsNullOrEmpty(txtLastName.Text))
            {
                errMsg = "Occorre specificare il cognome";
                ret = false;
            }
            EP.SetError(txtLastName, errMsg);
            return ret;
        }

        private bool ValidateLogin()
        {
            bool ret = true;
            string errMsg = null;
            int err;

            // Uniqueness is checked only once the login is non-empty.
            if (string.IsNullOrEmpty(txtLogin.Text))
            {
                errMsg = "Occorre specificare la login";
                ret = false;
            }
            else if ((err = Users.CheckUniqueLogin(_selectedUserId, txtLogin.Text, out errMsg)) != 0)
            {
                // Any nonzero result from CheckUniqueLogin counts as a conflict, and the message
                // it returned through errMsg is replaced by this fixed text.
                errMsg = string.Format("La login '{0}' è già usata da un altro utente", txtLogin.Text);
                ret = false;
            }

            EP.SetError(txtLogin, errMsg);
            return ret;
        }

        private bool ValidatePassword()
        {
            bool ret = true;
            string errMsg = null;

            // The password is mandatory only when _selectedUserId is 0: id 0 with an empty box
            // fails, while id 5 with an empty box passes.
            if (_selectedUserId == 0 && string.IsNullOrEmpty(txtPassword.Text))
            {
                errMsg = "Occorre specificare la password.";
                ret = false;
            }

            EP.SetError(txtPassword, errMsg);
            return ret;
        }

        private bool ValidateConfirmPassword()
        {
            bool ret = true;
            string errMsg = null;

            // The confirmation is compared only when a password is typed: an empty password passes
            // whatever the confirm box holds, while "abc" against "abd" fails.
            if (!string.IsNullOrEmpty(txtPassword.Text) && txtPassword.Text != txtPasswordConfirm.Text)
            {
                errMsg = "Conferma password e Password non sono uguali";
                ret = false;
            }

            EP.SetError(txtPasswordConfirm, errMsg);
            return ret;
        }
    }
}
