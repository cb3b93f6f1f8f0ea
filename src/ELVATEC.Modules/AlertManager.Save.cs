/*
 * Saves and validates the alert edited in the alert manager form. The save button stamps insert or
 * modify data on the current alert and calls ValidateAndSave. On success it writes a diary entry
 * describing the change, and after an insert it resets the form for the next alert.
 * PerformCustomSave works in a unit of work that is already initialised: it saves a dirty civil
 * protection event and task first, then either assigns the event, inserts a new alert with a
 * protocol id obtained under a lock, or updates the existing alert. The validators set or clear
 * error-provider messages on their controls.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.BL;
using ELVATEC.Controls;
using ELVATEC.Data;
using Gurock.SmartInspect;

namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {
        #region event methods

        /// <summary>
        /// A tal_key of 0 means the alert has never been stored. ev records this as 0 for insert or
        /// 1 for update before saving, because after an insert tal_key is no longer 0. The diary
        /// branch below must follow the state from before the save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int ev;
            DateTime referenceDate;
            string changeMessage;
            int operation;
            ev = 0;
            // loggedUser must have been selected already  
            if (_alertObj.tal_key == 0)
            {                
                _alertObj.tal_status = 1;  // tempo fisso: inizialmente è valida, deve essere salvata però come bozza.
                // at first insert, sets dateInsert to now (may be required later to have an OperatingRoom dateInsert)
                _alertObj.tal_date_insert = DateTime.Now;
                _alertObj.tal_owner_id = _loggedUser.CurrentUser.UserID;
            }
            else
            {
                ev = 1;
                _alertObj.tal_modifier_id = _loggedUser.CurrentUser.UserID;
                _alertObj.tal_date_last_modify = DateTime.Now;
            }

            // The diary is written only when validation and saving both succeed; otherwise the
            // form keeps the stamped values.
            if (ValidateAndSave(true))
            {
                //write an entry in diary
                referenceDate = DateTime.Now;
                changeMessage = string.Empty;
                operation = 2000;  // "insert alert"
                if (ev == 0)
                {
                    referenceDate = _alertObj.tal_date_insert;
                    changeMessage = string.Format("L'utente {0}(login: {2}) ha inserito la segnalazione '{1}'.\r\n",
                                _loggedUser.CurrentUser.UserRealName, _alertObj.tal_subject, _loggedUser.CurrentUser.Username);
                }
                else
                {
                    // tal_date_last_modify is nullable, so a null value leaves the reference date
                    // at the current time.
                    if (_alertObj.tal_date_last_modify != null)
                       referenceDate = (DateTime) _alertObj.tal_date_last_modify;
                    // The subject comes from the initial snapshot when there is one, so the diary
                    // names the alert as it was before the edit.
                    changeMessage = string.Format("L'utente {0} (login: {2}) ha modificato la segnalazione '{1}'.\r\n",
                                _loggedUser.CurrentUser.UserRealName, _alertObjInitialVal != null ? _alertObjInitialVal.tal_subject : _alertObj.tal_subject , _loggedUser.CurrentUser.Username);
                    operation = 2020;  // "update alert"
                }
                // The text describing each difference between the initial and current alert is
                // appended after the insert or update sentence.
                changeMessage += Alerts.GetChanges(_alertObjInitialVal, _alertObj, _dateTimeFormat, _cultureInfo);
                ELVATEC.BL.Diary.WriteDiaryLog(operation, referenceDate, _loggedUser.CurrentUser.UserID, _alertObj.tal_civil_protection_event_id,
                            _alertObj.tal_key, null, changeMessage);

                // After an insert, a blank Alert and InitData prepare the form for another entry.
                // After an update the form stays on the same alert.
                if (ev == 0)
                {   // activate new insert
                    _alertObj = new Alert();
                    InitData();
                }
            }
        }

        
        /// <summary>
        /// The event is saved first, then the task, then the alert. Any exception is logged and
        /// rethrown, so the caller still sees the failure.
        /// </summary>
        protected override void PerformCustomSave(UnitOfWork context)
        {
            int error;
            string protocolID;
            string dbmsMessage;
            int ret;
            try
            {
                //note that the context has already been initialised
                if (_cpEvent != null && _cpEvent.IsDirty)                
                    {
                        SaveCPEvent();
                    }
                if( _newTaskObj != null && _newTaskObj.IsDirty) 
                {
                    CheckAndSaveTask();
                }

                if (_alertObj.IsDirty)
                {
                    // When the alert had no event at first and now has one, AssignCPEvent runs. In
                    // that case this method performs neither the insert nor the update itself.
                    if (_alertObjInitialVal.tal_civil_protection_event_id == null &&
                        _alertObjInitialVal.tal_civil_protection_event_id != _alertObj.tal_civil_protection_event_id)
                    {
                        AssignCPEvent();
                    } 
                    else if (_alertId == 0)
                    {
                        // Holding _locker keeps protocol id generation, insert and protocol update
                        // together for every caller that shares the same locker object.
                        lock (_locker)
                        {
                            error = 0;
                            protocolID = string.Empty;
                            dbmsMessage = string.Empty;
                            // querying db for protocol id
                            ret = AlertEvents.GetProtocolID(out protocolID, out error, out dbmsMessage);
                            // A return of 0 means success. Any other value falls back to a new
                            // GUID string, so the alert is never inserted without a protocol id.
                            if (ret == 0)  // returned ref number is OK
                            {
                                SiAuto.Main.LogDebug("Generated protocol id={0}.", protocolID);                 
                            }
                            else
                            {
                                Guid guid = Guid.NewGuid();
                                protocolID = guid.ToString();
                                // error is reset because it is passed on to UpdateProtocol below.
                                error = 0;
                                SiAuto.Main.LogDebug("Error #{0} ({1}) creating protocol; using guid={2}", ret, dbmsMessage, protocolID);
                            }
                            _alertObj.tal_protocol_id = protocolID;
                            context.AlertRepository.Insert(_alertObj);  // temporary insert
                            context.Save();
                            // tal_key is checked only after context.Save, so the protocol update
                            // runs only once the inserted row has a nonzero key.
                            if (_alertObj.tal_key != 0)
                            {   // now queries to have protocol id
                                dbmsMessage = string.Empty;
                                ret = AlertEvents.UpdateProtocol(_alertObj, error, out dbmsMessage);
                                // A positive return is only logged. The save is not undone and no
                                // exception is raised.
                                if (ret > 0)
                                    SiAuto.Main.LogDebug("Error updating protocol row for alert with id={0}: {1}", _alertObj.tal_key, dbmsMessage);

                            }
                        }
                    }
                    else
                        context.AlertRepository.Update(_alertObj);
                }
            }
            catch (Exception ex)
            {
                SiAuto.Main.LogException(ex);
                throw;
            }
        }
        #endregion

        #region validation
        /// <summary>
        /// &amp;= is used instead of &amp;&amp;, so every validator runs and every invalid control
        /// shows its error, not just the first one.
        /// </summary>
        protected override bool ValidateAll()
        {
            bool retVal = true;
            retVal &= ValidateMedia();
            retVal &= ValidateEventType();
            retVal &= ValidateSubject();
            retVal &= ValidateLocation();
            retVal &= ValidateDescription();
            return retVal;
        }

        private bool ValidateMedia()
        {
            string errMessage;
            bool retVal;
            retVal = true;
            errMessage = null;
            // Only MailElvatec and InterProtocol require a sender protocol, and only Other
            // requires the detail text. For any other medium no error is set or cleared.
            if ((int)cboAlertMedia.SelectedValue == (int) TypeAlertMedia.MailElvatec ||
                    (int) cboAlertMedia.SelectedValue == (int) TypeAlertMedia.InterProtocol)
            {
                if (String.IsNullOrEmpty(txtSenderProt.Text))
                {
                    retVal = false;
                    errMessage = "Occorre specificare il protocollo mittente.";
                    EP.SetError(txtSenderProt, errMessage);
                }
                else
                {
                    EP.SetError(txtSenderProt, null);
                }
            }
            else
                if ((int) cboAlertMedia.SelectedValue == (int) TypeAlertMedia.Other)
                {
                    if (String.IsNullOrEmpty(txtAlertMediaOther.Text))
                    {
                        retVal = false;
                        errMessage = "Occorre specificare il campo dettaglio.";
                        EP.SetError(txtAlertMediaOther, errMessage);
                    }
                    else
                    {
                        EP.SetError(txtAlertMediaOther, null);
                    }
                }
            return retVal;
        }

        private bool ValidateEventType()
        {
            bool retVal;
            string errMessage;

            retVal = true;
            errMessage = null;
            // ToUpper makes the match with "ALTRO" case-insensitive. For example, a subtype of
            // "altro" with empty detail text fails validation.
            if (cboEventSubtype.Text.ToUpper() == "ALTRO" && String.IsNullOrEmpty(txtAlertEventTypeOther.Text))
            {
                retVal = false;
                errMessage = string.Format("Occorre specificare la sottotipologia di evento per {0}.", "ALTRO");
            }
            // When validation passes, errMessage is still null, so this call clears any earlier
            // error on the control.
            EP.SetError(txtAlertEventTypeOther, errMessage);
            return retVal;
        }

        #endregion

    }
}
