/*
 * Checks that the description, location and subject text boxes are filled in. Each check reports
 * its result through EP.SetError and returns a bool. The combo-box handlers copy the selected
 * value into _alertObj and show or hide the matching extra text boxes. When a box is hidden, its
 * text and the matching _alertObj field are blanked. The assign button hands off to AssignCPEvent.
 */
using System;

using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using ELVATEC.Controls;
using ELVATEC.Data;
using ELVATEC.Base;

namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {
        #region "Validators"

        /// <summary>
        /// Returns false only when the text is null or empty. It passes null to EP.SetError when
        /// the text is present, so an earlier error on the control is cleared once the field is
        /// filled; the two validators below work the same way.
        /// </summary>
        private bool ValidateDescription()
        {
            bool check = true;
            string errormessage = null;

            if (string.IsNullOrEmpty(this.txtDescription.Text))
            {
                check = false;
                errormessage = "Occorre specificare la descrizione della segnalazione.";
            }
            EP.SetError(this.txtDescription, errormessage);

            return check;
        }
        private bool ValidateLocation()
        {
            bool check = true;
            string errormessage = null;

            if (string.IsNullOrEmpty(this.txtEventLocation.Text))
            {
                check = false;
                errormessage = "Occorre specificare la localizzazione evento";
            }
            EP.SetError(this.txtEventLocation, errormessage);

            return check;
        }
        private bool ValidateSubject()
        {
            bool check = true;
            string errormessage = null;

            if (string.IsNullOrEmpty(this.txtSubject.Text))
            {
                check = false;
                errormessage = "Occorre specificare l'oggetto della segnalazione";
            }
            EP.SetError(this.txtSubject, errormessage);

            return check;
        }

        #endregion



        private void cboAlertMedia_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast expects SelectedValue to hold an int; a null value would throw here before
            // any visibility change.
            this._alertObj.tal_alert_media_id = (int)this.cboAlertMedia.SelectedValue;

            //Gestione visbilità Altro
            this.txtAlertMediaOther.Visible = (int)this.cboAlertMedia.SelectedValue == 8;
            this.lblAlertMediaOther.Visible = this.txtAlertMediaOther.Visible;
            // Hiding the box also empties its text and tal_alert_media_other, so text typed for
            // value 8 is not kept after switching to, say, 3.
            if (!this.txtAlertMediaOther.Visible)
            {
                this.txtAlertMediaOther.Text = string.Empty;
                this._alertObj.tal_alert_media_other = this.txtAlertMediaOther.Text;
            }

            //Gestione visbilità Protocollo mittente
            this.txtSenderProt.Visible = (int)this.cboAlertMedia.SelectedValue == 2 || 
                                         (int)this.cboAlertMedia.SelectedValue == 6;
            this.lblSenderProt.Visible = this.txtSenderProt.Visible;
            // The protocol box shows only for values 2 or 6; any other value blanks it and
            // tal_sender_protocol the same way.
            if (!this.txtSenderProt.Visible)
            {
                this.txtSenderProt.Text = string.Empty;
                this._alertObj.tal_sender_protocol = this.txtSenderProt.Text;
            }
        }
        private void cboEventSubtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The value -1 is stored as a null subtype id rather than as a number.
            if ((int)this.cboEventSubtype.SelectedValue == -1)
            {
                this._alertObj.tal_alertevent_subtype_id = null;
            }
            else
            {
                this._alertObj.tal_alertevent_subtype_id = (int)this.cboEventSubtype.SelectedValue;
            }

            // This test uses the displayed text upper-cased rather than the id, so "Altro" and
            // "altro" both show the box.
            this.txtAlertEventTypeOther.Visible = this.cboEventSubtype.Text.ToUpper() == "ALTRO";
            if (!this.txtAlertEventTypeOther.Visible)
            {
                this.txtAlertEventTypeOther.Text = string.Empty;
                this._alertObj.tal_alertevent_subtype_other = this.txtAlertEventTypeOther.Text;
            }
        }
        private void btnAssign_Click(object sender, EventArgs e)
        {
            this.AssignCPEvent();
        }
    }
}
