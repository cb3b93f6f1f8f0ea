using System;
using System.ComponentModel;
///<summary>
///Classe principale del modulo ConfigurationUsersManagement
///</summary>
namespace ELVATEC.Modules
{
	using ELVATEC.Data;
	using ELVATEC.BL;
	using Gizmox.WebGUI.Common;
	using Gizmox.WebGUI.Forms;	
	using System.Collections.Generic;
	using ELVATEC.BL.Helpers;
	using ELVATEC.Base.Helpers;
	using ELVATEC.Base.Enums;
	using Gizmox.WebGUI.Common.Resources;
	using ELVATEC.Controls;
	using ELVATEC.Base;
	using ELVATEC.Modules;

	public  partial class ConfigurationUsersManagement: BaseModule
	{			
        #region Events

		/// <summary>
		/// Persists the selected user only when it has pending changes. A non-empty error text from
		/// Users.Save becomes an exception, which stops the save. On success the user's key is
		/// copied back into _selectedUserId.
		/// </summary>
		protected override void PerformCustomSave(UnitOfWork context)
		{			
						
			if(_selectedUser.IsDirty) 
			{
				string strError = string.Empty;
                Users.Save(_selectedUser, out strError);
                // A null or empty error string means success. Any text throws before
                // _selectedUserId is updated.
                if (!string.IsNullOrEmpty(strError))
                    throw new Exception(strError);
                _selectedUserId = _selectedUser.usr_key;
			}                        
		}

        private void btnSave_Click(object sender, EventArgs e)
        {
            // fdoType is 1 when a user was already selected (non-zero id) and 0 otherwise. It is
            // captured before saving, so the diary choice below reflects the state before the
            // save.
            int fdoType = 0;
            if (_selectedUserId != 0) 
                fdoType = 1;

            // When validation or saving fails, the handler returns here. No diary entry, refresh
            // or final message follows.
            if (!ValidateAndSave(true))
                return;

            bool hasChanges = false;
            bool hasChangesInFunctions = false;
            bool hasChangesInLang = false;
            string fdoDiary = string.Empty;
            // Compares the pre-edit copy with the edited user. It fills fdoDiary with change text
            // that is appended to the log description. Through ref it sets the two flags that
            // drive the function warning and the menu reload below.
            hasChanges = ELVATEC.Data.User.GetChanges(_oldSelectedUser, _selectedUser, _cultureInfo, 1, ref fdoDiary, ref hasChangesInFunctions, ref hasChangesInLang);               

            if (hasChanges)
            {
                // When the logged-in user edited their own record, the cached current user is
                // refreshed first, so the names written in the diary text are the new ones.
                if (_currentUser.UserID == _selectedUser.usr_key)
                    _currentUser = (ELVATEC.BL.User)_loggedUser.RefreshCurrentUserData(_selectedUser);

                //scrive sul registro
                DateTime fdoDate = DateTime.Now;
                string fdoDescription = string.Empty;

                // Editing an existing user (fdoType 1) logs code 5010, while creating a new one
                // logs 5000.
                int logCode = 0;
                if (fdoType == 1)
                {
                    if (_currentUser.UserID == _selectedUser.usr_key)
                        fdoDescription = string.Format("L'utente {0} (login: {1}) ha modificato i propri dati.", _currentUser.UserRealName, _currentUser.Username);
                    else
                        fdoDescription = string.Format("L'utente {0} (login: {2}) ha modificato i dati dell'utente '{1}'.", _currentUser.UserRealName, _selectedUser.UserName, _currentUser.Username);
                    logCode = 5010;
                }
                else
                {
                    fdoDescription = string.Format("L'utente {0} (login: {2}) ha creato un nuovo utente: '{1}'.", _currentUser.UserRealName, _selectedUser.UserName, _currentUser.Username);
                    logCode = 5000;
                }
                fdoDescription += fdoDiary;
                ELVATEC.BL.Diary.WriteDiaryLog(logCode, fdoDate, _currentUser.UserID, null, null, null, fdoDescription);
                
                //warning su modifiche utenti e funzioni
                if (hasChangesInFunctions)
                {
                    List<int> noUsers;
                    // Only the boolean result decides whether to warn; noUsers is not read here.
                    if (!UsersFunctions.CheckUsersFunctionsGrid(out noUsers))
                    {
                        string errMsg = "Non tutte le funzioni sono assegnate ad un utente presente";
                        // Function managers get an OK notice whose callback writes diary code
                        // 4010. Other users are asked Yes/No, and AlertFunctionsManagers logs
                        // their answer.
                        if (_currentUser.IsFunctionsManager)
                            NotificationHelper.ShowConfirm(string.Format("{0}; verificare in Configurazione->Utenti e funzioni.", errMsg), new EventHandler(WarningOnDiary), "Attenzione", MessageBoxButtons.OK);
                        else
                            NotificationHelper.ShowConfirm(string.Format("{0}; si vuole avvisare gli amministratori di funzione?", errMsg), new EventHandler(AlertFunctionsManagers), "Attenzione", MessageBoxButtons.YesNo);
                    }
                }

                // Grid and detail view are reloaded from the saved data before the language check
                // below, as the existing warning requires.
                RefreshData();
                ViewUserData(true);

                //ATTENZIONE!!! va fatto DOPO il refresh che sopra ricarica i dati gia' modificati
                //se sono stati modificati i dati dell'utente loggato, gestisco eventuali cambiamenti limitazioni
                if (hasChangesInLang && _selectedUser.usr_key == _currentUser.UserID)
                {
                    // Runs only when the logged-in user's own record had language changes; the
                    // menu item is then reloaded.
                    bool isManager = false;

                    MenuIDS showModule = MenuIDS.ADMIN_CONFIGURATIONS_USERS;

                    // Users who are not users managers are sent to the module for modifying a user
                    // instead. isManager becomes true only on this branch and is passed to
                    // LoadMenuParams as given.
                    if (!_currentUser.IsUsersManager)
                    {
                        showModule = MenuIDS.ADMIN_CONFIGURATIONS_USERMODIFY;
                        isManager = true;
                    }

                    GlobalEvents.FireLoadMenuItemByID(this, new LoadMenuParams(showModule, true, isManager));
                }
            }

            // Reached after every successful save, whether or not any change was found.
            ShowMessage(true);
        }

        #endregion Events

        #region Private Method

        /// <summary>
        /// Dialog callback for function managers. It writes diary code 4010 recording that the user
        /// saw the grid warning.
        /// </summary>
        protected virtual void WarningOnDiary(object sender, EventArgs e)
        {
            string fdoDescription = string.Format("L'utente {0} (login: {1}) è stato avvisato della non validità della griglia Utenti e Funzioni.", _currentUser.UserRealName, _currentUser.Username);
            ELVATEC.BL.Diary.WriteDiaryLog(4010, DateTime.Now, _currentUser.UserID, null, null, null, fdoDescription);
        }
        protected virtual void AlertFunctionsManagers(object sender, EventArgs e)
        {
            string fdoDescription;
            // The sender is the confirmation form, and its DialogResult carries the user's choice.
            // Yes logs code 4020; any other result logs 4010.
            Form frmWarning = (Form)sender;
            if (frmWarning.DialogResult == DialogResult.Yes)
            {
                fdoDescription = string.Format("L'utente {0} (login: {1}) è stato avvisato della non validità della griglia Utenti e Funzioni e ha scelto di inviare la mail agli amministratori di funzione.", _currentUser.UserRealName, _currentUser.Username);
                ELVATEC.BL.Diary.WriteDiaryLog(4020, DateTime.Now, _currentUser.UserID, null, null, null, fdoDescription);

            }
            else
            {
                fdoDescription = string.Format("L'utente {0} (login: {1}) è stato avvisato della non validità della griglia Utenti e Funzioni e ha scelto di NON inviare la mail agli amministratori di funzione.", _currentUser.UserRealName, _currentUser.Username);
                ELVATEC.BL.Diary.WriteDiaryLog(4010, DateTime.Now, _currentUser.UserID, null, null, null, fdoDescription);
            }
        }

        #endregion Methods

        #region sorting

        /// <summary>
        /// Clicking the current sort column flips the direction. Clicking a different column clears
        /// the old header glyph and keeps the current direction for the new column.
        /// </summary>
        private void dgvUsers_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {           

            DataGridView dgv = (DataGridView)sender;
            DataGridViewColumn cl = dgv.Columns[e.ColumnIndex];
            if (_sortColumn == cl)
            {
                _sortDirection = (_sortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending);
            }
            else
            {
                _sortColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            // The new column is stored before RefreshData reloads the grid, and its header glyph
            // is set afterwards. For example, a second click on the same column turns Ascending
            // into Descending and shows a descending glyph.
            _sortColumn = cl;
            RefreshData();
            _sortColumn.HeaderCell.SortGlyphDirection = (_sortDirection == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending);
        }

        #endregion sorting

        #region Private Methods

        /// <summary>
        /// Makes the clicked row's user the selection: cell 0 holds the integer id and the
        /// colRefObject cell holds the user object.
        /// </summary>
        private void dgvUsers_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Any exception in this block, such as from an out-of-range row index or a non-int
                // id, is swallowed by the empty catch. The remaining steps are then skipped.
                DataGridViewRow dgvRowSelected = dgvUsers.Rows[e.RowIndex];
                _selectedUserId = (int)dgvRowSelected.Cells[0].Value;
                _selectedUser = dgvRowSelected.Cells[colRefObject.Index].Value as ELVATEC.Data.User;
                // Clicking the status cell of a user who is not present (usr_is_present 0) and has
                // an absence reason shows that reason as an info message.
                if (e.ColumnIndex == colStatus.Index && _selectedUser != null && _selectedUser.usr_is_present == 0 && !string.IsNullOrEmpty(_selectedUser.usr_absence_reason))
                {
                    NotificationHelper.ShowInfo(_selectedUser.usr_absence_reason, null);
                }
                SetSelUserCopy();
                SetButtonDeleteVisible();
            }
            catch
            {
                // ignore ed esce
            }            
        }
        #endregion
	}
}
