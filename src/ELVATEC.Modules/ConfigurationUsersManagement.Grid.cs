/*
 * Event handlers for the users grid. Selecting or double-clicking a row reads the user id from the
 * first cell and reloads that user through Users.GetById into the shared _selectedUserId and
 * _selectedUser fields. It then refreshes the copy and the delete button, and a double-click also
 * opens the user's data. After binding, each row's status cell gets a coloured present/absent
 * label and a notepad icon that shows the stored absence reason when clicked.
 */
using System;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using ELVATEC.BL;
using ELVATEC.BL.Helpers;
using ELVATEC.Data;

namespace ELVATEC.Modules
{
    public partial class ConfigurationUsersManagement : BaseModule
    {
        private void dgvUsers_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The bare catch swallows every failure, such as the header row's index of -1 or a
            // first cell that is not an int, so the event raises no error.
            try
            {
                DataGridViewRow dr = dgvUsers.Rows[e.RowIndex];
                _selectedUserId = (int)dr.Cells[0].Value;
                _selectedUser = Users.GetById(_selectedUserId);
                SetSelUserCopy();
                SetButtonDeleteVisible();
                ViewUserData(true);
            }
            catch { }
        }

        private void dgvUsers_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedRows[0] throws when nothing is selected, and the catch then leaves the
                // previous selection fields as they were.
                DataGridViewRow dr = dgvUsers.SelectedRows[0];
                _selectedUserId = (int)dr.Cells[0].Value;
                _selectedUser = Users.GetById(_selectedUserId);
                SetSelUserCopy();
                SetButtonDeleteVisible();
            }
            catch { }
        }

        private void chkIsPresent_CheckedChanged(object sender, EventArgs e)
        {
            // The flag is written straight onto the loaded user object as 1 or 0. With no user
            // selected yet, _selectedUser is null and this line throws.
            _selectedUser.usr_is_present = (short)(chkIsPresent.Checked ? 1 : 0);

            DisplayAbsentReasonTxt();
        }

        private void dgvUsers_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            ResourceHandle notePad = new ImageResourceHandle("Common.notePadImg.png");

            ELVATEC.Data.User us = null;
            foreach (DataGridViewRow row in dgvUsers.Rows)
            {
                // The row's bound User comes from the colRefObject column; the code below
                // dereferences it without a null check.
                us = row.Cells[colRefObject.Index].Value as ELVATEC.Data.User;
                int statusColIdx = colStatus.Index;
                DataGridViewCell cell = row.Cells[statusColIdx];
                DataGridViewCellPanel pnl = cell.Panel;

                PictureBox pbxNotePad = new PictureBox();
                pbxNotePad.Name = "pbxNotePad";
                pbxNotePad.Image = notePad;
                pbxNotePad.Size = new Size(18, cell.Size.Height);
                pbxNotePad.SizeMode = PictureBoxSizeMode.CenterImage;
                // The Tag carries the User so notePadClick can read the reason without finding the
                // row again.
                pbxNotePad.Click += notePadClick;
                pbxNotePad.Cursor = Cursors.Hand;
                pbxNotePad.Tag = us;

                Label lblAbsent = new Label();
                lblAbsent.Name = "lnkAbsent";
                lblAbsent.Font = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Underline);
                // The label's Tag holds the row itself, while the icon's Tag holds the user.
                lblAbsent.Tag = row;
                lblAbsent.Dock = DockStyle.Top;
                lblAbsent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lblAbsent.Click += colStatusClick;
                if (us.usr_is_present == (short)1)
                {
                    lblAbsent.Text = "Presente";
                    lblAbsent.ForeColor = Color.Green;
                    pbxNotePad.Visible = false;
                    pbxNotePad.Enabled = false;
                }
                else
                {
                    lblAbsent.Text = "Assente";
                    lblAbsent.ForeColor = Color.Red;
                    // Only absent users with a non-empty reason get a visible, enabled icon.
                    // Present users always have it hidden.
                    if (!string.IsNullOrEmpty(us.usr_absence_reason))
                    {
                        pbxNotePad.Visible = true;
                        pbxNotePad.Enabled = true;
                    }
                    else
                    {
                        pbxNotePad.Visible = false;
                        pbxNotePad.Enabled = false;
                    }
                }

                pnl.Controls.Add(lblAbsent);
                pnl.Controls.Add(pbxNotePad);
                pnl.BackColor = Color.Transparent;
                pnl.Tag = row.Index;
                pnl.Visible = true;

                cell.Colspan = 1;
                cell.Rowspan = 1;
            }
        }

        private void notePadClick(object sender, EventArgs e)
        {
            try
            {
                PictureBox pic = sender as PictureBox;
                ELVATEC.Data.User us = pic.Tag as ELVATEC.Data.User;
                if (us != null)
                {
                    // Both conditions are checked again on the tagged User, so a present user, or
                    // one with an empty reason, shows nothing.
                    if (us.usr_is_present == 0 && !string.IsNullOrEmpty(us.usr_absence_reason))
                    {
                        NotificationHelper.ShowInfo(us.usr_absence_reason, null);
                    }
                }
            }
            catch
            {
            }
        }
    }
}
