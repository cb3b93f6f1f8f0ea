/*
 * TempRegistry points Mono's registry at a per-process temporary folder. Test classes call Use at
 * class initialize and Remove at class cleanup. RegistryHelperTest runs RegistryHelper through a
 * full cycle on a local-machine key. It writes a value, checks the key, reads a present and a
 * missing value, attempts an edit, deletes the key and checks again.
 */
using System;
using System.IO;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Microsoft.Win32;

namespace ELVATEC.Tests.Library
{
    /// <summary>Mono's registry, kept for this test run in a temporary folder (MONO_REGISTRY_PATH, read at its first use).</summary>
    internal static class TempRegistry
    {
        /// <summary>
        /// The process id in the name gives one folder per test run, shared by every class that
        /// uses TempRegistry in that process.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "elvatec-registry-" + System.Diagnostics.Process.GetCurrentProcess().Id);

        public static void Use()
        {
            // Takes effect only when set before the registry is first touched in the process.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Folder);
        }

        public static void Remove()
        {
            // The folder exists only once something has been written, hence the check.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }
    }

    /// <summary>J31: RegistryHelper writes, checks, reads and deletes keys of the local machine (Mono's registry).</summary>
    [TestClass]
    public class RegistryHelperTest
    {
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
        public void WriteCheckReadDelete()
        {
            const string path = @"Software\GarvoLio\ELVATEC\WebAdmin";

            Assert.IsTrue(RegistryHelper.WriteRegistry(path, "server", "127.0.0.1"));
            Assert.IsTrue(RegistryHelper.CheckRegistry(path));
            Assert.AreEqual("127.0.0.1", RegistryHelper.ReadRegistry(Registry.LocalMachine, path, "server"));
            // A value that was never written reads back as null.
            Assert.IsNull(RegistryHelper.ReadRegistry(Registry.LocalMachine, path, "port"));
            // EditRegistry is expected to return false here, and the assert message gives the
            // reason.
            Assert.IsFalse(RegistryHelper.EditRegistry(path, "server", "1"), "Windows access rules: refused on Mono");
            Assert.IsTrue(RegistryHelper.DeleteRegistry(path));
            // After the delete the key is gone, so the same check now fails.
            Assert.IsFalse(RegistryHelper.CheckRegistry(path));
        }
    }
}
