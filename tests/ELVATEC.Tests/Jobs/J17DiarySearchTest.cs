/*
 * Drives the diary search screen against the database. Each test's setup writes one event, one
 * alert and two diary rows through Diary.WriteDiaryLog: an old row, three days back and tied to
 * the alert, and a new row from now with no alert. It then reads back the keys of both rows. The
 * tests change rows with raw SQL, set filters through the controls, and press Search or click
 * headers. They then compare the grid's row keys, in order, with the expected ones. The static
 * helpers OpenDiary, Find and Ids are also used by the PDF viewer test through using static.
 */
using System;
using System.Linq;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Enums;
using ELVATEC.Controls;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.EntityBase.Common;
using Diary = ELVATEC.BL.Diary;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J17: the Diary screen (menu "Diario") searches by event, alert, date range or last N days, sorts on the
    /// server and flags the rows whose HMAC no longer matches.</summary>
    [TestClass]
    public class J17DiarySearchTest
    {
        /// <summary>
        /// Keys of the rows each test creates; Setup sets them and Cleanup deletes exactly those
        /// rows.
        /// </summary>
        private int _userId, _eventId, _alertId, _oldRowId, _newRowId;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            _userId = TestSession.LogOn().CurrentUser.UserID;
            // RETURNING gives back the new key in the same statement; @p0 fills both the owner and
            // the modifier.
            _eventId = TestDb.Scalar<int>("INSERT INTO t_civil_protection_events (tce_description, tce_date_insert, tce_owner_id, tce_date_last_modify, tce_modifier_id) VALUES ('Zz evento J17', now(), @p0, now(), @p0) RETURNING tce_key", _userId);
            _alertId = TestDb.Scalar<int>("INSERT INTO t_alerts (tal_date_insert, tal_owner_id, tal_subject, tal_is_draft, tal_status, tal_civil_protection_event_id) VALUES (now(), @p0, 'Zz alert J17', 0, 1, @p1) RETURNING tal_key", _userId, _eventId);
            // The old row is dated three days back, so the default one-day view leaves it out
            // while a four-day range catches it.
            Diary.WriteDiaryLog(2010, DateTime.Now.AddDays(-3), _userId, _eventId, _alertId, null, "Zz riga vecchia");
            Diary.WriteDiaryLog(1010, DateTime.Now, _userId, _eventId, null, null, "Zz riga nuova");
            // Both rows share the event, so only the alert column tells them apart.
            _oldRowId = TestDb.Scalar<int>("SELECT tdr_key FROM t_diary WHERE tdr_event_id = @p0 AND tdr_alert_id IS NOT NULL", _eventId);
            _newRowId = TestDb.Scalar<int>("SELECT tdr_key FROM t_diary WHERE tdr_event_id = @p0 AND tdr_alert_id IS NULL", _eventId);
        }

        [TestCleanup]
        public void Cleanup()
        {
            // Diary rows go first, then the alert, then the event they both point at.
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_event_id = @p0", _eventId);
            TestDb.Sql("DELETE FROM t_alerts WHERE tal_key = @p0", _alertId);
            TestDb.Sql("DELETE FROM t_civil_protection_events WHERE tce_key = @p0", _eventId);
        }

        [TestMethod]
        public void SearchesByEventAlertAndDatesSortsAndFlagsATamperedRow()
        {
            // The description is changed with plain SQL, outside WriteDiaryLog, so the new row's
            // stored HMAC no longer matches.
            TestDb.Sql("UPDATE t_diary SET tdr_description = 'Zz riga manomessa' WHERE tdr_key = @p0", _newRowId);
            DataGridView grid = OpenDiary();
            Assert.IsTrue(Ids(grid).Contains(_newRowId) && !Ids(grid).Contains(_oldRowId), "the menu shows the last day");

            // With the days box empty the one-day limit is gone, so the event filter alone returns
            // both rows, newest first.
            Find<ComboBox>("cboEvents").SelectedValue = _eventId;
            Find<TextBox>("txtLastNDays").Text = string.Empty;
            Find<Button>("btnSearch").PerformClick();
            CollectionAssert.AreEqual(new[] { _newRowId, _oldRowId }, Ids(grid));
            // The hidden flag column reads 1 only for the tampered new row; the untouched old row
            // reads 0.
            CollectionAssert.AreEqual(new object[] { 1, 0 }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colDataChanged"].Value).ToArray());
            Assert.AreEqual("Common.alert_p.gif", ((ResourceHandle)grid.Rows[0].Cells["colDataChangedImg"].Value).Name);

            // One click on the date header flips the order to ascending, putting the old row
            // first.
            grid.PerformColumnHeaderClick(grid.Columns["colDateInsert"].Index);
            CollectionAssert.AreEqual(new[] { _oldRowId, _newRowId }, Ids(grid));

            Find<ComboBox>("cboAlerts").SelectedValue = _alertId;
            Find<Button>("btnSearch").PerformClick();
            CollectionAssert.AreEqual(new[] { _oldRowId }, Ids(grid));

            // Index 0 clears the alert choice; the range from four days ago to yesterday then
            // holds only the old row.
            Find<ComboBox>("cboAlerts").SelectedIndex = 0;
            Find<DatePicker>("dtpFromDate").Value = DateTime.Today.AddDays(-4);
            Find<DatePicker>("dtpToDate").Value = DateTime.Today.AddDays(-1);
            Find<Button>("btnSearch").PerformClick();
            CollectionAssert.AreEqual(new[] { _oldRowId }, Ids(grid));

            Find<ComboBox>("cboAlerts").SelectedValue = _alertId;
            Find<ComboBox>("cboEvents").SelectedIndex = 0;
            Find<TextBox>("txtLastNDays").Text = "1";
            Find<Button>("btnSearch").PerformClick();
            CollectionAssert.Contains(Ids(grid), _newRowId, "without an event the hidden alert filters nothing");
        }

        [TestMethod]
        public void SearchRules()
        {
            DataGridView grid = OpenDiary();
            // Last N days and the dates exclude each other.
            Find<DatePicker>("dtpFromDate").Value = DateTime.Today;
            // Choosing a from date has emptied the days box; typing a count below then empties the
            // from date.
            Assert.AreEqual(string.Empty, Find<TextBox>("txtLastNDays").Text);
            Find<TextBox>("txtLastNDays").Text = "4";
            Assert.IsNull(Find<DatePicker>("dtpFromDate").Value);

            // Events list only those with an open alert unless closed ones are asked for.
            TestDb.Sql("UPDATE t_alerts SET tal_status = 10 WHERE tal_key = @p0", _alertId);
            // Ticking and unticking reloads the event list, which now drops the event because its
            // only alert has status 10.
            Find<CheckBox>("chkShowClosedEvents").PerformClick();
            Find<CheckBox>("chkShowClosedEvents").PerformClick();
            Assert.AreEqual(-1, Find<ComboBox>("cboEvents").Items.Cast<BaseEntityObject>().ToList().FindIndex(o => o.ID == _eventId));
            // A third tick asks for closed events too, so the event can be chosen again.
            Find<CheckBox>("chkShowClosedEvents").PerformClick();
            Find<ComboBox>("cboEvents").SelectedValue = _eventId;

            // Sorting by alert, descending: the rows with an alert come first; a click on a warning shows its legend.
            grid.PerformColumnHeaderClick(grid.Columns["colAlert"].Index);
            CollectionAssert.AreEqual(new[] { _oldRowId, _newRowId }, Ids(grid));
            // Row 0 is the old row, still untampered, so a click on its warning cell opens no
            // legend.
            grid.PerformCellClick(0, grid.Columns["colDataChangedImg"].Index);
            Assert.IsFalse(Find<Panel>("pnlLegenda").Visible);
            // Nulling the user changes a stored field without going through WriteDiaryLog. The new
            // search recomputes the flags, so the old row now carries a warning whose click shows
            // the legend.
            TestDb.Sql("UPDATE t_diary SET tdr_user_id = NULL WHERE tdr_key = @p0", _oldRowId);
            Find<Button>("btnSearch").PerformClick();
            grid.PerformCellClick(0, grid.Columns["colDataChangedImg"].Index);
            Assert.IsTrue(Find<Panel>("pnlLegenda").Visible);
        }

        internal static DataGridView OpenDiary()
        {
            // A fresh main form on every call, so each test starts from the screen's defaults; the
            // menu load then builds the diary screen whose grid is returned.
            new ELVATEC.Web.Applications.Main().Show();
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)12));
            return Find<DataGridView>("dgvDiary");
        }

        internal static T Find<T>(string name) where T : class
        {
            // Looks the control up by name in the current context and casts it; a control of
            // another type throws InvalidCastException.
            return (T)Context.Current.Find(name);
        }

        internal static int[] Ids(DataGridView grid)
        {
            // A hidden grid yields an empty array whatever rows it holds; otherwise the keys come
            // in display order, which the order checks rely on.
            return grid.Visible ? grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells["colId"].Value).ToArray() : new int[0];
        }
    }
}
