/*
 * Handles the event section of the alert form: renaming the event linked to the alert, greying its
 * controls when the panel is disabled, resetting the form, and switching the workplace to the
 * to-do list. Renaming is a two-step flow driven by btnModify: the first click swaps the label for
 * a text box, the second calls SaveCPEvent. SaveCPEvent checks that the text is filled in and not
 * used by another event, stores it with the modifier and time, writes a diary entry and refreshes
 * the panel. The _cpEvent field tells the click handler whether the save went through.
 */
namespace ELVATEC.Modules
{
    using System;
    using System.Linq;
    using System.Drawing;
    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Forms;
    using Unity;
    using telnorix.Application;
    using telnorix.Application.Interfaces;
    using telnorix.Base;
    using ELVATEC.Controls;
    using ELVATEC.BL;
    using ELVATEC.Data;

    public partial class AlertManager : BaseModule
    {
        private void CloseAlert()
        {
            var myAM = UnityHelper.Container.Resolve<ToDoList>();

            // Unloading first leaves the to-do list as the only loaded module; it is started only
            // after it has been loaded.
            base.HostWorkplace.UnloadAllModules();
            base.HostWorkplace.LoadModule(myAM);
            myAM.StartModule();
        }

        #region -------------------- Events --------------------

        /// <summary>
        /// cambiamento dello stato del pannello
        /// </summary>
        private void pnlMain_EnabledChanged(object sender, EventArgs e)
        {
            Color c = Color.Black;
            // An enabled panel keeps black text; a disabled one gets the grey RGB(170,170,170) on
            // each input.
            if (!pnlMain.Enabled)
            {
                int v = 170;
                c = Color.FromArgb(v, v, v);
            }
            cboPCEvents.ForeColor = c;
            cboAlertMedia.ForeColor = c;
            cboEventType.ForeColor = c;
            cboEventSubtype.ForeColor = c;
            txtEventLocation.ForeColor = c;
            txtDescription.ForeColor = c;
        }

        /// <summary>
        /// modifica campo evento
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            // The Tag works as a mode flag: "MOD" enters edit mode and "SAVE" saves; a null or
            // other Tag makes the click do nothing.
            if (btnModify.Tag != null && btnModify.Tag.ToString() == "MOD")
            {
                lblEventDescription.Visible = false;
                txtPCEvent.Text = lblEventDescription.Text;
                txtPCEvent.Visible = !lblEventDescription.Visible;
                btnModify.Text = "Salva";
                btnModify.Tag = "SAVE";
            }
            else if (btnModify.Tag != null && btnModify.Tag.ToString() == "SAVE")
            {
                SaveCPEvent();
                // SaveCPEvent leaves _cpEvent null when validation fails, so returning here keeps
                // the text box and the "Salva" button for a retry.
                if (_cpEvent == null)
                    return;
                lblEventDescription.Visible = true;
                lblEventDescription.Text = txtPCEvent.Text;
                txtPCEvent.Visible = !lblEventDescription.Visible;
                btnModify.Text = "Modifica";
                btnModify.Tag = "MOD";
            }
        }

        /// <summary>
        /// aggiorna l'evento selezionato
        /// </summary>
        private void SaveCPEvent()
        {
            string frmStatus = null;
            bool SaveOk = true;
            int eventID = 0;
            // The event selected in the combo wins; with no selection the alert's own
            // tal_civil_protection_event_id is used.
            if (cboPCEvents.SelectedValue != null)
                eventID = (int)cboPCEvents.SelectedValue;
            else eventID = _alertObj.tal_civil_protection_event_id.Value;
            // Cleared up front so _cpEvent is non-null only after a successful save.
            _cpEvent = null;

            //controlli accessori
            if (String.IsNullOrEmpty(txtPCEvent.Text))
            {
                frmStatus = "La descrizione dell'evento è obbligatoria";
                SaveOk = false;
            }

            else using (var db = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // Excluding eventID ignores the event's own row, so saving an unchanged
                    // description passes while a name used by another event fails.
                    var cpEventLookup = db.EventRepository.Get(x => (x.tce_description == txtPCEvent.Text) && (x.tce_key != eventID));
                    if (cpEventLookup.Count() > 0)
                    {
                        frmStatus = String.Format("La descrizione '{0}' è già presente nel sistema.", txtPCEvent.Text);
                        SaveOk = false;
                    }
                }

            //salvataggio
            if (SaveOk)
            {
                using (var db = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    _cpEvent = db.EventRepository.
                                        Get(x => x.tce_key == eventID).
                                        FirstOrDefault();
                    // The old text is kept before it is overwritten so the diary note can show
                    // both names.
                    string oldDescription = _cpEvent.tce_description;
                    _cpEvent.tce_description = txtPCEvent.Text;
                    _cpEvent.tce_modifier_id = _loggedUser.CurrentUser.UserID;
                    _cpEvent.tce_date_last_modify = DateTime.Now;

                    db.EventRepository.Update(_cpEvent);
                    db.Save();

                    // The same timestamp goes to the record and the diary entry, so the two match.
                    DateTime timeOfModification = _cpEvent.tce_date_last_modify;
                    // The placeholders are not in argument order: {3} takes Username, while {1}
                    // and {2} are the old and new descriptions.
                    string note = String.Format("L'utente {0} (login: {3}) ha modificato la descrizione dell'evento '{1}' in '{2}'.\r\n",
                                                _loggedUser.CurrentUser.UserRealName,
                                                oldDescription,
                                                _cpEvent.tce_description,
                                                _loggedUser.CurrentUser.Username);
                    ELVATEC.BL.Diary.WriteDiaryLog((int)ELVATEC.BL.Diary.ActionCode.Change_pc_event,
                                         timeOfModification,
                                         _loggedUser.CurrentUser.UserID,
                                         _cpEvent.tce_key,
                                         _alertObj.tal_key,
                                         null,
                                         note);
                }

                DisplayEventPanel();
            }
            
            // frmStatus stays null on success and holds the validation message otherwise, and it
            // is passed on in both cases.
            EP.SetError(lblEvent, frmStatus);
        }

        /// <summary>
        /// click cancella: reimposto i dati
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The current alert is replaced by a new Alert before InitData runs, so the form data
            // is set up again from that new object.
            _alertObj = new Alert();  
            InitData();
        }

        #endregion
    }
}
