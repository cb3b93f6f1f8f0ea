/*
 * Checks that each screen class of ELVATEC.Modules can be constructed. Class setup runs the
 * program's bootstrap and inserts one alert owned by the logged-on administrator, because
 * TaskDetails needs a task pointing at an alert. Class cleanup deletes that alert again. Each data
 * row logs on in a new session, picks constructor arguments for the three screens that take them,
 * and builds the screen with Activator.CreateInstance. The other screens use their parameterless
 * constructor.
 */
using System;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;
using ELVATEC.BL.UserOptionsConfig;
using ELVATEC.Data;
using ELVATEC.Modules;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using Unity;
using ILogonHandler = ELVATEC.BL.ILogonHandler;
using LogonHandler = ELVATEC.BL.LogonHandler;

namespace ELVATEC.Tests.Modules
{
    /// <summary>Every screen class of ELVATEC.Modules opens with the Visual WebGui stand-in, in a session of the
    /// seed's administrator on the test database, after the program's start.</summary>
    [TestClass]
    public class ModulesConstructTest
    {
        /// <summary>
        /// Key of the alert inserted in Init, read after Save. TaskDetails' task points at it, and
        /// Cleanup deletes the alert by it.
        /// </summary>
        private static int _alertId;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
            // TaskDetails shows the alert of its task.
            var alert = new Alert { tal_date_insert = DateTime.Now, tal_owner_id = TestSession.LogOn().CurrentUser.UserID, tal_status = 1, tal_subject = "test" };
            // Each UnitOfWork is resolved from the container and disposed right after its Save.
            using (var context = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                context.AlertRepository.Insert(alert);
                context.Save();
            }
            _alertId = alert.tal_key;
        }

        [ClassCleanup]
        public static void Cleanup()
        {
            using (var context = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                // The alert is looked up again by key, because the instance from Init was tracked
                // by a context already disposed.
                context.AlertRepository.Delete(context.AlertRepository.GetByID(_alertId));
                context.Save();
            }
        }

        [TestMethod]
        [DataRow(typeof(About))]
        [DataRow(typeof(AboutGeneral))]
        [DataRow(typeof(AlertManager))]
        [DataRow(typeof(ConfigurationMailServer))]
        [DataRow(typeof(ConfigurationSiicatInterfacing))]
        [DataRow(typeof(ConfigurationUsersFunctions))]
        [DataRow(typeof(ConfigurationUsersManagement))]
        [DataRow(typeof(Diary))]
        [DataRow(typeof(DiaryViewer))]
        [DataRow(typeof(EditFile))]
        [DataRow(typeof(FilesManager))]
        [DataRow(typeof(HomePage))]
        [DataRow(typeof(LanguageChangeModule))]
        [DataRow(typeof(LogOff))]
        [DataRow(typeof(LogonModule))]
        [DataRow(typeof(MyAccountGeneral))]
        [DataRow(typeof(MyAccountOptions))]
        [DataRow(typeof(MyAccountPassword))]
        [DataRow(typeof(ReportFunctions))]
        [DataRow(typeof(ReportUsers))]
        [DataRow(typeof(TaskDetails))]
        [DataRow(typeof(TaskManager))]
        [DataRow(typeof(ThemesChangeModule))]
        [DataRow(typeof(ToDoList))]
        public void Constructs(Type screen)
        {
            // Logging on inside each row gives every screen its own session and main form, so a
            // screen such as LogOff cannot disturb the next row.
            ILogonHandler logonHandler = TestSession.LogOn();
            object[] args = new object[0];
            // EditFile takes a root id, a file entry, the logon handler and a flag; LogOff takes
            // the handler; TaskDetails takes a task linked to the inserted alert.
            if (screen == typeof(EditFile))
                args = new object[] { (int)RootID.MODELLI, new FileAndFolder(), logonHandler, true };
            else if (screen == typeof(LogOff))
                args = new object[] { logonHandler };
            else if (screen == typeof(TaskDetails))
                args = new object[] { new Task { tta_alert_id = _alertId, tta_function_id = 1, tta_status = 1, tta_insert_date = DateTime.Now } };
            // CreateInstance picks the constructor matching the argument types, and a constructor
            // that throws fails that row.
            Assert.IsInstanceOfType(Activator.CreateInstance(screen, args), screen);
        }
    }
}
