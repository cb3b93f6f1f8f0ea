/*
 * Writes log messages to the Windows event log and is exported through MEF as an ILogger. The
 * constructor builds a source name and a log name, then calls Initialize. Initialize registers the
 * source when needed and binds Source and Log once.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;
using telnorix.Base;
using telnorix.Base.Interfaces;

namespace telnorix.Log.ELog
{
    [Export(typeof (ILogger))]
    public class WinEventLog : EventLog, ILogger
    {
        public WinEventLog()
        {
            // If the ApplicationName setting is missing or empty, the fixed default is used.
            LOG_SourceName = System.Configuration.ConfigurationManager.AppSettings["ApplicationName"];
            if (string.IsNullOrEmpty(LOG_SourceName))
            {
                LOG_SourceName = "telnorix_Framework";
            }
            // For example, ApplicationName "Foo" gives the log name "Foo_log".
            LOG_SysLogName = string.Format("{0}_log", LOG_SourceName);
            Initialize();
        }

        #region ILogger 成员

        public void LogMessage(MessageLevel level, string message)
        {
            WriteEntry(message, level.EventLogType());
        }

        /// <summary>
        /// Entries go under the source bound in Initialize, whatever source is passed.
        /// </summary>
        public void LogMessage(string source, MessageLevel level, string message)
        {
            WriteEntry(message, level.EventLogType());
        }

        #endregion

        #region IModule 成员

        public void Initialize()
        {
            // The flag makes repeat calls do nothing.
            if (!_isInitialized)
            {
                BeginInit();
                EndInit();
                RegisterLogSource(LOG_SourceName);
                Source = LOG_SourceName;
                Log = LOG_SysLogName;
                _isInitialized = true;
            }
        }

        #endregion

        private void RegisterLogSource(string sourceName)
        {
            // The source is created only when it does not already exist.
            if (!SourceExists(sourceName))
            {
                CreateEventSource(sourceName, LOG_SysLogName);
            }
            Source = sourceName;
            Log = LOG_SysLogName;
        }

        #region 变量

        private readonly string LOG_SourceName;
        private readonly string LOG_SysLogName;
        private bool _isInitialized;

        #endregion
    }
}
