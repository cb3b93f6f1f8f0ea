/*
 * Sizes and fills the alert form: the data panel and the hosting form grow with the panels that
 * are visible, and a deep copy of the alert is kept for later comparison. Command buttons are
 * switched from the alert's event link, its key, the user's functions, the task grid and the
 * taking-charge panel. Media and event-type combos bind once, while subtypes rebind from the
 * selected event type.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.BL;
using ELVATEC.Controls;
using ELVATEC.Base;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;
using System;
using System.Data.SqlTypes;
using System.Drawing;
using System.Linq;
using System.Web;
using telnorix.EntityBase.Common;
using telnorix.Application;

namespace ELVATEC.Modules
{
    public partial class AlertManager : BaseModule
    {
        private void SetFormHeight()
        {
            // Base panel height; a visible tasks group adds its height plus a 20 gap, so a
            // 150-high group gives 570.
            int newHeight = 400;

            if (grpTasks.Visible)
                newHeight += grpTasks.Size.Height + 20;

            pnlAlertData.Size = new Size(pnlAlertData.Size.Width, newHeight);

            int intTotalHeight = 0;

            intTotalHeight += (pnlOwnerDateProtocol.Visible ? pnlOwnerDateProtocol.Size.Height : 0);
            intTotalHeight += (pnlEvent.Visible ? pnlEvent.Size.Height : 0);
            // The data panel's bottom edge already includes its Y offset, so only the two other
            // visible panels and a 10 margin are added.
            intTotalHeight += (pnlAlertData.Location.Y + pnlAlertData.Size.Height);
            intTotalHeight += 10;
            
            Form.Size = new Size(Form.Size.Width, intTotalHeight);
        }

        private void SetAlertCopy()
        {
            //Make an exact copy of the Alert - to be used later for comparisons
            _alertObjInitialVal = ObjectCopier.Clone<Alert>(_alertObj);
        }

        private void SetButtonsVisibility()
        {
            // Assign, and its paired Close1, show only when no positive event id is linked (null,
            // zero or negative); Modify shows in every other case.
            btnAssign.Visible = (_alertObj.tal_civil_protection_event_id == null
                                    || (_alertObj.tal_civil_protection_event_id != null 
                                        && (_alertObj.tal_civil_protection_event_id <= 0)));
            
            btnAssign.Enabled = (btnAssign.Visible && !pnlTakingCharge.Visible);
            btnClose1.Visible = btnAssign.Visible;
            btnClose1.Enabled = btnAssign.Enabled;

            btnModify.Visible = !btnAssign.Visible;

            btnDiary.Visible = (_alertObj.tal_key > 0);

            // Close2 requires a saved alert (key above zero) and a user holding function 1.
            btnClose2.Visible = (_alertObj.tal_key > 0
                                    && _loggedUser.CurrentUser.UserFunctions.Contains(1));

            // Saving is blocked while the taking-charge panel shows or the task grid has any row.
            btnSave.Enabled = (!pnlTakingCharge.Visible
                                && (dgvTasks.RowCount <= 0));

            btnDiary.Enabled = (!pnlTakingCharge.Visible);

            btnCancel.Enabled = (!pnlTakingCharge.Visible);

            btnNewTask.Enabled = (!pnlTakingCharge.Visible);

            btnSaveTask.Enabled = (!pnlTakingCharge.Visible);

            btnClose2.Enabled = (btnClose2.Visible 
                                    && !pnlTakingCharge.Visible
                                    && (dgvTasks.RowCount <= 0));
        }

        private void InitMedia()
        {
            // The empty-items check makes the binding and handler subscription happen only once.
            if (cboAlertMedia.Items.Count == 0)
            {
                cboAlertMedia.DisplayMember = "EntityValue";
                cboAlertMedia.ValueMember = "ID";
                cboAlertMedia.DataSource = SystemMedia.GetSystemMediaForSelect(_cultureInfo);
                cboAlertMedia.SelectedIndexChanged += cboAlertMedia_SelectedIndexChanged;
            }
        }

        private void InitEventTypes()
        {
            if (cboEventType.Items.Count == 0)
            {
                cboEventType.DisplayMember = "EntityValue";
                cboEventType.ValueMember = "ID";
                cboEventType.DataSource = AlertEvents.GetAllTypes(_cultureInfo);
                cboEventType.SelectedIndexChanged += cboEventType_SelectedIndexChanged;
            }
        }

        private void InitEventSubTypes()
        {
            cboEventSubtype.DisplayMember = "EntityValue";
            cboEventSubtype.ValueMember = "ID";

            int eventId = 0;
            // No selection or a non-entity item throws, leaving eventId at 0 for the subtype
            // lookup.
            try { eventId = ((BaseEntityObject)cboEventType.SelectedItem).ID; }
            catch { }

            cboEventSubtype.DataSource = AlertEvents.GetSubTypes(eventId, _cultureInfo);
            // The subtype combo hides when the selected type has no subtypes.
            cboEventSubtype.Visible = (cboEventSubtype.Items.Count > 0);
            cboEventSubtype.SelectedIndexChanged += cboEventSubtype_SelectedIndexChanged;
        }
    }
}
