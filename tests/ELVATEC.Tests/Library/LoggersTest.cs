using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using telnorix.Log.ELog;
using telnorix.Log.File;
using MessageLevel = telnorix.Base.MessageLevel;

namespace ELVATEC.Tests.Library
{
    /// <summary>J30: the loggers: the event log (Mono's, kept in a temporary folder), the file logger and the manager handing messages to them.</summary>
    [TestClass]
    public class LoggersTest
    {
        private static string ConsoleOutputOf(Action action)
        {
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [TestMethod]
        public void WinEventLogWritesAnEntryOfTheLevel()
        {
            string folder = Path.Combine(Path.GetTempPath(), "elvatec-eventlog-" + Guid.NewGuid().ToString("N"));
            string type = Environment.GetEnvironmentVariable("MONO_EVENTLOG_TYPE");
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
            try
            {
                using (var log = new WinEventLog())
                {
                    log.LogMessage(MessageLevel.Warn, "Sirena attivata");
                    using (var reader = new EventLog(log.Log))
                    {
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
        public void FileLoggerWithoutLogRootReportsIt()
        {
            string output = ConsoleOutputOf(() => new FileLogger().LogMessage("Diario", MessageLevel.Error, "Registrazione fallita"));

            StringAssert.StartsWith(output, "Cannot create errorlog file");
            StringAssert.Contains(output, "You must initialize ErrorLog path in application's startup by setting property LogRootPath");
        }

        [TestMethod]
        public void LoggerManagerHandsTheMessageToTheExportedLoggers()
        {
            string output = ConsoleOutputOf(() => LoggerManager.Instance.Log(MessageLevel.Info, "Turno iniziato"));

            StringAssert.Contains(output, "Cannot create errorlog file", "the file logger got it and reported its missing root");
        }
    }
}
