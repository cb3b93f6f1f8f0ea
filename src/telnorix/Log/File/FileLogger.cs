#region Usgin Directives
using System;
using System.ComponentModel.Composition;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using telnorix.Base;
using telnorix.Base.Interfaces;
#endregion

namespace telnorix.Log.File
{
    #region Imports
    using System;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Security.Principal;
    using System.Text;
    #endregion

    #region Class Definition
    /// <summary>
    /// Provides file based logging as a service, appending
    /// messages to a daily log file.
    /// </summary>
    [Export(typeof(ILogger))]
    public class FileLogger : ILogger
    {
        private const string STR_ApplicationName = "ApplicationName";
        private const string STR_ErrorLog = "ErrorLog";

        /// <summary>
        /// Static, so every FileLogger instance in the process shares one lock and entries from
        /// different threads are appended whole, one at a time.
        /// </summary>
        private static object m_logSemaphore = new object();
        #region Properties
        /// <summary>
        /// Static and cached: once built, the name is reused for the process and is recomputed only
        /// while it is null or empty.
        /// </summary>
        private static string m_logName = string.Empty;
        /// <summary>
        /// Gets the name of the error log.<br />
        /// This is constructed from the ApplicationName app setting,
        /// followed by the word 'ErrorLog' 
        /// (ie. ApplicationName_ErrorLog)
        /// </summary>
        /// <value>The name of the error log.</value>
        public string LogName
        {
            get
            {
                if (string.IsNullOrEmpty(m_logName))
                {
                    try
                    {
                        // A missing ApplicationName setting gives null, which Format writes as
                        // empty, so the name becomes "_ErrorLog"; the catch only runs if reading
                        // configuration itself throws.
                        m_logName = string.Format("{0}_{1}",
                          ConfigurationManager.AppSettings[STR_ApplicationName], STR_ErrorLog);
                    }
                    catch (Exception)
                    {
                        m_logName = STR_ErrorLog;
                    }
                }

                return m_logName;
            }
        }

        private static string m_sourceName = string.Empty;

        /// <summary>
        /// Static and empty until start-up sets it; ErrorLogFileName throws while it is empty.
        /// </summary>
        private static string m_logRootPath = string.Empty;
        /// <summary>
        /// Gets or sets the folder of the error log files;
        /// set it in the application's startup.
        /// </summary>
        /// <value>The folder of the error log files.</value>
        public static string LogRootPath
        {
            get { return m_logRootPath; }
            set { m_logRootPath = value; }
        }

        #endregion Properties
        #region Methods

        #region ErrorLog 

        private void LogToFile(string errorMsg)
        {
            try
            {
                // The lock also covers building the file name and creating the folder, so
                // concurrent first writes cannot race on either.
                lock (m_logSemaphore)
                {
                    FileInfo logFile = new FileInfo(this.ErrorLogFileName());
                    
                    // Append creates the file when absent and writes at its end; disposing the
                    // writer flushes and closes it before the lock is released.
                    using (StreamWriter sw = new StreamWriter(logFile.Open(FileMode.Append, FileAccess.Write)))
                    {
                        sw.Write(errorMsg);
                    }
                    
                }
            }
            catch (System.IO.IOException ex)
            {
               // Only IOException is caught here. FileNotFoundException derives from it, so an
               // unset LogRootPath lands here too and is written to the console instead of
               // propagating.
               System.Console.WriteLine("Cannot create errorlog file \r\n" + ex.ToString() + "\r\n");
                
            }
        }
        #endregion ErrorLog 
        #region Log Processing Implementation
        /// <summary>
        /// Builds the text of a log entry from the message,
        /// its level and its source.
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="level">Type of Message</param>
        /// <param name="source">Source of the Event Reported</param>
        /// <returns>String suitable for ErrorLogging</returns>
        private static string BuildMessage(string message, MessageLevel level, string source)
        {
            StringBuilder builder = new StringBuilder();

            // The header line holds local time, Windows account, the membership user when there is
            // one, and machine name, joined by ", ".
            builder.Append(string.Format("{0}, {1}",
              DateTime.Now.ToString(),
              WindowsIdentity.GetCurrent().Name.ToString()));

            // Outside an authenticated web request, GetUser fails or returns null, so the user
            // name is just left out.
            try
            {
                builder.Append(string.Format(", {0}",
                  System.Web.Security.Membership.GetUser().UserName));
            }
            catch (Exception)
            {
                // Do Nothing
            }

            builder.AppendLine(string.Format(", {0}", Environment.MachineName));

            if (!string.IsNullOrEmpty(source))
            {
                builder.AppendLine(string.Format("Source: {0}", source));
            }

            // With an empty message only a blank line follows the header, and the level is not
            // written.
            if (!string.IsNullOrEmpty(message))
            {
                builder.AppendLine(string.Format("[{0}]\n{1}",
                    level.ToString(), message));
            }
            else
            {
                builder.AppendLine();
            }

            return builder.ToString();
        }
        #endregion Log Processing Implementation
        /// <summary>
        /// Creates the Path and File Name for the 
        /// ErrorLog and returns it for error logging.
        /// </summary>
        /// <returns>String filename suitable for writing to</returns>
        private string ErrorLogFileName()
        {
            string rootpath = m_logRootPath;

            if (string.IsNullOrEmpty(rootpath))
            {
                throw new FileNotFoundException(
                  "You must initialize ErrorLog path in application's startup by setting property LogRootPath");
            }

            string path = rootpath;

            // CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(path))
            {
              Directory.CreateDirectory(path);
            }

            // One file per local day, named "<LogName>-yy.MM.dd.log" with a two-digit year; the
            // day rolls over at local midnight.
            return Path.Combine(path, string.Format("{0}-{1}.log",
              this.LogName,
              DateTime.Now.ToString("yy.MM.dd")));
        }
        public void LogMessage(MessageLevel level, string message)
        {
            string msg = BuildMessage(message, level, string.Empty);
            LogToFile(msg);
        }
        /// <summary>
        /// Creates a new log Message
        /// </summary>
        /// <param name="source">Module name of the caller</param>
        /// <param name="level">Severity of message</param>
        /// <param name="message">Message</param>
        public void LogMessage(string source, MessageLevel level, string message)
        {
            string msg = BuildMessage(message, level, source);
            LogToFile(msg);
        }

        #endregion Methods

    }
    #endregion
}
