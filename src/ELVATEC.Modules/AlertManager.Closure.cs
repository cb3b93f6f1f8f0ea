using System;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.Data;
using telnorix.EntityBase;
using ELVATEC.Controls;
using ELVATEC.BL;

namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {
        /// <summary>
        /// Apre il gestore dettagli tasks
        /// </summary>
        private void OpenTaskDetails(Task selTask)
        {            
            // The task list and button visibility refresh only through the FormClosed handler,
            // after the modal dialog closes.
            TaskDetails taskDetails = new TaskDetails(selTask);
            taskDetails.FormClosed += new Form.FormClosedEventHandler(taskDetails_FormClosed);
            taskDetails.ShowDialog();
        }

        private void taskDetails_FormClosed(object sender, FormClosedEventArgs e)
        {
            //upd. elenco degli incarichi
            DisplayTasksGroup();

            //visibilita pulsanti
            SetButtonsVisibility();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            //testata
            Button btnClose = (Button)sender;
            // The panel opens at its own current X. Y moves to the alert data panel's Y when the
            // button name compares at or after "btnClose1", ignoring case.
            int posX = pnlClose.Location.X;
            int posY = pnlClose.Location.Y;

            if (String.Compare(btnClose.Name, "btnClose1", StringComparison.InvariantCultureIgnoreCase) >= 0)
                posY = pnlAlertData.Location.Y;

            //visualizza nota di chiusura
            ShowClosurePanel(true, posX, posY);
        }

        /// <summary>
        /// gestione visibilita nota di chiusura
        /// </summary>
        private void ShowClosurePanel(bool show, int posX, int posY)
        {
            //pnl
            pnlClose.Visible = show;
            pnlClose.Location = new Point(posX, posY);
            
            // While the closure panel is up, the main panel, the taking-charge panel and the task
            // grid stay disabled. Nothing else can be edited until the note is confirmed or
            // cancelled.
            if (show)
            {
                pnlClose.BringToFront();
                //disabilita interfaccia principale fino a chiusura della segnalazione
                //disabilita pnl principale comprensivo di pnl lista incarichi e tasto prese in carico
                pnlTakingCharge.Enabled = false;
                pnlMain.Enabled = false;

                //disabilita la griglia incarichi
                dgvTasks.Enabled = false;
            }
            else
            {
                //abilita pnl principale comprensivo di pnl lista incarichi e tasto prese in carico
                pnlTakingCharge.Enabled = true;
                pnlMain.Enabled = true;

                //abilita la griglia incarichi
                dgvTasks.Enabled = true;
            }
        }

        private void btnClosureCancel_Click(object sender, EventArgs e)
        {
            //pulizia testo
            txtClosureNote.Text = string.Empty;

            //posizione
            int posY = pnlClose.Location.X;
            // posY holds X and posX holds Y. Passed in this order they give back the panel's
            // current X and Y, so hiding does not move it.
            int posX = pnlClose.Location.Y;

            //nascondi note chiusura
            ShowClosurePanel(false, posY, posX);
        }

        private void btnClosureConfirm_Click(object sender, EventArgs e)
        {
            // Closing is allowed only for a saved alert (key > 0) whose status is at least
            // Presa_In_Carico; otherwise the click does nothing.
            if ((_alertObj != null) && (_alertObj.tal_key > 0) && (_alertObj.tal_status >= (int)EnumExtension.AlertStatus.Presa_In_Carico))
            {
                //reset messaggio di errore
                string messError = null;   

                //se viene inserita una nota di chiusura
                if (!string.IsNullOrEmpty(txtClosureNote.Text))
                {
                    //se l'alert puo essere chiuso
                    _alertObj.tal_modifier_id = _loggedUser.CurrentUser.UserID;
                    // Status, note and modifier are set on the alert before ValidateAndSave, so
                    // the saved record carries the closure.
                    _alertObj.tal_date_last_modify = DateTime.Now;
                    _alertObj.tal_status = (int)EnumExtension.AlertStatus.Chiusura;
                    _alertObj.tal_closure_note = txtClosureNote.Text;
                    if (ValidateAndSave(true))
                    {
                        //scrive nel diario questa azione
                        DateTime diaryDate = DateTime.Now;
                        // The diary uses the alert's saved modification time and falls back to now
                        // only when it is null.
                        DateTime? talModified = _alertObj.tal_date_last_modify;
                        if (talModified != null)
                            diaryDate = talModified.Value;
                            
                        
                        string logMessage = 
                            string.Format("L'utente {0} (login: {1}) ha chiuso la segnalazione '{2}' con questa nota:\r\n {3}\r\n",
                                _loggedUser.CurrentUser.UserRealName,
                                _loggedUser.CurrentUser.Username,
                                _alertObj.tal_subject,
                                _alertObj.tal_closure_note);
                               
                        //scrivi in diario traccia della chiusura dell'incarico (codice evento 2040
                        ELVATEC.BL.Diary.WriteDiaryLog((int)EnumExtension.EventType.CloseAlert, 
                                                    diaryDate,
                                                    _loggedUser.CurrentUser.UserID, 
                                                    _alertObj.tal_civil_protection_event_id, 
                                                    _alertObj.tal_key,
                                                    null, 
                                                    logMessage);

                        //chiusura della segnalazione
                        CloseAlert();
                    }
                    else
                    {
                        // Returning here skips the SetError below, so a failed save leaves the
                        // closure-note error as it was.
                        return;
                    }
                }
                else
                {
                    //imposta messaggio di errore
                    messError = "Occorre inserire una nota di chiusura.";
                }

                //imposta l'errore
                EP.SetError(txtClosureNote, messError);
            }
        }
    }
}
