/*
 * Defines a theme that adds nothing of its own, inheriting everything from Vista.
 */
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Forms.Themes;

namespace ELVATEC.Themes
{
    public class ELVATECVista : Vista
    {
        private void InitializeComponent()
        {
        }

        public ELVATECVista()
        {
        }
    }
}
