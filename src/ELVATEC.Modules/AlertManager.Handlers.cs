/*
 * Event handlers for the alert form. The diary button opens a diary viewer for the current alert
 * object, and cancelling a new task hides its panel and re-lays out the form. Each text handler
 * copies its box's text into a field of that shared alert object. Every handler logs exceptions
 * through SmartInspect rather than letting them escape.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.BL;
using ELVATEC.Data;
using Unity;
using Gurock.SmartInspect;

namespace ELVATEC.Modules
{
    partial class AlertManager
    {
        private void btnDiary_Click(object sender, EventArgs e)
        {
            try
            {
                DiaryViewer diaryViewer = new DiaryViewer(this._alertObj);
                // The width is fixed, while the height follows this form's current height when the
                // button is clicked.
                diaryViewer.Size = new System.Drawing.Size(931, this.Size.Height);
                diaryViewer.AutoScroll = true;
                diaryViewer.AddDiary();
                diaryViewer.Show();
            }
            catch(Exception exception)
            {
               SiAuto.Main.LogException(exception);
            }
        }


        private void btnNewTaskCancel_Click(object sender, EventArgs e)
        {
            CloseNewTaskPanel();
        }

        private void CloseNewTaskPanel()
        {
            try
            {
                // Clears the validation markers before the panel is hidden, so none stay visible
                // once it closes.
                this.EP.SetError(this.cboAssignee, null);
                this.EP.SetError(this.txtTaskDescription, null);
                this.EP.SetError(this.cboAssignee, null);      
                DisplayNewTaskPanel(false);
                // Runs after the panel is hidden, so the task layout and form height are worked
                // out with the panel already out of view.
                ArrangeTasksGui();
                SetFormHeight();
            }
            catch(Exception exception)
            {
               SiAuto.Main.LogException(exception);
            }
        }

        private void txtAlertMediaOther_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Runs on every text change, so the alert field matches the box after each edit,
                // even before focus leaves it.
                _alertObj.tal_alert_media_other = this.txtAlertMediaOther.Text;
            }
            catch(Exception exception)
            {
               SiAuto.Main.LogException(exception);
            }   
        }

        private void txtSenderProt_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _alertObj.tal_sender_protocol = this.txtSenderProt.Text;
            }
            catch(Exception exception)
            {
               SiAuto.Main.LogException(exception);
            }
        }

        private void txtSubject_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _alertObj.tal_subject = this.txtSubject.Text;
            }
            catch(Exception exception)
            {
               SiAuto.Main.LogException(exception);
            }
        }


        private void txtAlertEventTypeOther_TextChanged(object sender, EventArgs e)
        {
            try
            {
                _alertObj.tal_alertevent_subtype_other = this.txtAlertEventTypeOther.Text;
            }
            catch(Exception exception)
            {
               SiAuto.Main.LogException(exception);
            }
        }
    }
}
