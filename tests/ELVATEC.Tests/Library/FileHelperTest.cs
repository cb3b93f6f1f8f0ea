/*
 * Checks FileHelper's write, copy and read helpers in a fresh temporary folder, then its failure
 * paths. One failure is a copy onto an existing file without overwrite. The other is a write into
 * a subfolder that does not exist. Success returns 0, and these failures return 2 with an Italian
 * message in the error string.
 */
using System;
using System.IO;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J31: FileHelper writes, copies and reads files, answering a code and a message when it cannot.</summary>
    [TestClass]
    public class FileHelperTest
    {
        [TestMethod]
        public void WriteCopyReadAndReportFailures()
        {
            // The GUID in the folder name keeps repeated or parallel runs apart, and the recursive
            // delete in finally removes the folder whatever the asserts do.
            string folder = Path.Combine(Path.GetTempPath(), "elvatec-files-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string source = Path.Combine(folder, "a.txt"), copy = Path.Combine(folder, "b.txt");
                string error = null;

                Assert.AreEqual(0, FileHelper.FileWriteAllText(source, "Verbale\n", out error));
                Assert.AreEqual(0, FileHelper.FileCopy(source, copy, false, ref error));
                Assert.AreEqual("Verbale\n", FileHelper.GetFileContent(copy));
                Assert.IsTrue(FileHelper.FileIsReadable(copy));

                // The first copy left b.txt in place and overwrite is false, so this second copy
                // has to fail.
                Assert.AreEqual(2, FileHelper.FileCopy(source, copy, false, ref error), "the copy exists");
                StringAssert.StartsWith(error, "Impossibile copiare il file " + source + " in " + copy + ". Errore: ");
                // The folder "none" is never created, so the file cannot be opened for writing.
                Assert.AreEqual(2, FileHelper.FileWriteAllText(Path.Combine(folder, "none", "c.txt"), "x", out error));
                StringAssert.StartsWith(error, "Impossibile modificare il file ");
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
