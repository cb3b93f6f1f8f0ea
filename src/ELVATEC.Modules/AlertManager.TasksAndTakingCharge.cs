/*
 * Handles tasks and taking charge for the alert shown in the module. Clicks on the task grid open
 * a task's details. SaveTask stores the prepared _newTaskObj and then its first detail record, in
 * two separate units of work, writes a diary entry and rebuilds the task grid and layout.
 * ValidateTaskData checks the assignee and description inputs. btnTakingCharge_Click moves an
 * alert from status 1 to status 2 through SetOwner and logs it.
 */
using System;
using System.Linq;
using System.Web;

using ELVATEC.Data;
using ELVATEC.BL;
using ELVATEC.Controls;

using telnorix.Application;
using telnorix.Base;

using Unity;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Documents;
using Gizmox.WebGUI.Forms;

using PostSharp;
using PostSharp.Aspects;

namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {
        #region UI

        #region Events
        private void dgvTasks_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Any exception raised while looking up the row or its task object, such as an
            // out-of-range row index, is caught by the empty catch and ignored.
            try
            {
                DataGridViewRow _currRow = this.dgvTasks.Rows[e.RowIndex];
                Task _taskObj = _currRow.Cells[this.colTaskObj.Index].Value as Task;
                // A single click opens details only from the Open column; clicks on other columns
                // do nothing.
                if (e.ColumnIndex == this.colOpen.Index)
                    OpenTaskDetails(_taskObj);
            }
            catch { }
        }

        private void dgvTasks_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow _currRow = this.dgvTasks.Rows[e.RowIndex];
                Task _taskObj = _currRow.Cells[this.colTaskObj.Index].Value as Task;
                // Unlike a single click, a double click on any column opens the task.
                OpenTaskDetails(_taskObj);
            }
            catch { }            
        }
        #endregion

        
        #endregion

        #region Methods
        private void SaveTask()
        {
            try
            {
                // set task properties
                this._newTaskObj.tta_alert_id = this._alertObj.tal_key;
                this._newTaskObj.tta_insert_date = DateTime.Now;
                this._newTaskObj.tta_creator_id = this._loggedUser.CurrentUser.UserID;
                this._newTaskObj.tta_status = 1; // ASSEGNAZIONE NUOVA
                // The int cast needs a selected assignee; ValidateTaskData checks SelectedIndex
                // for exactly this case.
                this._newTaskObj.tta_function_id = (int)this.cboAssignee.SelectedValue;

                // save a new task object
                using (UnitOfWork unit = UnityContainerExtensions.Resolve<UnitOfWork>(UnityHelper.Container))
                {
                    unit.TaskRepository.Insert(this._newTaskObj);
                    unit.Save();
                }

                // set task detail properties
                Data.TaskDetail activity = new Data.TaskDetail();
                // Read after the first unit has saved, so the detail record points at the task
                // just inserted; it must not come before that save.
                activity.ttd_task_id = this._newTaskObj.tta_key;
                activity.ttd_user_id = this._loggedUser.CurrentUser.UserID;
                activity.ttd_date_insert = DateTime.Now;
                // The first detail entry repeats the status the task was created with, keeping the
                // task and its history in step.
                activity.ttd_taskstatus_id = this._newTaskObj.tta_status;
                activity.ttd_message = String.Empty;

                // save a new task detail object
                using (UnitOfWork unit = UnityContainerExtensions.Resolve<UnitOfWork>(UnityHelper.Container))
                {
                    unit.TaskDetailRepository.Insert(activity);
                    unit.Save();
                }

                DateTime _currentDate = this._newTaskObj.tta_insert_date;
                // The placeholders are out of argument order: {3} takes the fourth argument, the
                // login, while {1} is the assignee text and {2} the alert subject.
                String _logMessage = String.Format("L'utente {0} (login: {3}) ha assegnato alla funzione {1} una nuova azione per la segnalazione '{2}':", this._loggedUser.CurrentUser.UserRealName, this.cboAssignee.Text, this._alertObj.tal_subject, this._loggedUser.CurrentUser.Username);
                _logMessage += String.Format("\r\n{0}\r\n", this._newTaskObj.tta_description);
                // This entry carries the alert's civil protection event id, the alert key and the
                // new task key.
                ELVATEC.BL.Diary.WriteDiaryLog(3000, _currentDate, this._loggedUser.CurrentUser.UserID, this._alertObj.tal_civil_protection_event_id, this._alertObj.tal_key, this._newTaskObj.tta_key, _logMessage);

                // visualised data on grid
                this.ShowMessage(true);
                // The grid is reloaded from storage rather than updated in place, so it shows
                // exactly what was saved.
                this.bsTasks.DataSource = Tasks.Get(this._alertObj.tal_key, this._cultureInfo);
                this.dgvTasks.Visible = (this.dgvTasks.RowCount > 0);
                this.btnNewTask.Visible = this.dgvTasks.Visible;
                // With no rows, the grid and the new-task button are hidden and the new-task panel
                // is shown instead.
                this.DisplayNewTaskPanel(!this.dgvTasks.Visible);
                this.ArrangeTasksGui();
                this.SetButtonsVisibility();
                this.SetFormHeight();
            }
            catch { throw; }
        }

        private bool ValidateTaskData()
        {
            bool _result = false;
            try
            {
                // Both checks always run, so each control gets its own error state. For example,
                // no assignee and an empty description flag both controls and return false.
                bool _isValid = true;
                String _errMessage = null;

                // RESPONSABILE (ASSEGNATARIO)
                if (this.cboAssignee.SelectedIndex == -1)
                {
                    _isValid = false;
                    _errMessage = "Occorre selezionare un assegnatario";
                }
                // A null message clears any error left on the control by an earlier validation.
                EP.SetError(this.cboAssignee, _errMessage);

                // DESCRIZIONE DELL'AZIONE
                _errMessage = null;
                if (String.IsNullOrEmpty(this.txtTaskDescription.Text))
                {
                    _isValid = false;
                    _errMessage = "Occorre specificare una azione.";
                }
                EP.SetError(this.txtTaskDescription, _errMessage);

                _result = _isValid;
            }
            catch { throw; }
            return _result;
        }

        private void SetOwner()
        {
            try
            {
                // set alert properties 
                this._alertObj.tal_modifier_id = this._loggedUser.CurrentUser.UserID;
                this._alertObj.tal_date_last_modify = DateTime.Now;
                this._alertObj.tal_status = 2; // INCARICO

                // update the alert object
                using (UnitOfWork unit = UnityContainerExtensions.Resolve<UnitOfWork>(UnityHelper.Container))
                {
                    // Update is queued only when the alert reports changes, but Save is called
                    // either way.
                    if (this._alertObj.IsDirty)
                        unit.AlertRepository.Update(this._alertObj);

                    unit.Save();
                }
                this.ShowMessage(true);
            }
            catch { throw; }
        }
        #endregion

        private void btnTakingCharge_Click(object sender, EventArgs e)
        {
            try
            {
                // Only a stored alert (key above zero) in status 1 can be taken in charge; any
                // other state makes the click do nothing.
                if ((this._alertObj != null) && (this._alertObj.tal_key > 0) && (this._alertObj.tal_status == 1))
                {
                    // SetOwner sets status 2, so a repeated click fails the guard above and writes
                    // no second log entry.
                    this.SetOwner();
                    this.pnlTakingCharge.Visible = false;
                    this.SetButtonsVisibility();

                    // write diary log
                    DateTime _currentDate = DateTime.Now;
                    String _logMessage = String.Format("L'utente {0} (login: {2}) ha preso in carico la segnalazione '{1}'.\r\n", this._loggedUser.CurrentUser.UserRealName, this._alertObj.tal_subject, this._loggedUser.CurrentUser.Username);
                    // This entry passes null for the event and task ids, unlike the task entry in
                    // SaveTask.
                    ELVATEC.BL.Diary.WriteDiaryLog(2030, _currentDate, this._loggedUser.CurrentUser.UserID, null, this._alertObj.tal_key, null, _logMessage);
                }
            }
            catch { throw; }
        }
    }
}
