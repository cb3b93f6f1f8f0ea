/*
 * Runs the user-management screen. InitData resolves the logged-on user, checks the session, sets
 * the default sort to user name ascending and calls RefreshData. RefreshData reloads the users,
 * reselects the previously chosen row by id, resizes the grid for the browser and recomputes
 * control positions from pixel coordinates. The fields _selectedUserId, _selectedUser and
 * _currentUser are shared by the selection, the delete-button state and the undo snapshot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.BL;
using PostSharp.Aspects;
using ELVATEC.Data;
using ELVATEC.Controls;
using ELVATEC.Base.Helpers;
using Unity;
using telnorix.Base;

namespace ELVATEC.Modules
{
    public partial class ConfigurationUsersManagement : BaseModule
    {
        public ConfigurationUsersManagement()
        {
            // The culture is applied before InitializeComponent, so it is already in effect while
            // the controls are created.
            _cultureInfo = VWGContext.Current.CurrentUICulture;
            Context.CurrentUICulture = _cultureInfo;
            InitializeComponent();
            //Associenza il form corrente agli errori per il controllo ortogranfico
            EP.SetOwnerForm(this);
        }

        protected override void InitData()
        {
            _loggedUser = UnityHelper.Container.Resolve<ILogonHandler>();
            _currentUser = (ELVATEC.BL.User)_loggedUser.CurrentUser;
            //Verifica i diritti dell'utente
            _loggedUser.CheckSession();
            _sortColumn = colUserName;
            _sortDirection = ListSortDirection.Ascending;
            // RefreshData reads _sortColumn.Name and _currentUser.UserID, so both must be set
            // before this call.
            RefreshData();

            // With an empty grid the search panel is hidden and the user-data panel is shown in
            // its place.
            pnlUsersSearch.Visible = (dgvUsers.RowCount > 0);
            pnlUserData.Visible = !pnlUsersSearch.Visible;
            // Example: a search panel at Y=10 with height 400 puts the data panel at Y=410;
            // otherwise it stays at Y=30.
            int _y = 30;
            if (pnlUsersSearch.Visible)
                _y = pnlUsersSearch.Location.Y + pnlUsersSearch.Size.Height;
            pnlUserData.Location = new Point(pnlUserData.Location.X, _y);
            // The header glyph matches the default ascending sort set above.
            _sortColumn.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
            dgvUsers.Focus();            
            
        }

        protected override bool IsDataChanged
        {
            get {
                // Always reports that no changes are pending.
                return false;
            }
        }

        private void DisplayAbsentReasonTxt()
        {
            txtAbsenceReason.Visible = !chkIsPresent.Checked;
            lblAbsenceReason.Visible = txtAbsenceReason.Visible;

            if(!txtAbsenceReason.Visible)
                txtAbsenceReason.Text = string.Empty;

            // Example: a checkbox at Y=200 with height 20 and a 25-pixel button gives 200+20+25+20
            // = 265.
            int _height = pnlUserData.Height;
            if (txtAbsenceReason.Visible)
                _height = txtAbsenceReason.Location.Y + txtAbsenceReason.Height;
            else
                _height = chkIsPresent.Location.Y + chkIsPresent.Height;
            _height += btnSave.Height + 20;
            pnlUserData.Size = new Size(pnlUserData.Width, _height);

            // The save button sits 10 pixels below the last visible control, e.g. at Y=230 for the
            // checkbox above.
            int _y = btnSave.Location.Y;
            if (txtAbsenceReason.Visible)
                _y = txtAbsenceReason.Location.Y + txtAbsenceReason.Height;
            else
                _y = chkIsPresent.Location.Y + chkIsPresent.Height;
            _y += 10;
            btnSave.Location = new Point(btnSave.Location.X, _y);
        }

        private void RefreshData()
        {
            // Captured before the reload so the same record can be reselected afterwards.
            int _idElemento = _selectedUserId;
            _usersList = ELVATEC.BL.Users.Get(_cultureInfo, _sortColumn.Name, _sortDirection);
            bsUsersList.DataSource = _usersList;
            dgvUsers.DataSource = bsUsersList.DataSource;

            //Selezione la riga con il record cliccato
            foreach (DataGridViewRow _row in dgvUsers.Rows)
            {
                // Cell values are cast to int. Only the first match is selected; if no id matches,
                // no row is selected.
                if ((int)_row.Cells[colId.Index].Value == _idElemento)
                {
                    _row.Selected = true;
                    break;
                }
            }

            //Imposta dinamicamente la griglia in base al browser che sta accedendo
            DataGridHelper.SetSize(dgvUsers, 300, Context.HttpContext.Request.UserAgent);
            //Imposta la posizione dei bottoni dopo la griglia
            int _yBnt = dgvUsers.Location.Y + dgvUsers.Height + 10;
            btnNew.Location = new Point(btnNew.Location.X, _yBnt);
            btnDelete.Location = new Point(btnDelete.Location.X, _yBnt);
            btnView.Location = new Point(btnView.Location.X, _yBnt);

            // The search panel ends 10 pixels below the buttons.
            pnlUsersSearch.Size = new Size(pnlUsersSearch.Width, btnNew.Location.Y + btnNew.Height + 10);

            int _y = 30;
            if (pnlUsersSearch.Visible)
                _y = pnlUsersSearch.Location.Y + pnlUsersSearch.Size.Height;
            pnlUserData.Location = new Point(pnlUserData.Location.X, _y);
            // The snapshot is taken after the reload, from the current _selectedUser.
            SetSelUserCopy();
            SetButtonDeleteVisible();
            DisplayAbsentReasonTxt();
        }

        private void SetButtonDeleteVisible()
        {
            // Delete requires more than one row, a selected user other than the logged-on user,
            // and the delete capability.
            btnDelete.Enabled = dgvUsers.Rows.Count > 1 && _selectedUserId != _currentUser.UserID
                        && ELVATEC.BL.Users.CheckCapability(_selectedUser, UserCapability.delete);
        }

        //Presa un'immagine della situazione per eventuale Undo
        private void SetSelUserCopy()
        {
            // The copy in _oldSelectedUser is the state kept for undo.
            _oldSelectedUser = ObjectCopier.Clone<ELVATEC.Data.User>(_selectedUser);
        }
    }
}
