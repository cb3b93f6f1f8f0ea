/*
 * Sends an exception's text, with an optional caller message before it, to the LoggerManager at
 * Error level.
 */
using System;

namespace telnorix.Base.Helpers
{
    /// <summary>
    /// Logs errors through the <see cref="LoggerManager"/>.
    /// </summary>
    public static class ErrorHandler
    {
        public static void LogError(string message, Exception ex)
        {
            // The caller's message is the first line, and the exception text follows it.
            LoggerManager.Instance.Log(MessageLevel.Error, String.Format("{0}\n{1}", message, ExceptionHelper.GetExceptionMessage(ex, true)));
        }

        public static void LogError(Exception ex)
        {
            LoggerManager.Instance.Log(MessageLevel.Error, ExceptionHelper.GetExceptionMessage(ex, true));
        }
    }
}
