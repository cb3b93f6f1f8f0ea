/*
 * Toggles a user's presence from a status label in the user grid, saves the change through a unit
 * of work, then updates the label and a note icon beside it. It also copies edits from the detail
 * text boxes into the selected user. The handlers share `_selectedUser`: `colStatusClick` assigns
 * it from the clicked row, and every `TextChanged` handler writes into whichever user it holds at
 * that moment.
 */
using System;
using System.Web;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.Data;
using telnorix.Base;
using telnorix.EntityBase;
using Unity;

using ELVATEC.BL;

namespace ELVATEC.Modules
{
    public partial class ConfigurationUsersManagement : BaseModule
    {
        #region usrIsPresent
        private void colStatusClick(object sender, EventArgs e)
        {
            try
            {
                Label btn = sender as Label;
                // The label's `Tag` carries its grid row, and that row's reference-object cell
                // holds the `User` entity being toggled.
                DataGridViewRow selectedRow = btn.Tag as DataGridViewRow;

                selectedRow.Selected = true;

                _selectedUser = selectedRow.Cells[this.colRefObject.Index].Value as ELVATEC.Data.User;

                // Flips the flag between 0 and 1: a value of 1 becomes 1 - 1 = 0, and 0 becomes 1.
                // Any other stored value would not map into that range, so a 2 becomes -1.
                _selectedUser.usr_is_present = (short)(1 - _selectedUser.usr_is_present); 
                try
                {
                    using (UnitOfWork dataAccess = UnityHelper.Container.Resolve<UnitOfWork>())
                    {
                        dataAccess.UserRepository.Update (_selectedUser);
                        dataAccess.Save();
                    }
                }
                catch (Exception ex)
                {
                    // Applying the same flip again restores the value held before the click, so
                    // the entity matches what is stored. The early return leaves the label
                    // unchanged.
                    _selectedUser.usr_is_present = (short)(1 - _selectedUser.usr_is_present);
                    MessageBox.Show(ex.Message);
                    return;
                }

                if (_selectedUser.usr_is_present == 1) //present
                {
                    btn.Text = "Presente";
                    btn.ForeColor = Color.Green;

                    if (btn.Parent.Controls["pbxNotePad"] != null)
                    {
                        btn.Parent.Controls["pbxNotePad"].Visible = false;
                        btn.Parent.Controls["pbxNotePad"].Enabled = false;
                    }
                }
                else //absent
                {
                    btn.Text = "Assente";
                    btn.ForeColor = Color.Red;

                    // When the user is absent, the note icon appears only if an absence reason is
                    // recorded.
                    if (btn.Parent.Controls["pbxNotePad"] != null && ! string.IsNullOrEmpty(_selectedUser.usr_absence_reason))
                    {
                        btn.Parent.Controls["pbxNotePad"].Visible = true;
                        btn.Parent.Controls["pbxNotePad"].Enabled = true;
                    }
                    else
                    {
                        btn.Parent.Controls["pbxNotePad"].Visible = false;
                        btn.Parent.Controls["pbxNotePad"].Enabled = false;
                    }
                }

                //refresh data grid
                if (pnlUserData.Visible)
                    ViewUserData(true);
            }
            catch { }
        }
        #endregion

        #region editing user data
        private void txtFirstName_TextChanged(object sender, EventArgs e)
        {
            // These handlers only change the in-memory entity, and none of them saves it.
            _selectedUser.usr_firstname = this.txtFirstName.Text;
        }

        private void txtLastName_TextChanged(object sender, EventArgs e)
        {
            _selectedUser.usr_lastname = this.txtLastName.Text;
        }

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {
            _selectedUser.usr_email = this.txtEmail.Text;
        }

        private void txtMobileNumber_TextChanged(object sender, EventArgs e)
        {
            _selectedUser.usr_mobile_number = this.txtMobileNumber.Text;
        }

        private void txtLogin_TextChanged(object sender, EventArgs e)
        {
            _selectedUser.usr_login = this.txtLogin.Text;
        }

        private void txtAbsenceReason_TextChanged(object sender, EventArgs e)
        {
            _selectedUser.usr_absence_reason = this.txtAbsenceReason.Text;
        }
        #endregion
    }
}
