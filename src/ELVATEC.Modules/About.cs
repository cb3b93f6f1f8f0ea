/*
 * Opens the AboutGeneral dialog from a menu, unless one is already open among the active form's
 * child forms; the menu entry point forwards to the parameterless start.
 */
using Gizmox.WebGUI.Forms;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Interfaces;
using ELVATEC.Controls;
using PostSharp.Aspects;
using telnorix.Application.Aspects;

namespace ELVATEC.Modules
{
    public class About : IAppMenuModule, IAppModuleCore
    {
        [ApplicationExceptionHandling]
        public void StartModule(IAppMenuItem menuItem)
        {
            // The menu item is not used.
            this.StartModule();
        }

        [ApplicationExceptionHandling]
        public void StartModule()
        {
            if (VWGContext.Current.ActiveForm.Forms != null)
            {
                foreach (Gizmox.WebGUI.Common.Interfaces.IForm item in VWGContext.Current.ActiveForm.Forms)
                {
                    if (item != null)
                    {
                        // Exact type comparison, so a form derived from AboutGeneral does not
                        // count as already open.
                        if (item.GetType() == typeof(AboutGeneral))
                            return;
                    }
                }
            }

            AboutGeneral AboFrm = new AboutGeneral();
            AboFrm.ShowDialog();
        }
    }
}
