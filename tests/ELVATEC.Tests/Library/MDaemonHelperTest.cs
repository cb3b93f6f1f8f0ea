/*
 * Lays out a mail-server install in a temporary folder, with application and log folders, an ini
 * file, a user library that is only text, and a WorldClient log with one session line. It records
 * the folder and ini paths in Mono's registry, kept in a temporary folder. MDaemonHelper must
 * still report itself not installed. Both the login check and the session lookup must fail with
 * CANNOT_LOAD_MDUSERDLL. The registry key and install folder are removed in finally, and the
 * registry folder at class cleanup.
 */
using System;
using System.IO;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J31: with an MDaemon install laid out (registry keys, folder, ini, logs) the helper still refuses: MDaemon's native user library is not here.</summary>
    [TestClass]
    public class MDaemonHelperTest
    {
        /// <summary>
        /// Key, relative to the local machine, under which the test writes AppPath and IniPath.
        /// </summary>
        private const string MDaemonKey = @"Software\Alt-N Technologies\MDaemon";

        /// <summary>
        /// MONO_REGISTRY_PATH has to be set before the registry is first used in the process, so it
        /// is set once per class, ahead of every test.
        /// </summary>
        [ClassInitialize]
        public static void UseTempRegistry(TestContext context)
        {
            TempRegistry.Use();
        }

        [ClassCleanup]
        public static void RemoveTempRegistry()
        {
            TempRegistry.Remove();
        }

        [TestMethod]
        public void NativeUserCheckRefuses()
        {
            string install = Path.Combine(Path.GetTempPath(), "elvatec-mdaemon-" + Guid.NewGuid().ToString("N"));
            string app = Path.Combine(install, "App"), logs = Path.Combine(install, "Logs"), ini = Path.Combine(app, "MDaemon.ini");
            Directory.CreateDirectory(app);
            Directory.CreateDirectory(logs);
            // The ini's LogFiles entry names the Logs folder with a trailing slash, and LogByDay
            // is Yes, matching the dated WorldClient log written below.
            File.WriteAllText(ini, "[Advanced]\nUserDllType=\n[Directories]\nLogFiles=" + logs + "/\n[Logs]\nLogByDay=Yes\n");
            // A file bearing the library's name exists on disk but holds plain text, so it cannot
            // be loaded as a library.
            File.WriteAllText(Path.Combine(app, "MDUser.dll"), "not a library");
            File.WriteAllText(Path.Combine(logs, string.Format("WorldClient-{0:yyyyMMdd}.log", DateTime.Now)), "[77] Session created for mario@sala.local from 127.0.0.1.\n");
            RegistryHelper.WriteRegistry(MDaemonKey, "AppPath", app);
            RegistryHelper.WriteRegistry(MDaemonKey, "IniPath", ini);
            try
            {
                string email, account, ip, error;
                Assert.IsFalse(MDaemonHelper.IsInstalled());
                Assert.AreEqual(MDaemonHelper.ERRORCODES.CANNOT_LOAD_MDUSERDLL, MDaemonHelper.CheckLogin("mario", "segreta", out email, out error));
                Assert.AreEqual("Cannot load MDUser.dll", error);
                Assert.AreEqual(MDaemonHelper.ERRORCODES.CANNOT_LOAD_MDUSERDLL, MDaemonHelper.GetWorldClientSession("77", out account, out ip, out error));
                // Even on failure the out account is set, to the empty string.
                Assert.AreEqual(string.Empty, account);
            }
            finally
            {
                RegistryHelper.DeleteRegistry(MDaemonKey);
                Directory.Delete(install, true);
            }
        }
    }
}
