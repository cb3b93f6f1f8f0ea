/*
 * Exercises User.GetChanges, which compares two copies of the same user row, writes a text report
 * through the ref string and sets the ref flags for status and permission changes. Each test
 * starts from a null report and false flags.
 */
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.BL
{
    /// <summary>J24: editing one's account reports the changed e-mail and mobile number as old==>new.</summary>
    [TestClass]
    public class UserChangesTest
    {
        [TestMethod]
        public void AccountChangesAreReportedOldToNew()
        {
            User oldData = new User { usr_key = 7, usr_email = "a@x.it", usr_mobile_number = "333" };
            User newData = new User { usr_key = 7, usr_email = "b@x.it", usr_mobile_number = "333" };
            string report = null;
            bool statusChanged = false, permissionChanged = false;

            Assert.IsTrue(User.GetChanges(oldData, newData, null, 0, ref report, ref statusChanged, ref permissionChanged));
            // A changed field shows as old==>new, an unchanged one such as the mobile number just
            // as its value, each on its own tab-indented line after a header.
            Assert.AreEqual("\r\nDettagli dell'utente:\r\n\t\t\t\tEmail:a@x.it==>b@x.it\r\n\t\t\t\tCellulare:333\r\n", report);
            Assert.IsFalse(statusChanged || permissionChanged);
        }

        [TestMethod]
        public void DisablingAUserIsReportedAsNoLongerEnabled()
        {
            User oldData = new User { usr_key = 7 };
            User newData = new User { usr_key = 7, usr_is_deleted = 1 };
            string report = null;
            bool statusChanged = false, permissionChanged = false;

            // This call passes 1 instead of 0 as the fourth argument; setting usr_is_deleted is
            // expected to appear as the enabled field going from Si to No.
            Assert.IsTrue(User.GetChanges(oldData, newData, null, 1, ref report, ref statusChanged, ref permissionChanged));
            StringAssert.Contains(report, "\t\t\t\tAbilitato:Si==>No\r\n");
        }
    }
}
