/*
 * Tests the sign screen together with the calls a device makes through PMVCommand and PMVStatus.
 * Setup logs on and records the highest keys of t_pmv_commands, t_pmv_status and the diary;
 * Cleanup deletes the rows above them. Open shows the main form and loads the screen through a
 * menu event. If a pending command is shown, Open clicks btnNewCommand so a new command can be
 * entered. The first test writes a status, checks the labels, queues a command and changes it,
 * then plays the device reading the command and reporting status again. The second test checks the
 * refusals.
 */
using System;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using PMVCommand = ELVATEC.BL.PMVCommand;
using PMVStatus = ELVATEC.BL.PMVStatus;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J26: the SIICAT screen (menu "Configurazione CU") shows the sign's last status, queues new and changed
    /// commands (diary 8000), and the device side reads the command and reports its status.</summary>
    [TestClass]
    public class J26PmvSignTest
    {
        private int _lastCommand, _lastStatus, _lastDiary;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            TestSession.LogOn();
            // coalesce gives 0 on an empty table, so Cleanup then removes every command added.
            _lastCommand = TestDb.Scalar<int>("SELECT coalesce(max(tpc_key), 0) FROM t_pmv_commands");
            _lastStatus = TestDb.Scalar<int>("SELECT coalesce(max(tps_key), 0) FROM t_pmv_status");
            _lastDiary = Browser.LastDiaryKey();
        }

        [TestCleanup]
        public void Cleanup()
        {
            TestDb.Sql("DELETE FROM t_pmv_commands WHERE tpc_key > @p0", _lastCommand);
            TestDb.Sql("DELETE FROM t_pmv_status WHERE tps_key > @p0", _lastStatus);
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = 8000", _lastDiary);
        }

        [TestMethod]
        public void ShowsStatusQueuesAndChangesCommandsForTheDevice()
        {
            var reported = new ELVATEC.Data.PMVStatus { tps_text = "Allerta meteo\nZona nord", tps_alert_level = "g", tps_siicat_status = "OK", tps_siicat_message = "Raggiungibile" };
            // The status is created before the screen opens, so the screen shows it.
            int statusKey = PMVStatus.Create(reported).tps_key;
            Open();
            Assert.AreEqual("Acceso", Text("lblStatus"));
            // The second label row is the text after the newline in tps_text.
            Assert.AreEqual("Zona nord", Text("lblStatusTextRow2"));
            Assert.AreEqual("OK", Text("lblSiicatStatusDesc"));

            Browser.Find<TextBox>("txtMessageRow1").Text = "Allerta meteo fiume in piena";
            Browser.Find<TextBox>("txtMessageRow2").Text = "Evitare il lungofiume";
            Browser.Find<ComboBox>("cboAlertLevel").SelectedIndex = 1;
            Browser.Find<Button>("btnCommandCreate").PerformClick();
            ELVATEC.Data.PMVCommand queued = PMVCommand.GetPendingCommand();
            // Row 1 is cut to 24 characters ("Allerta meteo fiume in piena" becomes "Allerta meteo
            // fiume in p"), the 21-character row 2 is kept whole, and each row ends with "\n".
            Assert.AreEqual("Allerta meteo fiume in p\nEvitare il lungofiume\n", queued.tpc_text);
            // Index 1 of the level combo is stored as "r".
            Assert.AreEqual("r", queued.tpc_alert_level);
            Assert.AreEqual("Acceso", Text("lblCommand"));
            StringAssert.Contains(TestDb.Scalar<string>("SELECT tdr_description FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = 8000", _lastDiary), "Comando:Acceso");

            Browser.Find<Button>("btnCommandChange").PerformClick();
            Browser.Find<RadioButton>("rbtOff").Checked = true;
            Browser.Find<Button>("btnCommandCreate").PerformClick();
            ELVATEC.Data.PMVCommand changed = PMVCommand.GetPendingCommand();
            // A change queues a new command with a larger key rather than updating the old one;
            // the off command has tpc_command 0 and null text and level.
            Assert.IsTrue(changed.tpc_key > queued.tpc_key && changed.tpc_command == 0 && changed.tpc_text == null && changed.tpc_alert_level == null);
            Assert.AreEqual("Spento", Text("lblCommand"));

            // The device side: reading the last command stamps its download dates; the same status again only updates it.
            ELVATEC.Data.PMVCommand read = PMVCommand.GetLastCommand();
            Assert.AreEqual(changed.tpc_key, read.tpc_key);
            DateTime first = read.tpc_first_download_date.Value;
            // A second read keeps the first download date it already has.
            Assert.AreEqual(first, PMVCommand.GetLastCommand().tpc_first_download_date);
            // Once the device has read it, the command is no longer pending.
            Assert.IsNull(PMVCommand.GetPendingCommand());
            reported.tps_key = 0;
            // With its key reset to 0, the same status gives back the existing key instead of a
            // new row, while a different status gets a new key.
            Assert.AreEqual(statusKey, PMVStatus.Create(reported).tps_key);
            Assert.AreNotEqual(statusKey, PMVStatus.Create(new ELVATEC.Data.PMVStatus { tps_status = 0 }).tps_key);
        }

        [TestMethod]
        public void RefusesMissingLevelMissingTextAndNonPrintableCharacters()
        {
            Open();
            Browser.Find<Button>("btnCommandCreate").PerformClick();
            // Saving with both message rows empty is refused on pnlMessageError.
            Assert.AreEqual("E' necessario inserire il messaggio per il livello di allarme t", Text("pnlMessageError"));

            Browser.Find<TextBox>("txtMessageRow1").Text = "Allerta\tmeteo";
            Browser.Find<Button>("btnCommandCreate").PerformClick();
            // A tab in the text is refused, and the message lists the offending character.
            Assert.AreEqual("Il messaggio contiene dei caratteri non validi: \t", Text("pnlMessageError"));

            Browser.Find<TextBox>("txtMessageRow1").Text = "Allerta meteo";
            // Index -1 leaves no level selected, which is reported on cboAlertLevelError.
            Browser.Find<ComboBox>("cboAlertLevel").SelectedIndex = -1;
            Browser.Find<Button>("btnCommandCreate").PerformClick();
            Assert.AreEqual("E' necessario selezionare il livello di allerta", Text("cboAlertLevelError"));
            // None of the refused attempts queued a command.
            Assert.AreEqual(_lastCommand, TestDb.Scalar<int>("SELECT coalesce(max(tpc_key), 0) FROM t_pmv_commands"));
        }

        private static void Open()
        {
            new ELVATEC.Web.Applications.Main().Show();
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)21));
            // Only when a command is still pending does the screen hide the input fields behind
            // btnNewCommand.
            if (Browser.Find<Control>("pnlPendingCommand").Visible)
                Browser.Find<Button>("btnNewCommand").PerformClick();
        }

        private static string Text(string name)
        {
            return Browser.Find<Control>(name).Text;
        }
    }
}
