using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// User interface utilities.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// Removes every error an error provider shows.
        /// </summary>
        public static void ClearErrorProviderErrors(ErrorProvider errorProvider)
        {
            if (errorProvider != null)
            {
                errorProvider.Clear();
            }
        }

        /// <summary>
        /// Removes the errors an error provider shows on a control and on its children.
        /// </summary>
        public static void ClearErrorProviderErrors(ErrorProvider errorProvider, Control control)
        {
            if (errorProvider != null && control != null)
            {
                errorProvider.SetError(control, string.Empty);
                foreach (Control child in control.Controls)
                {
                    ClearErrorProviderErrors(errorProvider, child);
                }
            }
        }
    }
}
