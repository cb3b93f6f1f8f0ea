/*
 * Tests SolFSHelper.ExtractFile on a storage laid out as a plain folder holding
 * Modelli/ordinanza.txt. Before registration the helper returns -1, with an error that starts with
 * the SetRegistrationKey result, and a null buffer. After RegisterForTests the same call returns 0
 * and exactly the bytes written.
 */
using System;
using System.IO;
using System.Text;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J31: SolFSHelper extracts a file of a storage; unregistered, SolFS refuses the helper's key.</summary>
    [TestClass]
    public class SolFSHelperTest
    {
        [TestMethod]
        public void RefusedUntilRegisteredThenExtracts()
        {
            string storage = Path.Combine(Path.GetTempPath(), "elvatec-solfs-" + Guid.NewGuid().ToString("N"));
            byte[] content = Encoding.UTF8.GetBytes("Ordinanza n. 12");
            Directory.CreateDirectory(Path.Combine(storage, "Modelli"));
            File.WriteAllBytes(Path.Combine(storage, "Modelli", "ordinanza.txt"), content);
            try
            {
                byte[] buffer;
                string error;
                // The path inside the storage starts with a backslash and uses backslashes between
                // parts.
                Assert.AreEqual(-1, SolFSHelper.ExtractFile(storage, @"\Modelli\ordinanza.txt", out buffer, out error));
                StringAssert.StartsWith(error, "SolFSStorage.SetRegistrationKey() returns -1");
                Assert.IsNull(buffer);

                SolFS.StandIn.RegisterForTests();
                // The error string is passed as the assert message, so a failing extract shows its
                // cause.
                Assert.AreEqual(0, SolFSHelper.ExtractFile(storage, @"\Modelli\ordinanza.txt", out buffer, out error), error);
                CollectionAssert.AreEqual(content, buffer);
            }
            finally
            {
                Directory.Delete(storage, true);
            }
        }
    }
}
