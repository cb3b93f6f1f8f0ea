/*
 * Routes an unhandled UI-thread exception to one response, checked in order and stopping at the
 * first match: exceptions whose source starts with "Gizmox." are only logged, and validation,
 * application and not-implemented exceptions just show their message. An exception whose inner
 * chain holds the project's own exception type shows that exception's message, and anything else
 * is logged to both loggers and shown as a generic error.
 */
using System;
using Gizmox.WebGUI.Forms;
using telnorix.Base.Helpers;
using ELVATEC.Base.Interfaces;
using telnorix.Base;
using telnorix.EntityBase.Exceptions;
using ELVATEC.Base;
using Gurock.SmartInspect;
using ELVATEC.Web;
using ELVATEC.Base.Common;
using ELVATEC.BL;

namespace ELVATEC.Web.Common
{
    public class GlobalExceptionHandler
    {
        public static void Application_ThreadException(Object sender, Gizmox.WebGUI.Forms.ThreadExceptionEventArgs e)
        {
            if (e.Exception.Source.StartsWith("Gizmox."))
            {
                ErrorHandler.LogError(e.Exception.Message, e.Exception);
                return;
            }

            if (e.Exception is EntityValidationException)
            {
                MessageBox.Show(((EntityValidationException)e.Exception).DetailedMessage);
                return;
            }

            if (e.Exception is ApplicationException || e.Exception is NotImplementedException)
            {
                MessageBox.Show(e.Exception.Message);
                return;
            }

            // Walks the InnerException chain, so a project exception wrapped inside another still
            // shows its own message instead of the wrapper's.
            for (System.Exception ex = e.Exception; ex != null; ex = ex.InnerException)
            {
                if (ex is ELVATEC.Base.Common.Exception)
                {
                    MessageBox.Show(ex.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            
            // Reached only when no earlier branch returned.
            ErrorHandler.LogError(e.Exception);

            SiAuto.Main.LogError(ExceptionHelper.GetExceptionMessage(e.Exception, true));
            MessageBox.Show(ExceptionHelper.GetExceptionMessage(e.Exception, false), "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
