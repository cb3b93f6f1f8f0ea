/*
 * Makes two checks on Entities.SaveChanges in the test database. One sets the SMTP port to an
 * invalid value through its typed setting class and expects the save to throw
 * EntityValidationException, with the stored value unchanged. The other follows IsDirty on a
 * sys_config row through insert, reread, edit and save.
 */
using System.Linq;
using ELVATEC.Base.Enums;
using ELVATEC.BL.SystemConfig;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using telnorix.Base.Interfaces;
using telnorix.EntityBase.Exceptions;
using telnorix.ServLocator;
using Unity;

namespace ELVATEC.Tests.Data
{
    /// <summary>J28 / Entities.SaveChanges: typed settings validate their row before it is written; entities know whether they changed.</summary>
    [TestClass]
    public class SaveChangesTest
    {
        /// <summary>
        /// An id outside the seeded settings, deleted after each test.
        /// </summary>
        private const int TestConfigId = 990001;

        [TestCleanup]
        public void Cleanup()
        {
            TestDb.Sql("DELETE FROM sys_config WHERE cfg_id = @p0", TestConfigId);
        }

        [TestMethod]
        public void AnInvalidSettingIsNotWritten()
        {
            // As Bootstrapper.RegisterComponents: the service locator finds the typed settings.
            UnityHelper.Container.RegisterType<IServiceLocatorProvider, ClassLocator>();
            ServiceLocator.InitProvider("ELVATEC,telnorix");
            // The stored port is read first, with -1 if there is none, so it can be compared after
            // the failed save.
            int port = SystemConfigVarValue.Get(SysConfigTypes.SMTP_PORT, -1);

            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                // GetConfiguration returns the typed wrapper for the setting, and the repository
                // updates the wrapper's entity.
                SysCfgSmtpPort setting = (SysCfgSmtpPort)unitOfWork.SystemConfigRepository.GetConfiguration(SysConfigTypes.SMTP_PORT);
                setting.SmtpPort = -5;
                unitOfWork.SystemConfigRepository.Update((SystemConfig)setting.SystemConfigEntity);

                // Saving runs the typed setting's validation, which refuses the negative port, so
                // the value is not written to the database.
                Assert.ThrowsExactly<EntityValidationException>(() => unitOfWork.Save());
            }
            Assert.AreEqual(port, SystemConfigVarValue.Get(SysConfigTypes.SMTP_PORT, -1));
        }

        [TestMethod]
        public void IsDirtyFollowsChangesAndSaves()
        {
            SystemConfig row = new SystemConfig { ConfigId = TestConfigId, cfg_name = "Test", cfg_value = "a", cfg_type = "string" };
            // A new, unsaved object counts as dirty.
            Assert.IsTrue(row.IsDirty);
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                unitOfWork.SystemConfigRepository.Insert(row);
                unitOfWork.Save();
            }
            // Save clears the flag on the inserted object.
            Assert.IsFalse(row.IsDirty);

            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                SystemConfig read = unitOfWork.SystemConfigRepository.Get(c => c.ConfigId == TestConfigId).Single();
                Assert.IsFalse(read.IsDirty);
                read.cfg_value = "b";
                // Changing a property of a freshly read row makes it dirty again.
                Assert.IsTrue(read.IsDirty);
                unitOfWork.SystemConfigRepository.Update(read);
                unitOfWork.Save();
                Assert.IsFalse(read.IsDirty);
            }
            Assert.AreEqual("b", TestDb.Scalar<string>("SELECT cfg_value FROM sys_config WHERE cfg_id = @p0", TestConfigId));
        }
    }
}
