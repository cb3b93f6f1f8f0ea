/*
 * Handles the user-management screen's button actions: viewing, creating and deleting a user, plus
 * validating the form. The selection lives in _selectedUserId and _selectedUser. ViewUserData
 * loads the user or builds a new one from that id, binds it to bsUser, and sets the capability
 * panels and the detail panel's visibility. Delete first asks a Yes/No confirmation, and its
 * callback deletes the user, writes a diary entry, resets the id, refreshes and hides the panel.
 * New clears the password boxes and zeroes the id before ViewUserData so a blank user is bound.
 */
using System;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using ELVATEC.Data;
using ELVATEC.BL;
using ELVATEC.BL.Helpers;

namespace ELVATEC.Modules
{
    public partial class ConfigurationUsersManagement : BaseModule
    {
          #region Eventi form

        private void btnView_Click(object sender, EventArgs e)
        {
            // Acts only when exactly one row is selected, so zero or several selected rows do
            // nothing.
            if (dgvUsers.SelectedRows.Count == 1)
            {
                ViewUserData(true);
            }
        }

        private void ViewUserData(bool show)
        {
            // An id above zero loads the stored user, and zero or a negative id binds a fresh
            // empty User.
            if (this._selectedUserId > 0)
            {
                this._selectedUser = Users.GetById(this._selectedUserId);
            }
            else
            {
                this._selectedUser = new ELVATEC.Data.User();
            }
            this.bsUser.DataSource = this._selectedUser;

            // Abilita i paneli capability
            this.pnlIsSysAdmin.Enabled = true;
            this.pnlIsUserManager.Enabled = true;
            this.pnlIsFunctionManager.Enabled = true;

            // Nasconde (disabilita) i capability gia assegnati all'utente, se non dispone del relativo permesso
            if (this._selectedUser.usr_is_sys_admin == 1)
            {
                // When the flag is 1, CheckCapability decides whether the panel stays enabled;
                // otherwise the panel keeps the enabled state set above. Codes 2 and 3 below
                // follow the same pattern.
                this.pnlIsSysAdmin.Enabled = Users.CheckCapability(this._selectedUser, 1);
            }
            if (this._selectedUser.usr_is_user_manager == 1)
            {
                this.pnlIsUserManager.Enabled = Users.CheckCapability(this._selectedUser, 2);
            }
            if (this._selectedUser.usr_is_function_manager == 1)
            {
                this.pnlIsFunctionManager.Enabled = Users.CheckCapability(this._selectedUser, 3);
            }

            this.pnlUserData.Visible = show;

            DisplayAbsentReasonTxt();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With no user selected (id 0), no confirmation is shown.
            if (this._selectedUserId != 0)
            {
                NotificationHelper.ShowConfirm(string.Format("Sicuro di voler cancellare {0}?", this._selectedUser.UserName),
                    new EventHandler(this.DeleteUserConfirm), this.Text, MessageBoxButtons.YesNo);
            }
        }

        private void DeleteUserConfirm(object sender, EventArgs e)
        {
            // The confirmation callback receives the message form as sender, and its DialogResult
            // says which button was pressed.
            Form msgForm = (Form)sender;

            if (msgForm.DialogResult == DialogResult.Yes)
            {
                string error = string.Empty;

                int ret = Users.Delete(this._selectedUser, this._currentUser.UserID, out error);

                // Only a return of 0 counts as success; any other value skips the diary entry and
                // the refresh.
                if (ret == 0)
                {
                    #region DiaryLog

                    DateTime logDate = DateTime.Now;
                    string logMessage = string.Empty;
                    int templateId = 5020;

                    // Scrittura nel diario
                    logMessage = string.Format("L'utente {0} (login: {2}) ha eliminato l'utente {1}.", this._currentUser.UserRealName, this._selectedUser.UserName, this._currentUser.Username);

                    ELVATEC.BL.Diary.WriteDiaryLog(
                        templateId,
                        logDate,
                        this._currentUser.UserID,
                        null,
                        null,
                        null,
                        logMessage);

                    #endregion

                    base.ShowMessage(true);
                    // Resetting the id before ViewUserData(false) binds an empty User in place of
                    // the deleted one and hides the detail panel.
                    this._selectedUserId = 0;
                    this.RefreshData();
                    this.ViewUserData(false);
                }
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            this.txtPassword.Text = string.Empty;
            this.txtPasswordConfirm.Text = string.Empty;

            this._selectedUserId = 0;
            this.ViewUserData(true);
            this.SetSelUserCopy();
        }

        #endregion

        protected override bool ValidateAll()
        {
            bool ret = true;
            
            // The &= operator still runs every validator after a failure, so each field reports
            // its own error; ret stays true only if all pass.
            ret &= this.ValidateFirstName();

            ret &= this.ValidateLastName();

            ret &= this.ValidateLogin();

            ret &= this.ValidatePassword();

            ret &= this.ValidateConfirmPassword();

            // The absence reason is validated only while its textbox is visible.
            if(this.txtAbsenceReason.Visible)
            ret &= this.ValidateAbsenceReason();

            return ret;
        }
    }
}
