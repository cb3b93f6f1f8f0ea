/*
 * Assigns the current alert to a civil-protection event and drives the confirmation flow for
 * saving a new task. AssignCPEvent either inserts a new Event built from the text typed in the
 * event combo or takes the selected event's key. With a positive key it marks the alert Processed,
 * saves it, writes a diary entry and switches the form to its assigned layout. Saving a task goes
 * from the save button to CheckAndSaveTask, which validates and then calls SaveTask directly, or
 * defers it to NewTaskProceed through a Yes/No confirmation when the chosen function has no
 * operators.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.BL;
using ELVATEC.BL.Helpers;
using ELVATEC.Base;
using ELVATEC.Data;
using telnorix.Application;
using ELVATEC.Controls;
using telnorix.Base;


namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {
        private void AssignCPEvent()
        {
            // event_key stays 0 when no event is chosen or typed, which skips the update block
            // below; event_descr stays null otherwise, so the final SetError clears the error.
            int event_key = 0;
            var event_descr = (string) null;

            // A SelectedIndex of -1 means the combo text matches no list item, so any typed text
            // becomes the description of a new event.
            if (cboPCEvents.SelectedIndex == -1)
            {
                if (!String.IsNullOrEmpty(cboPCEvents.Text))
                {
                    var eventObj = new Event();
                    eventObj.tce_description = cboPCEvents.Text;
                    eventObj.tce_owner_id = _loggedUser.CurrentUser.UserID;
                    eventObj.tce_modifier_id = _loggedUser.CurrentUser.UserID;
                    eventObj.tce_date_insert = DateTime.Now;
                    eventObj.tce_date_last_modify = DateTime.Now;
                    using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                    {
                        unitOfWork.EventRepository.Insert(eventObj);
                        // tce_key is read only after Save, both for this diary entry and for
                        // event_key below.
                        unitOfWork.Save();
                        var insertDateTime = eventObj.tce_date_insert;
                        // The placeholders are out of order: {1} is the event text and {2} is the
                        // login.
                        var diaryLog = String.Format("L'utente {0} (login: {2}) ha creato l'evento {1}.\r\n",
                                                     _loggedUser.CurrentUser.UserRealName, cboPCEvents.Text,
                                                     _loggedUser.CurrentUser.Username);
                        ELVATEC.BL.Diary.WriteDiaryLog(1000, insertDateTime, _loggedUser.CurrentUser.UserID, eventObj.tce_key,
                                            _alertObj.tal_key, null, diaryLog);
                    }
                    // If the new event's key is not positive, the assignment block below is
                    // skipped and no error message is set.
                    event_key = eventObj.tce_key;
                }
                else
                    event_descr = "Devi scegliere un evento o specificarne uno nuovo";
            }
            else
                event_key = (int) cboPCEvents.SelectedValue;

            if (event_key > 0)
            {
                _alertObj.tal_civil_protection_event_id = event_key;
                _alertObj.tal_status = (int) TALStatus.Processed;
                _alertObj.tal_modifier_id = _loggedUser.CurrentUser.UserID;
                // The timestamp set here is read back through .Value for the diary entry, so it
                // cannot be null at that point.
                _alertObj.tal_date_last_modify = DateTime.Now;
                using (UnitOfWork unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    unitOfWork.AlertRepository.Update(_alertObj);
                    unitOfWork.Save();
                }
                // SetAlertCopy runs only after the updated alert has been saved.
                SetAlertCopy();
                var modifyDateTime = _alertObj.tal_date_last_modify.Value;
                var diaryLogEvent = String.Format("L'utente {0} (login: {3}) ha assegnato la segnalazione '{1}' all'evento {2}.\r\n",
                                                  _loggedUser.CurrentUser.UserRealName,
                                                  _alertObj.tal_subject,
                                                  cboPCEvents.Text,
                                                  _loggedUser.CurrentUser.Username);
                // The details are taken from the form's current controls, so the diary records
                // what is shown on screen.
                diaryLogEvent += "Dettagli della segnalazione:\r\n";
                diaryLogEvent += String.Format("\t\t\t\tEvento:{0}\r\n", cboPCEvents.Text);
                diaryLogEvent += String.Format("\t\t\t\tCompilatore:{0}\r\n", txtOwner.Text);
                diaryLogEvent += String.Format("\t\t\t\tData:{0}\r\n", txtDate.Text);
                diaryLogEvent += String.Format("\t\t\t\tProtocollo:{0}\r\n", txtProtocol.Text);
                diaryLogEvent += String.Format("\t\t\t\tSegnalazione:{0}{1}\r\n",
                                               cboAlertMedia.Text,
                                               (String.IsNullOrEmpty(txtAlertMediaOther.Text))
                                                   ? String.Empty
                                                   : String.Format("({0})", txtAlertMediaOther.Text));
                diaryLogEvent += String.Format("\t\t\t\tOggetto:{0}\r\n", txtSubject.Text);
                diaryLogEvent += String.Format("\t\t\t\tTipologia evento:{0} - {1} {2}\r\n",
                                               cboEventType.Text,
                                               cboEventSubtype.Text,
                                               (String.IsNullOrEmpty(txtAlertEventTypeOther.Text))
                                                   ? String.Empty
                                                   : String.Format("({0})", txtAlertEventTypeOther.Text));
                diaryLogEvent += String.Format("\t\t\t\tLocalizzazione evento:{0}\r\n", txtEventLocation.Text);
                diaryLogEvent += String.Format("\t\t\t\tDescrizione:{0}\r\n", txtDescription.Text);
                ELVATEC.BL.Diary.WriteDiaryLog(2010, modifyDateTime, _loggedUser.CurrentUser.UserID, event_key,
                                    _alertObj.tal_key, null, diaryLogEvent);
                // The combo is replaced by a label showing the chosen event; the label's
                // visibility is always the inverse of the combo's.
                cboPCEvents.Visible = false;
                lblEventDescription.Text = cboPCEvents.Text;
                lblEventDescription.Visible = !cboPCEvents.Visible;

                // Alert data is enabled only when the alert has a positive key.
                EnableAlertData(_alertObj != null && _alertObj.tal_key > 0);
                DisplayTasksGroup();
                SetButtonsVisibility();
            }
            // Runs on every path: it clears the error when an event was selected or created, and
            // shows the message when the combo was left empty.
            EP.SetError(cboPCEvents, event_descr);
        }

        private void btnNewTask_Click(object sender, EventArgs e)
        {
            // The order is: open the panel, lay out the task controls, resize the form, then focus
            // the save button.
            DisplayNewTaskPanel(true);
            ArrangeTasksGui();
            SetFormHeight();
            btnSaveTask.Focus();
        }

        private void btnSaveTask_Click(object sender, EventArgs e)
        {
            CheckAndSaveTask();
        }

        private void CheckAndSaveTask()
        {
            if (!ValidateTaskData()) return;
            // The selected assignee item is cast to FunctionsItem; a null RefObject skips the
            // operator check and goes straight to SaveTask.
            var taskType = (SystemPPCFunction) ((FunctionsItem) cboAssignee.SelectedItem).RefObject;
            // For example, OperatorsNumber 0 shows the confirmation and returns, so the save
            // happens only in NewTaskProceed.
            if (taskType != null && taskType.OperatorsNumber == 0)
            {
                NotificationHelper.ShowConfirm(
                    String.Format(
                        "Attenzione, in questo momento non è presente nessun operatore configurato per la funzione {0}, procedere comunque?",
                        taskType.spf_short_name), NewTaskProceed, Text, MessageBoxButtons.YesNo);
                return;
            }
            SaveTask();
        }

        protected virtual void NewTaskProceed(object sender, EventArgs e)
        {
            // The sender is the confirmation dialog; answers other than Yes leave the task
            // unsaved.
            var dlgMB = (Form) sender;
            if (dlgMB.DialogResult == DialogResult.Yes)
            {
                SaveTask();
            }
        }
    }
}
