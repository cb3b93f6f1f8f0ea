/*
 * Marks an input control as invalid by turning its border red and docking a gold label with the
 * message on the owner form or user control, and clears the mark by restoring a fixed blue border.
 * SetOwnerForm must be called first to give SetError a container for the label. Each SetError call
 * first removes the earlier label for that control, keyed by the control's name plus "Error", and
 * only then adds a new one. Only exact TextBox, DataGridView, ComboBox and Panel instances are
 * handled.
 */
using Gizmox.WebGUI.Forms;
using System.Drawing;

namespace ELVATEC.Controls
{
    public partial class ErrorProvider : UserControl
    {
        /// <summary>
        /// Holds either a Form or a UserControl, and SetError casts it to both. While it is null,
        /// SetError still changes borders but adds or removes no label.
        /// </summary>
        private object _ownerObj = null;

        public ErrorProvider()
        {
            InitializeComponent();
        }

        public void SetOwnerForm(Form ownerObj)
        {
            this._ownerObj = ownerObj;
        }
        public void SetOwnerForm(UserControl ownerObj)
        {
            this._ownerObj = ownerObj;
        }
        /// <summary>
        /// Always returns 3, and the empty setter discards any assigned value.
        /// </summary>
        public int BlinkRate { get { return 3; } set { } }
        /// <summary>
        /// Always reports BlinkIfDifferentError, and assignments are ignored.
        /// </summary>
        public ErrorBlinkStyle BlinkStyle { get { return ErrorBlinkStyle.BlinkIfDifferentError; } set { } }
        /// <summary>
        /// A null or empty message clears the error, and any other text shows it. A null obj throws
        /// at its first GetType call.
        /// </summary>
        public void SetError(object obj, string erroMessage)
        {
            string errName = string.Empty;
            UserControl ownerobjtpe1 = null;
            Form ownerobjtpe2 = null;
            object targetControl = null;

            // This is the border colour restored when the error is cleared, RGB 101, 147, 207.
            Color origincolor = (Color)new BorderColor(Color.FromArgb(101,147,207));

            // A failed cast throws and is swallowed, leaving that variable null, so at most one of
            // the two owner variables is set.
            try
            {
                ownerobjtpe1 = (UserControl)_ownerObj;
            }
            catch { }
            try
            {
                ownerobjtpe2 = (Form)_ownerObj;
            }
            catch { }

            // Types are compared exactly, so a subclass of these controls matches no branch and
            // leaves targetControl null and errName empty.
            if (obj.GetType() == typeof(TextBox))
            {
                targetControl = (TextBox)obj;
                // For a control named txtCity the key is txtCityError, and both the removal below
                // and the new label use that key.
                errName = string.Format("{0}Error", ((Control)obj).Name);
            }
            else if (obj.GetType() == typeof(DataGridView))
            {
                targetControl = (DataGridView)obj;
                errName = string.Format("{0}Error", ((Control)obj).Name);
            }
            else if (obj.GetType() == typeof(ComboBox))
            {
                targetControl = (ComboBox)obj;
                errName = string.Format("{0}Error", ((Control)obj).Name);
            }
            else if (obj.GetType() == typeof(Panel))
            {
                targetControl = (Panel)obj;
                errName = string.Format("{0}Error", ((Control)obj).Name);
            }

            // Removal runs before the message is checked. A set call therefore replaces the old
            // label instead of stacking a second one, and a clear call just removes it.
            if (ownerobjtpe1 != null)
            {
                ownerobjtpe1.Controls.RemoveByKey(errName);
            }
            if (ownerobjtpe2 != null)
            {
                ownerobjtpe2.Controls.RemoveByKey(errName);
            }

            // Unmatched types stop here, after the removal has already run, with no border change.
            if (targetControl == null) return;
            if (!string.IsNullOrEmpty(erroMessage))
            {
                if (targetControl.GetType() == typeof(TextBox))
                {
                    ((TextBox)targetControl).BorderColor = Color.Red;
                }
                else if (obj.GetType() == typeof(DataGridView))
                {
                    ((DataGridView)targetControl).BorderColor = Color.Red;
                }
                else if (obj.GetType() == typeof(ComboBox))
                {
                    ((ComboBox)targetControl).BorderColor = Color.Red;
                }
                else if (obj.GetType() == typeof(Panel))
                {
                    ((Panel)targetControl).BorderColor = Color.Red;
                }

                Label lbl = new Label();
                lbl.BackColor = Color.Gold;
                // Docking right places the label along the owner's right edge, not next to the
                // control.
                lbl.Dock = DockStyle.Right;
                lbl.Padding = new Padding(5, 3, 0, 3);
                lbl.Location = new System.Drawing.Point(0, 0);
                lbl.Name = errName;
                lbl.AutoSize = true;
                lbl.TabIndex = 0;
                lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lbl.Text = erroMessage;

                if (ownerobjtpe1 != null)
                {
                    ownerobjtpe1.Controls.Add(lbl);
                }
                if (ownerobjtpe2 != null)
                {
                    ownerobjtpe2.Controls.Add(lbl);
                }
            }
            else
            {
                if (targetControl.GetType() == typeof(TextBox))
                {
                    ((TextBox)targetControl).BorderColor = origincolor;
                    return;
                }
                else if (obj.GetType() == typeof(DataGridView))
                {
                    ((DataGridView)targetControl).BorderColor = origincolor;
                    return;
                }
                else if (obj.GetType() == typeof(ComboBox))
                {
                    ((ComboBox)targetControl).BorderColor = origincolor;
                    return;
                }
                else if (obj.GetType() == typeof(Panel))
                {
                    ((Panel)targetControl).BorderColor = origincolor;
                    return;
                }
            }
        }
    }
}
