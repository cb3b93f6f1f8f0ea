using Gizmox.WebGUI.Forms;

namespace telnorix.Base.Enums
{
    /// <summary>
    /// How a form is opened.
    /// </summary>
    public enum FormOpenTypes
    {
        Show,
        ModalDialog
    }

    public static class FormOpenTypesExtensions
    {
        /// <summary>
        /// Opens the form the given way.
        /// </summary>
        public static void Show(this FormOpenTypes openType, Form form)
        {
            if (openType == FormOpenTypes.ModalDialog)
            {
                form.ShowDialog();
            }
            else
            {
                form.Show();
            }
        }
    }
}
