/*
 * Exercises two logging paths. WinEventLog writes through System.Diagnostics.EventLog, which Mono
 * keeps in a local folder named by MONO_EVENTLOG_TYPE. The test sets that variable, logs a
 * warning, reads the one entry back and restores the variable. The second test runs the program's
 * bootstrap, sends an Info message through LoggerManager.Instance and finds it in the day's
 * ErrorLog file under the install path's admin/log folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using telnorix.Log.ELog;
using MessageLevel = telnorix.Base.MessageLevel;

namespace ELVATEC.Tests.Library
{
    /// <summary>J30: the loggers: the event log (Mono's, kept in a temporary folder), the file logger and the manager handing messages to them.</summary>
    [TestClass]
    public class LoggersTest
    {
        [TestMethod]
        public void WinEventLogWritesAnEntryOfTheLevel()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elvatec-eventlog-" + Guid.NewGuid().ToString("N"));
            // The previous value is kept, even when it is null, so the finally block can put it
            // back.
            string type = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            try
            {
                using (var log = new WinEventLog())
                {
                    log.LogMessage(MessageLevel.Warn, "Sirena attivata");
                    using (var reader = new EventLog(log.Log))
                    {
                        // Single fails unless the fresh log holds exactly the one entry just
                        // written.
                        EventLogEntry entry = reader.Entries.Cast<EventLogEntry>().Single();
                        Assert.AreEqual("Sirena attivata", entry.Message);
                        Assert.AreEqual(EventLogEntryType.Warning, entry.EntryType);
                        Assert.AreEqual(log.Source, entry.Source);
                    }
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", type);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [TestMethod]
        public void LoggerManagerHandsTheMessageToTheFileLoggerInTheInstallLogFolder()
        {
            TestSession.Start();
            string folder = Path.Combine(DirPathHelper.getInstallPath(), "admin", "log");

            // The GUID makes the message unique, since the day's log file is shared by every run
            // on that day.
            string message = "Turno iniziato " + Guid.NewGuid();
            LoggerManager.Instance.Log(MessageLevel.Info, message);

            // The date part of the name is two-digit year, month and day separated by dots, and
            // exactly one file may match.
            string file = Directory.GetFiles(folder, "*ErrorLog-" + DateTime.Now.ToString("yy.MM.dd") + ".log").Single();
            StringAssert.Contains(File.ReadAllText(file), "[Info]\n" + message);
        }
    }
}
