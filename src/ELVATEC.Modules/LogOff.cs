/*
 * Logging off happens in the constructor: creating a LogOff ends the session through the given
 * handler.
 */
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using ELVATEC.Base.AOP;
using ELVATEC.Base.Helpers;
using ELVATEC.BL;
using ELVATEC.Controls;
using ELVATEC.Data;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Modules
{
    [ELVATECExceptionAspect]
    public class LogOff
    {
        #region Public Method
        public LogOff(ILogonHandler logonHandler)
        {
            // When no user is logged on, nothing is called.
            if (logonHandler.CurrentUser != null)
                logonHandler.LogOff(20010);
        }
        #endregion
    }
}
