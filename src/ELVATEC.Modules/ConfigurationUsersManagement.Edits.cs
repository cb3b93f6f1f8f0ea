/*
 * Flags and the password typed for the selected user are copied straight into that user record as
 * the controls change, while HasPendingChanges reports unsaved work from either the base module or
 * the record itself. Every handler writes to _selectedUser, so it must be set before these events
 * fire.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.Base.AOP;
using ELVATEC.Data;
using ELVATEC.Controls;
using ELVATEC.Base.Helpers;
using telnorix.EntityBase;

namespace ELVATEC.Modules
{
    public partial class ConfigurationUsersManagement : BaseModule
    {
        #region Private Properties
        private bool HasPendingChanges()
        {
            // The non-short-circuit | evaluates both flags, and the result is true when either is
            // set.
            return base.IsDataChanged | _selectedUser.IsDirty;
        }
        #endregion End of Private Properties

        #region Control events
        #region chkIsSysAdmin
        private void chkIsSysAdmin_CheckedChanged(object sender, EventArgs e)
        {
            // Convert.ToInt16 maps a checked box to 1 and an unchecked box to 0.
            _selectedUser.usr_is_sys_admin = Convert.ToInt16(chkIsSysAdmin.Checked);
        }

        #endregion

        #region chkIsUserManager
        private void chkIsUserManager_CheckedChanged(object sender, EventArgs e)
        {
            _selectedUser.usr_is_user_manager = Convert.ToInt16(chkIsUserManager.Checked);
        }

        #endregion

        #region chkIsFunctionManager
        private void chkIsFunctionManager_CheckedChanged(object sender, EventArgs e)
        {
            _selectedUser.usr_is_function_manager = Convert.ToInt16(chkIsFunctionManager.Checked);
        }

        #endregion


        #region txtPassword
        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            //Encrypt Password to prepare to save
            if (!string.IsNullOrEmpty(txtPassword.Text))
            {
                // This runs on every keystroke, re-deriving the stored value from the full text,
                // and an emptied box keeps the previous value.
                _selectedUser.usr_password = PasswordHelper.GenerateSaltPW(txtPassword.Text);
            }
        }

        #endregion

        #endregion
    }
}
