/*
 * Round-trips values through IniFileHelper on a temporary ini file. It writes three keys across
 * two sections. It then reads a stored key and a missing key that falls back to its default, and
 * lists keys and sections in the order they were written.
 */
using System;
using System.IO;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J31: IniFileHelper writes and reads an ini file through the native Get/WritePrivateProfileString.</summary>
    [TestClass]
    public class IniFileHelperTest
    {
        [TestMethod]
        public void WritesAndReadsValuesKeysAndSections()
        {
            // The file is not created here: the first write makes it, and the finally block
            // deletes it.
            string ini = Path.Combine(Path.GetTempPath(), "elvatec-" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                IniFileHelper.WriteIniFileString(ini, "Directories", "LogFiles", @"C:\MDaemon\Logs\");
                IniFileHelper.WriteIniFileString(ini, "Logs", "LogByDay", "Yes");
                IniFileHelper.WriteIniFileString(ini, "Logs", "SingleLog", "No");

                Assert.AreEqual(@"C:\MDaemon\Logs\", IniFileHelper.GetIniFileString(ini, "Directories", "LogFiles", ""));
                // DailyLogs is never written, so the default passed as the last argument comes
                // back.
                Assert.AreEqual("No", IniFileHelper.GetIniFileString(ini, "Logs", "DailyLogs", "No"));
                CollectionAssert.AreEqual(new[] { "LogByDay", "SingleLog" }, IniFileHelper.GetKeys(ini, "Logs"));
                CollectionAssert.AreEqual(new[] { "Directories", "Logs" }, IniFileHelper.GetCategories(ini));
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
