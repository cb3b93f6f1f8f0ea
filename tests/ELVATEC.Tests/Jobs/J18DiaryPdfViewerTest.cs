/*
 * Tests the Diary PDF export and the alert screen's Diary button on rows seeded for each test.
 * Setup grants admin function 1, logs on, inserts an event and an alert in status 2, and writes
 * two diary rows, of which only one carries the alert. Cleanup removes these rows in the order
 * diary, alert, event, then function grant. Find, OpenDiary and Ids come from J17DiarySearchTest
 * through using static, and Browser.Download fetches the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using ELVATEC.Modules;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Diary = ELVATEC.BL.Diary;
using static ELVATEC.Tests.Jobs.J17DiarySearchTest;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J18: the Diary's PDF button renders Diary.rdlc and downloads the PDF; the alert screen's Diary button
    /// opens the DiaryViewer on the alert's rows.</summary>
    [TestClass]
    public class J18DiaryPdfViewerTest
    {
        /// <summary>
        /// Keys of the seeded rows: set in Setup, read by the tests and by Cleanup.
        /// </summary>
        private int _userId, _eventId, _alertId, _alertRowId;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            // The to-do list shows the alerts to the holders of function 1.
            TestDb.Sql("INSERT INTO t_user_functions (ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id) SELECT usr_key, 1, now(), usr_key FROM t_users WHERE usr_login = 'admin'");
            _userId = TestSession.LogOn().CurrentUser.UserID;
            _eventId = TestDb.Scalar<int>("INSERT INTO t_civil_protection_events (tce_description, tce_date_insert, tce_owner_id, tce_date_last_modify, tce_modifier_id) VALUES ('Zz evento J18', now(), @p0, now(), @p0) RETURNING tce_key", _userId);
            // In the current user's charge (status 2), so that its screen offers the Diary button.
            _alertId = TestDb.Scalar<int>("INSERT INTO t_alerts (tal_date_insert, tal_owner_id, tal_modifier_id, tal_subject, tal_is_draft, tal_status, tal_civil_protection_event_id) VALUES (now(), @p0, @p0, 'Zz alert J18', 0, 2, @p1) RETURNING tal_key", _userId, _eventId);
            // Only this row carries the alert id; the next one names just the event, so the
            // alert's viewer must list exactly one row.
            Diary.WriteDiaryLog(2030, DateTime.Now, _userId, _eventId, _alertId, null, "Zz presa in carico");
            Diary.WriteDiaryLog(1010, DateTime.Now, _userId, _eventId, null, null, "Zz evento modificato");
            // Scalar expects the single diary row written for the alert above.
            _alertRowId = TestDb.Scalar<int>("SELECT tdr_key FROM t_diary WHERE tdr_alert_id = @p0", _alertId);
        }

        [TestCleanup]
        public void Cleanup()
        {
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_event_id = @p0", _eventId);
            TestDb.Sql("DELETE FROM t_alerts WHERE tal_key = @p0", _alertId);
            TestDb.Sql("DELETE FROM t_civil_protection_events WHERE tce_key = @p0", _eventId);
            // Deletes only the newest function-1 grant of the user, the one Setup inserted, and
            // leaves any earlier grant in place.
            TestDb.Sql("DELETE FROM t_user_functions WHERE ufn_key = (SELECT max(ufn_key) FROM t_user_functions WHERE ufn_assegnee_id = @p0 AND ufn_ppc_function_id = 1)", _userId);
        }

        [TestMethod]
        public void ThePdfOfTheSearchIsDownloaded()
        {
            OpenDiary();
            Find<ComboBox>("cboEvents").SelectedValue = _eventId;
            Find<Button>("btnSearch").PerformClick();

            Find<Button>("btnPDF").PerformClick();

            string file = Browser.Download();
            Assert.AreEqual(".pdf", Path.GetExtension(file));
            // The first four bytes must be the PDF signature "%PDF".
            Assert.AreEqual("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(file), 0, 4));
            File.Delete(file);
        }

        [TestMethod]
        public void TheAlertsDiaryButtonShowsTheAlertsRows()
        {
            new ELVATEC.Web.Applications.Main().Show();
            DataGridView alerts = Find<DataGridView>("dgvAlerts");
            // Single throws unless exactly one grid row has the alert's key in its first cell;
            // Equals compares the int with the cell's boxed value.
            int row = alerts.Rows.Cast<DataGridViewRow>().Single(r => _alertId.Equals(r.Cells[0].Value)).Index;
            // Clicking the colOpen cell opens the alert's screen, where btnDiary is then found.
            alerts.PerformCellClick(row, alerts.Columns["colOpen"].Index);

            Find<Button>("btnDiary").PerformClick();

            Assert.IsInstanceOfType(Context.Current.OpenForms.Last(), typeof(DiaryViewer));
            Assert.AreEqual("Zz alert J18", Find<ComboBox>("cboAlerts").Text);
            // The grid must hold the alert's row and nothing else, so the event-only row must be
            // left out.
            CollectionAssert.AreEqual(new[] { _alertRowId }, Ids(Find<DataGridView>("dgvDiary")));
        }
    }
}
