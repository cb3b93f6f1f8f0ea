/*
 * Checks capability lookups in the test database: the sp_capabilities function import, called
 * through Entities with a user key and a capability number, and Users.CheckCapability for the
 * capability types.
 */
using System.Linq;
using ELVATEC.BL;
using ELVATEC.Base.Enums;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using User = ELVATEC.Data.User;

namespace ELVATEC.Tests.Data
{
    /// <summary>J04, J20: sp_capabilities (function import of Entities) and Users.CheckCapability (raw SQL).</summary>
    [TestClass]
    public class CapabilitiesTest
    {
        [TestCleanup]
        public void Cleanup()
        {
            // All test users share the zzcap login prefix, so one pattern removes them.
            TestDb.Sql("DELETE FROM t_users WHERE usr_login LIKE 'zzcap%'");
        }

        [TestMethod]
        public void SpCapabilitiesFollowsTheUsersRights()
        {
            User manager = TestDb.NewUser("zzcap_manager", userManager: 1);

            using (Entities entities = new Entities())
            {
                // Key 1 is the seeded administrator; each call yields one value, 1 when the user
                // holds the capability and 0 when not.
                Assert.AreEqual(1, entities.sp_capabilities(1, 10).Single());
                Assert.AreEqual(1, entities.sp_capabilities(manager.usr_key, 20).Single());
                // The user manager gets 1 for capability 20 but 0 for capability 10.
                Assert.AreEqual(0, entities.sp_capabilities(manager.usr_key, 10).Single());
            }
        }

        [TestMethod]
        public void CheckCapabilityLooksForAnotherUserWithTheRight()
        {
            User admin = TestDb.NewUser("zzcap_admin", sysAdmin: 1);

            // The seeded administrator (usr_key 1) holds every right.
            Assert.IsTrue(Users.CheckCapability(admin, (int)CapabilityTypes.Administrator));
            Assert.IsTrue(Users.CheckCapability(admin, (int)CapabilityTypes.Any));
        }
    }
}
