using System;
using System.IO;
using ELVATEC.Base.GlobalEnums;
using ELVATEC.BL.Helpers;
using ELVATEC.Tests.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J33: the key checker refuses to check before its library is loaded, and cannot load it here (no Keys library).</summary>
    [TestClass]
    public class KeysHelperTest
    {
        [TestMethod]
        public void RefusesWithoutTheKeysLibrary()
        {
            // The library path points to the temporary folder, where no Keys.dll is expected, so
            // Initialize cannot load it.
            using (var keys = new KeysHelper(Path.Combine(Path.GetTempPath(), "Keys.dll")))
            {
                // Checking before Initialize answers NOT_INITIALIZED instead of throwing.
                Assert.AreEqual(KeysHelper.ERRORCODES.NOT_INITIALIZED, keys.CheckLicense(KeysHelper.APPLICATION.ELVATEC, "KEY", "Comune", DateTime.Today));
                // The program's own Exception type is thrown, not System.Exception.
                var refused = Assert.ThrowsException<ELVATEC.Base.Common.Exception>(() => keys.Initialize());
                StringAssert.StartsWith(refused.Message, "Cannot load ");
            }
        }
    }

    /// <summary>J33: the licence check refuses (no Keys library) and so do activation and deactivation (their HTTP component stays locked, so no server is asked).</summary>
    [TestClass]
    public class LicenseHelperTest
    {
        [TestMethod]
        public void CheckActivateAndDeactivateRefuse()
        {
            var license = new LicenseHelper(KeysHelper.APPLICATION.ELVATEC, "KEY", "Comune", DateTime.Today, "CC", null);
            string result = null, date = null;

            // CheckLicense loads the library itself, so it fails with the same "Cannot load"
            // message.
            StringAssert.StartsWith(Assert.ThrowsException<ELVATEC.Base.Common.Exception>(() => license.CheckLicense()).Message, "Cannot load ");
            // The HTTP component cannot be unlocked, so activation fails before any request and
            // result is set to "-999".
            Assert.AreEqual(KeysHelper.ERRORCODES.CANNOT_LOAD_CHILKAT, license.ActivateLicense(ref result, ref date));
            Assert.AreEqual("-999", result);
            Assert.AreEqual("Failed to unlock HTTP component", license.errorString);
            Assert.AreEqual(KeysHelper.ERRORCODES.CANNOT_LOAD_CHILKAT, license.DeactivateLicense("CC", ref result));
        }
    }

    /// <summary>J33: with licence dates that are not the maker's encrypted data (the test's own rows; the seed holds no licence), no licence is made.</summary>
    [TestClass]
    public class LicenseStatusTest
    {
        [TestMethod]
        public void InitLicenseRefusesUndecryptableDates()
        {
            // Both rows hold plain text where encrypted licence dates are expected.
            const string row = "INSERT INTO sys_config (cfg_id, cfg_name, cfg_value, cfg_type) VALUES (@p0, @p1, 'non attivata', 'string')";
            TestDb.Sql(row, (int)SysConfigKey.LicenseReleaseDate, "LicenseReleaseDate");
            TestDb.Sql(row, (int)SysConfigKey.LicenseLastActivatedDate, "LicenseLastActivatedDate");
            try
            {
                // InitLicense answers null instead of throwing when the dates cannot be decrypted.
                Assert.IsNull(LicenseStatus.InitLicense());
            }
            finally
            {
                // Deleted in finally so these rows never stay behind for other tests on the same
                // database.
                TestDb.Sql("DELETE FROM sys_config WHERE cfg_id IN (@p0, @p1)", (int)SysConfigKey.LicenseReleaseDate, (int)SysConfigKey.LicenseLastActivatedDate);
            }
        }
    }
}

