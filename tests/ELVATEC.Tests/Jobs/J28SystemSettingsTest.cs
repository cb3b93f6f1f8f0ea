/*
 * Checks that the typed settings read through SysConfigGlobal match the sys_config rows, and that
 * the mail server screen binds them and saves edits through to those readers. Setup snapshots rows
 * 21 (port), 24 (connection type) and 30 (timeout) with Cfg before each test. Cleanup writes the
 * snapshots back and deletes the diary rows left by the port change. The second test covers port
 * validation, a setting with no row, and a non-numeric value falling back to the default.
 */
using System;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.BL.SystemConfig;
using ELVATEC.Data;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J28: typed system settings (SysConfigGlobal / SysCfg*) over the SystemConfig rows, bound and saved by
    /// BaseModule (here the mail server screen, its one user).</summary>
    [TestClass]
    public class J28SystemSettingsTest
    {
        /// <summary>
        /// Values of rows 21, 24 and 30 as they were before the test, so Cleanup can put them back
        /// after either test has changed them.
        /// </summary>
        private string _port, _type, _timeout;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            // Taken before each test, because both tests overwrite rows the other test reads.
            _port = Cfg(21);
            _type = Cfg(24);
            _timeout = Cfg(30);
        }

        [TestCleanup]
        public void Cleanup()
        {
            // @p0 is the row id and @p1 the saved value, in the order the arguments are passed.
            TestDb.Sql("UPDATE sys_config SET cfg_value = @p1 WHERE cfg_id = @p0", 21, _port);
            TestDb.Sql("UPDATE sys_config SET cfg_value = @p1 WHERE cfg_id = @p0", 24, _type);
            TestDb.Sql("UPDATE sys_config SET cfg_value = @p1 WHERE cfg_id = @p0", 30, _timeout);
            // Uses the SQL || operator to build a pattern such as '%Porta:25==>2526%' from the old
            // port, so it matches only diary text about the change this test made.
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_row_type_id = 6000 AND tdr_description LIKE '%Porta:' || @p0 || '==>2526%'", _port);
        }

        [TestMethod]
        public void ModuleBindsAndSavesTheTypedSettingsThatSysConfigGlobalReads()
        {
            // Row 30 is stored as text and the typed reader returns it as an int.
            Assert.AreEqual(int.Parse(_timeout), SysConfigGlobal.SessionsTimeout.SessionsTimeout);
            Assert.AreEqual(Cfg(9000), SysConfigGlobal.ConfigProdName.ProdName);

            TestSession.LogOn();
            new ELVATEC.Web.Applications.Main().Show();
            // Menu 56 is the id this test loads to open the mail server screen into the session
            // started on the lines above.
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)56));
            // The screen's port box is bound to row 21, so it shows the snapshot value.
            Assert.AreEqual(_port, ((TextBox)Context.Current.Find("txtPortNumber")).Text);
            ((TextBox)Context.Current.Find("txtPortNumber")).Text = "2526";
            ((ComboBox)Context.Current.Find("cboConnection")).SelectedIndex = 3;
            ((Button)Context.Current.Find("btnSave")).PerformClick();

            // Reading straight after the click shows that saving updates what SysConfigGlobal
            // returns, not only the screen.
            Assert.AreEqual(2526, SysConfigGlobal.SmtpPort.SmtpPort);
            // Index 3 of the connection combo maps to ConnectionTypes.SSL.
            Assert.AreEqual(ConnectionTypes.SSL, SysConfigGlobal.SmtpConnectionType.ConnectionType);
        }

        [TestMethod]
        public void ValidatesPortsAndRefusesIntegersFromOtherRows()
        {
            // The Validate callback sets message to "valid" on success and to the error text
            // otherwise.
            string message = null;
            using (var unitOfWork = new UnitOfWork())
            {
                var port = unitOfWork.SystemConfigRepository.GetConfiguration<SysCfgSmtpPort>();
                // -1 fails with the resource message and 0 then passes, so 0 is the lowest
                // accepted port.
                port.SmtpPort = -1;
                port.Validate((ok, text) => message = ok ? "valid" : text);
                Assert.AreEqual(ELVATEC.BL.Resources.PORT_NUMBER_must_be_greater_th, message);
                port.SmtpPort = 0;
                port.Validate((ok, text) => message = ok ? "valid" : text);
                Assert.AreEqual("valid", message);

                // A setting with no row gets an unsaved entity that holds no integer.
                var maxLogSize = (SysCfgMaxLogSize)unitOfWork.SystemConfigRepository.GetConfiguration(SysConfigTypes.SysCfgMaxLogSize);
                // The unsaved entity carries the setting's type name as cfg_name.
                Assert.AreEqual("SysCfgMaxLogSize", ((SystemConfig)maxLogSize.SystemConfigEntity).cfg_name);
                // Reading the value of this entity throws NotSupportedException rather than
                // returning a number.
                Assert.ThrowsException<NotSupportedException>(() => maxLogSize.MaxLogSize);
            }

            // A value that is not a number reads as the row's default.
            TestDb.Sql("UPDATE sys_config SET cfg_value = 'abc' WHERE cfg_id = 30");
            // Row 30 now holds 'abc', so the reader returns cfg_default_value parsed as an int;
            // Cleanup restores the row afterwards.
            Assert.AreEqual(int.Parse(TestDb.Scalar<string>("SELECT cfg_default_value FROM sys_config WHERE cfg_id = 30")), SysConfigGlobal.SessionsTimeout.SessionsTimeout);
            // The test relies on there being no row with id 51.
            Assert.AreEqual(0, TestDb.Scalar<int>("SELECT count(*)::int FROM sys_config WHERE cfg_id = 51"));
        }

        /// <summary>
        /// Returns cfg_value as a string, which is the form the snapshots and Cleanup need.
        /// </summary>
        private static string Cfg(int id)
        {
            return TestDb.Scalar<string>("SELECT cfg_value FROM sys_config WHERE cfg_id = @p0", id);
        }
    }
}
