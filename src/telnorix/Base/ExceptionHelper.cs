using System;
using System.Text;

namespace telnorix.Base
{
    /// <summary>
    /// Text of an exception and of its inner exceptions.
    /// </summary>
    public static class ExceptionHelper
    {
        /// <summary>
        /// Gets the messages of an exception chain; with details, also each type and stack trace.
        /// </summary>
        public static string GetExceptionMessage(Exception ex, bool details)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (details)
                {
                    sb.AppendLine(String.Format("{0}: {1}", e.GetType().FullName, e.Message));
                    sb.AppendLine(e.StackTrace);
                }
                else
                {
                    sb.AppendLine(e.Message);
                }
            }
            return sb.ToString().TrimEnd();
        }
    }
}
