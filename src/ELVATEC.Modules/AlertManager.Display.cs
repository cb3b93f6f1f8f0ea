/*
 * Shows and lays out the event and task areas of the alert screen from the state of _alertObj. The
 * event panel appears only for a saved alert (tal_key > 0), and the task group only once a civil
 * protection event is linked. DisplayTasksGroup loads the alert's tasks, switches between the task
 * grid and the new-task panel, then ArrangeTasksGui stacks the controls and sizes the group before
 * SetFormHeight runs.
 */
using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using System.Drawing;
using ELVATEC.BL;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;

namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {

        #region Events


        private void cboEventType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A selected value of -1 means no type is chosen, so the id is stored as null rather
            // than -1.
            if ((Int32)cboEventType.SelectedValue == -1)
            {
                _alertObj.tal_alertevent_type_id = null;
            }
            else
            {
                _alertObj.tal_alertevent_type_id = (Int32)cboEventType.SelectedValue;
            }

            InitEventSubTypes();
        }

        #endregion

        #region Methods
        private void DisplayEventPanel()
        {
            pnlEvent.Visible = (_alertObj != null && _alertObj.tal_key > 0);
            
            // The empty-items check makes binding and the handler subscription happen once;
            // subscribing after SelectedValue is set keeps the initial selection from firing the
            // handler.
            if (pnlEvent.Visible && cboPCEvents.Items.Count == 0)
            {
                cboPCEvents.DisplayMember = "EntityValue";
                cboPCEvents.ValueMember = "ID";
                cboPCEvents.DataSource = Events.Get(_cultureInfo, 0, 1);

                if (_alertObj.tal_civil_protection_event_id != null && _alertObj.tal_civil_protection_event_id > 0)
                {
                    cboPCEvents.SelectedValue = _alertObj.tal_civil_protection_event_id;
                }

                // With an event already linked, the combo is hidden and the event's text is shown
                // as a label with a modify button instead.
                cboPCEvents.Visible = (_alertObj.tal_civil_protection_event_id == null || _alertObj.tal_civil_protection_event_id <= 0);

                lblEventDescription.Text = cboPCEvents.Text;
                lblEventDescription.Visible = !cboPCEvents.Visible;
                txtPCEvent.Visible = !cboPCEvents.Visible && !lblEventDescription.Visible;
                btnModify.Text = "Modifica";
                btnModify.Tag = "MOD";
                btnModify.Visible = lblEventDescription.Visible;

                cboPCEvents.SelectedIndexChanged += new EventHandler(cboPCEvents_SelectedIndexChanged);
            }
        }

        private void DisplayTasksGroup()
        {
            // A null event id compares false with 0, so the group stays hidden.
            grpTasks.Visible = _alertObj != null && _alertObj.tal_civil_protection_event_id > 0;
            txtTaskDescription.Size = new Size(584, 84);

            bsTasks.DataSource = Tasks.Get(_alertObj.tal_key, _cultureInfo);

            dgvTasks.Visible = dgvTasks.RowCount > 0;
            btnNewTask.Visible = dgvTasks.Visible;

            // With no tasks, the new-task panel takes the grid's place.
            DisplayNewTaskPanel(!dgvTasks.Visible);

            ArrangeTasksGui();

            SetFormHeight();
        }

        private void DisplayNewTaskPanel(bool display)
        {
            pnlNewTask.Visible = display;

            if (pnlNewTask.Visible)
            {
                // Clears the entry fields and starts a fresh Task object for the next entry.
                cboAssignee.SelectedIndex = 0;
                txtTaskDescription.Text = string.Empty;
                _newTaskObj = new Task();
            }
        }

        private void ArrangeTasksGui()
        {
            var ua = this.Context.HttpContext.Request.UserAgent;
            DataGridHelper.SetSize(dgvTasks, 200, ua);
            btnNewTask.Location = new Point(btnNewTask.Location.X, dgvTasks.Location.Y + dgvTasks.Height + 5);

            // panelTop becomes the group height. For example, with the button at Y=300 and height
            // 23, the panel goes to 328, and a visible panel of height 150 gives a height of 478.
            var panelTop = 0;

            if (!dgvTasks.Visible)
            {
                pnlNewTask.Location = new Point(dgvTasks.Location.X, dgvTasks.Location.Y);
            }
            else
            {
                panelTop = btnNewTask.Location.Y + btnNewTask.Height + 5;
                pnlNewTask.Location = new Point(dgvTasks.Location.X, btnNewTask.Location.Y + btnNewTask.Height + 5);
            }
            
            if (pnlNewTask.Visible)
            {
                panelTop = pnlNewTask.Location.Y + pnlNewTask.Height;
            }

            grpTasks.Size = new Size(grpTasks.Width, panelTop);
        }
        #endregion
    }
}
