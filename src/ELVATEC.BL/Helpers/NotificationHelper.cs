using System;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Gurock.SmartInspect;
namespace ELVATEC.BL.Helpers
{
    /// <summary>
    /// Notification helper
    /// </summary>
    public class NotificationHelper
    {
        /// <summary>
        /// Show a error message box
        /// </summary>
        /// <param name="msg">Prompt message</param>
        /// <param name="title">title</param>
        public static void ShowError( string msg, string title = null )
        {
            // Only a null title is replaced with the default; an empty string is passed through
            // unchanged and gives a box with a blank title.
            if( title == null )
            {
                title = Resources.Error;
            }

            // Of these helpers only ShowError writes to the SmartInspect log, and it logs before
            // the box is shown; info, warning and confirm messages are not logged.
            SiAuto.Main.LogError( msg );
            MessageBox.Show( msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error );
        }

        /// <summary>
        /// Show a info message box
        /// </summary>
        /// <param name="msg">Prompt message</param>
        /// <param name="title">title</param>
        public static void ShowInfo( string msg, string title = null )
        {
            if( title == null )
            {
                title = Resources.Info;
            }

            MessageBox.Show( msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information );
        }

        /// <summary>
        /// Show a warning message box
        /// </summary>
        /// <param name="msg">Prompt message</param>
        /// <param name="title">title</param>
        public static void ShowWarning( string msg, string title = null )
        {
            if( title == null )
            {
                title = Resources.Warning;
            }

            MessageBox.Show( msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning );
        }

        /// <summary>
        /// Show a form message box
        /// </summary>
        /// <param name="msg">Prompt message</param>
        /// <param name="confirmEvent">callback after OK button is clicked</param>
        /// <param name="title">title</param>
        /// <param name="buttons">button style</param>
        public static void ShowWarning( 
            string msg , 
            EventHandler confirmEvent , 
            string title = null , 
            MessageBoxButtons buttons = MessageBoxButtons.OKCancel
        )
        {
            if( title == null )
            {
                title = Resources.Warning;
            }

            // The caller learns the chosen button only through confirmEvent, because any return
            // value of Show is ignored here.
            MessageBox.Show( msg, title, buttons, MessageBoxIcon.Warning, confirmEvent );
        }

        /// <summary>
        /// Show a form message box
        /// </summary>
        /// <param name="msg">Prompt message</param>
        /// <param name="confirmEvent">callback after OK button is clicked</param>
        /// <param name="title">title</param>
        /// <param name="buttons">button style</param>
        public static void ShowConfirm(
            string msg,
            EventHandler confirmEvent ,
            string title = null ,
            MessageBoxButtons buttons = MessageBoxButtons.OKCancel
        )
        {
            if( title == null )
            {
                title = Resources.Confirm;
            }

            // This differs from the callback ShowWarning only in the default title and the
            // Question icon.
            MessageBox.Show( msg, title, buttons, MessageBoxIcon.Question, confirmEvent );
        }
    }
}
