/*
 * Copies each user edit from the form's controls into the alert, new-task and civil protection
 * event objects as it happens, and releases the container components when the form is disposed.
 * The task and event handlers skip the write while their target is null, but the alert handlers
 * write to _alertObj directly.
 */
namespace ELVATEC.Modules
{
    partial class AlertManager
    {
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not when disposing
            // is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void txtEventLocation_TextChanged(object sender, System.EventArgs e)
        {
            _alertObj.tal_event_location = txtEventLocation.Text;
        }

        private void txtDescription_TextChanged(object sender, System.EventArgs e)
        {
            _alertObj.tal_description = txtDescription.Text;
        }

        private void cboPCEvents_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The unboxing cast requires SelectedValue to hold a boxed int.
            _alertObj.tal_civil_protection_event_id = (int)cboPCEvents.SelectedValue;
        }

        private void cboAssignee_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Choices made while no new task exists are dropped.
            if (_newTaskObj != null)
            {
                _newTaskObj.tta_function_id = (int)cboAssignee.SelectedValue;
            }
        }

        private void txtTaskDescription_TextChanged(object sender, System.EventArgs e)
        {
            if (_newTaskObj != null)
            {
                _newTaskObj.tta_description = txtTaskDescription.Text;
            }
        }

        private void txtPCEvent_TextChanged(object sender, System.EventArgs e)
        {
            if (_cpEvent != null)
            {
                _cpEvent.tce_description = txtPCEvent.Text;
            }
        }
    }
}
