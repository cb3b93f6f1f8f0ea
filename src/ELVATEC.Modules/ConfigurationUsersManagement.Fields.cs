/*
 * Declares the controls and state of a users-management module: a user grid with its columns, two
 * binding sources, and the text boxes, check boxes and panels for one user's details. The
 * remaining fields hold the selected user, culture, logon handler, current user, user list and
 * sort state. Dispose releases the components container and then the base module.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.BL;
using ELVATEC.Controls;
using ELVATEC.Data;
using telnorix.Application;
using telnorix.EntityBase;

namespace ELVATEC.Modules
{
    public partial class ConfigurationUsersManagement : BaseModule
    {
        /// <summary>
        /// Dispose only touches this container when it is non-null.
        /// </summary>
        private IContainer components = null;
        private DataGridView dgvUsers;
        private Button btnView;
        private Button btnNew;
        private Panel pnlUserData;
        private Button btnDelete;
        private Panel pnlUsersSearch;
        private Label lblFirstName;
        private TextBox txtFirstName;
        private Button btnSave;
        private Label lblIsUserManager;
        private Label lblIsFunctionManager;
        private Label lblIsSysAdmin;
        private Label lblIsPresent;
        private CheckBox chkIsFunctionManager;
        private CheckBox chkIsUserManager;
        private CheckBox chkIsSysAdmin;
        private CheckBox chkIsPresent;
        private Label lblPassword;
        private TextBox txtPassword;
        private TextBox txtLogin;
        private Label lblLogin;
        private TextBox txtMobileNumber;
        private Label lblMobileNumber;
        private Label lblEmail;
        private TextBox txtEmail;
        private TextBox txtLastName;
        private Label lblLastName;
        private TextBox txtPasswordConfirm;
        private Label lblPasswordConfirm;
        /// <summary>
        /// Qualified so that it resolves to the ELVATEC.Controls type rather than any same-named
        /// type from the imported namespaces.
        /// </summary>
        private ELVATEC.Controls.ErrorProvider EP;
        private Panel pnlIsSysAdmin;
        private Panel pnlIsUserManager;
        private Panel pnlIsFunctionManager;
        private BindingSource bsUsersList;
        private DataGridViewTextBoxColumn colId;
        private DataGridViewTextBoxColumn colUserName;
        private DataGridViewTextBoxColumn colStatus;
        private DataGridViewTextBoxColumn colEmail;
        private DataGridViewTextBoxColumn colMobileNumber;
        private DataGridViewTextBoxColumn colIsSysAdmin;
        private DataGridViewTextBoxColumn colIsUserManager;
        private DataGridViewTextBoxColumn colIsFunctionManager;
        private DataGridViewTextBoxColumn colRefObject;
        private DataGridViewTextBoxColumn colLoggedIn;
        private Label lblAbsenceReason;
        private TextBox txtAbsenceReason;
        private BindingSource bsUser;

        /// <summary>
        /// Starts at -1 rather than the int default of 0.
        /// </summary>
        private int _selectedUserId = -1;
        /// <summary>
        /// Both ELVATEC.Data and ELVATEC.BL are imported and each has a User type (see the BL user
        /// field below), so a bare User would be ambiguous.
        /// </summary>
        private ELVATEC.Data.User _selectedUser;
        private ELVATEC.Data.User _oldSelectedUser;
        private CultureInfo _cultureInfo;
        private ILogonHandler _loggedUser;
        private ELVATEC.BL.User _currentUser;

        /// <summary>
        /// The list and the two sort fields below hold the grid's rows and its current sort column
        /// and direction.
        /// </summary>
        private List<UsersItem> _usersList;
        private ListSortDirection _sortDirection;
        private DataGridViewColumn _sortColumn;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, the call comes from a finalizer, and managed objects must
            // not be touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the base module can release its own
            // resources.
            base.Dispose(disposing);
        }
    }
}
