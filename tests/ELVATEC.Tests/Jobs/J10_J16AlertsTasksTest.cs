/*
 * End-to-end tests of alert and task handling, driven through the screens, with data set up and
 * checked by direct SQL. Class setup runs Cleanup first, then creates user zzj10 as a functions
 * manager with a known password. Each test then puts back his membership in functions 1 and 2.
 * Insert helpers create events, alerts and tasks with chosen statuses and return their keys
 * through RETURNING. OpenAlert and the grid clicks open screens the way a user does. Value and
 * DiaryRows read back the columns and the diary rows by type. The tests assert status numbers,
 * diary row types and the texts of the error labels.
 */
using System;
using System.Linq;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Controls;
using ELVATEC.Modules;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.Interfaces;
using telnorix.WebGUI.UIPanel;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J10 to-do list, J11-J15 the alert screen (save, take charge, event, tasks, close), J16 task handling; then
    /// the refusals they rest on. A functions manager in F1 and F2 works on his own alerts.</summary>
    [TestClass]
    public class J10_J16AlertsTasksTest
    {
        /// <summary>
        /// A fixed login, so Cleanup can find a previous run's leftovers by name.
        /// </summary>
        private const string Login = "zzj10", Password = "elvatec";
        /// <summary>
        /// Set once in Init. Every insert helper uses it as owner, modifier or creator.
        /// </summary>
        private static int _userId;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
            // Cleanup runs before the user is created, so the class starts without zzj10 rows from
            // an earlier run.
            Cleanup();
            _userId = TestDb.NewUser(Login, functionManager: 1).usr_key;
            TestDb.Sql("UPDATE t_users SET usr_password = @p0 WHERE usr_key = @p1", PasswordHelper.GenerateSaltPW(Password), _userId);
        }

        /// <summary>The user in F1 (alerts) and F2 (tasks).</summary>
        [TestInitialize]
        public void Setup()
        {
            TestDb.Sql("DELETE FROM t_user_functions WHERE ufn_assegnee_id = @p0", _userId);
            // Deleting and then inserting gives each test exactly two memberships, F1 and F2,
            // whatever an earlier test left. Both VALUES rows reuse @p0 as assignee and manager.
            TestDb.Sql("INSERT INTO t_user_functions (ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id) VALUES (@p0, 1, now(), @p0), (@p0, 2, now(), @p0)", _userId);
        }

        [ClassCleanup]
        public static void Cleanup()
        {
            const string user = "(SELECT usr_key FROM t_users WHERE usr_login = 'zzj10')";
            const string alerts = "(SELECT tal_key FROM t_alerts WHERE tal_owner_id IN " + user + ")";
            // The rows that point at others go first: task details through tasks, then tasks and
            // protocols through alerts. t_users goes last because every subquery starts from it.
            TestDb.Sql("DELETE FROM t_task_details WHERE ttd_task_id IN (SELECT tta_key FROM t_tasks WHERE tta_alert_id IN " + alerts + ")");
            TestDb.Sql("DELETE FROM t_tasks WHERE tta_alert_id IN " + alerts);
            TestDb.Sql("DELETE FROM t_alert_protocols WHERE tap_alert_id IN " + alerts);
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_user_id IN " + user);
            // Alerts are deleted before events, since an alert points at its event through
            // tal_civil_protection_event_id.
            TestDb.Sql("DELETE FROM t_alerts WHERE tal_key IN " + alerts);
            TestDb.Sql("DELETE FROM t_civil_protection_events WHERE tce_owner_id IN " + user);
            TestDb.Sql("DELETE FROM t_user_functions WHERE ufn_assegnee_id IN " + user);
            TestDb.Sql("DELETE FROM t_sessions WHERE ses_user_id IN " + user);
            TestDb.Sql("DELETE FROM t_users WHERE usr_key IN " + user);
        }

        #region helpers

        private static T Find<T>(string name) where T : class
        {
            return Browser.Find<T>(name);
        }

        private static IAppModuleVisual ActiveModule
        {
            get { return Find<IAppWorkplace>("panelWorkplace").ActiveModule; }
        }

        private static void Click(string button)
        {
            // A real click, so the button's handler runs as it would for a user.
            Find<Button>(button).PerformClick();
        }

        /// <summary>An event of the test user.</summary>
        private static int NewEvent(string description)
        {
            // RETURNING tce_key hands the new key back through Scalar. @p1 is both the owner and
            // the modifier.
            return TestDb.Scalar<int>("INSERT INTO t_civil_protection_events (tce_description, tce_date_insert, tce_owner_id, tce_date_last_modify, tce_modifier_id) VALUES (@p0, now(), @p1, now(), @p1) RETURNING tce_key", description, _userId);
        }

        /// <summary>An alert of the test user: status 1 (new), or in his charge (2, 3) with its event.</summary>
        private static int NewAlert(string subject, int status, int? eventId = null)
        {
            // Example: NewAlert("Zz", 3, 7) stores status 3, modifier _userId and event 7, while
            // NewAlert("Zz", 1) leaves modifier and event NULL. The (object) casts give both
            // branches of each conditional the same type.
            return TestDb.Scalar<int>("INSERT INTO t_alerts (tal_date_insert, tal_owner_id, tal_modifier_id, tal_subject, tal_event_location, tal_description, tal_is_draft, tal_status, tal_civil_protection_event_id) VALUES (now(), @p0, @p1, @p2, 'Zz luogo', 'Zz descrizione', 0, @p3, @p4) RETURNING tal_key",
                _userId, status > 1 ? (object)_userId : DBNull.Value, subject, status, eventId.HasValue ? (object)eventId.Value : DBNull.Value);
        }

        private static int NewTask(int alertId, int status, int functionId = 2)
        {
            // The owner is set only for status 2 and is NULL for any other status. The creator is
            // always the test user. So NewTask(a, 1) gives an unowned task in function 2.
            return TestDb.Scalar<int>("INSERT INTO t_tasks (tta_description, tta_status, tta_alert_id, tta_function_id, tta_insert_date, tta_owner_id, tta_creator_id) VALUES ('Zz azione', @p0, @p1, @p2, now(), @p3, @p4) RETURNING tta_key",
                status, alertId, functionId, status == 2 ? (object)_userId : DBNull.Value, _userId);
        }

        private static T Value<T>(string column, string table, string key, int id)
        {
            // Column, table and key are spliced into the SQL text, and only the id is a parameter,
            // so callers pass literal names. Use Value<int?> for a column that can be NULL.
            return TestDb.Scalar<T>(string.Format("SELECT {0} FROM {1} WHERE {2} = @p0", column, table, key), id);
        }

        private static int DiaryRows(string column, int id, int rowType)
        {
            // There is no key filter, so this counts every row for the alert, event or task id.
            // Those ids are new in each test, so a count of exactly 1 means the action wrote one
            // row.
            return TestDb.Scalar<int>("SELECT count(*)::int FROM t_diary WHERE " + column + " = @p0 AND tdr_row_type_id = @p1", id, rowType);
        }

        private static int Row(DataGridView grid, int id)
        {
            // id.Equals on a boxed cell value is true only for an int of the same value. Single
            // throws when the key is missing or shown twice.
            return grid.Rows.Cast<DataGridViewRow>().Single(r => id.Equals(r.Cells[0].Value)).Index;
        }

        /// <summary>Logs in (the to-do list) and opens the alert with its Open button.</summary>
        private static AlertManager OpenAlert(int alertId)
        {
            // A new logon each time, so the starting module is the to-do list whatever was open
            // before.
            Browser.LogIn(Login, Password);
            DataGridView alerts = Find<DataGridView>("dgvAlerts");
            // Clicks the colOpen cell in the alert's row, which tests the button path rather than
            // a double-click.
            alerts.PerformCellClick(Row(alerts, alertId), alerts.Columns["colOpen"].Index);
            // The cast throws if the click opened any other module.
            return (AlertManager)ActiveModule;
        }

        /// <summary>The error labels the ErrorProvider put on the screen.</summary>
        private static string[] Errors(Control screen)
        {
            // Reads only the direct children of the screen, keeping the texts of those whose names
            // end in "Error".
            return screen.Controls.ToArray().Where(c => c.Name.EndsWith("Error")).Select(c => c.Text).ToArray();
        }

        #endregion

        [TestMethod]
        public void J10_ToDoListOpensAlertsTasksAndTheFunctionsPage()
        {
            // A new alert with an unowned task on it, so the user's to-do list has a row in each
            // grid.
            int alertId = NewAlert("Zz J10", 1);
            int taskId = NewTask(alertId, 1);
            Browser.LogIn(Login, Password);
            Assert.IsInstanceOfType(ActiveModule, typeof(ToDoList));

            DataGridView alerts = Find<DataGridView>("dgvAlerts");
            // A double-click on column 2 opens the alert, whose title is the section name followed
            // by the subject.
            alerts.PerformCellDoubleClick(Row(alerts, alertId), 2);
            Assert.AreEqual("Segnalazioni > Zz J10", ((AlertManager)ActiveModule).Text);

            // A new logon brings back the to-do list before each of the three entry points.
            Browser.LogIn(Login, Password);
            DataGridView tasks = Find<DataGridView>("dgvTasks");
            tasks.PerformCellClick(Row(tasks, taskId), tasks.Columns["colTaskOpenButton"].Index);
            Assert.IsInstanceOfType(ActiveModule, typeof(TaskManager));
            Assert.AreEqual("Zz azione", Find<Label>("lblDescription").Text);

            Browser.LogIn(Login, Password);
            DataGridView notices = Find<DataGridView>("dgvSystemAlerts");
            // Row 0 of the system notices must be the warning about unassigned functions, and its
            // colLinkTo cell must lead to the functions page.
            Assert.AreEqual("Attenzione: alcune funzioni non sono assegnate.", notices.Rows[0].Cells[1].Value);
            notices.PerformCellClick(0, notices.Columns["colLinkTo"].Index);
            Assert.IsInstanceOfType(ActiveModule, typeof(ConfigurationUsersFunctions));
        }

        [TestMethod]
        public void J11_NewAlertGetsProtocolAndDiaryAndItsChangesAreLogged()
        {
            Browser.LogIn(Login, Password);
            // Menu id 11 opens AlertManager for a new alert.
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)11));
            // A medium that has a sender protocol field, which must be stored as PG-11.
            Find<ComboBox>("cboAlertMedia").SelectedValue = (int)TypeAlertMedia.MailElvatec;
            Find<TextBox>("txtSenderProt").Text = "PG-11";
            Find<TextBox>("txtSubject").Text = "Zz J11";
            Find<TextBox>("txtEventLocation").Text = "Zz via";
            Find<TextBox>("txtDescription").Text = "Zz frana";
            Click("btnSave");

            int alertId = TestDb.Scalar<int>("SELECT tal_key FROM t_alerts WHERE tal_subject = 'Zz J11'");
            // The protocol text is built from tap_year and tap_serial_number of the alert's
            // protocol row, and tal_protocol_id must hold the same text.
            string expected = TestDb.Scalar<string>("SELECT tap_year || '/' || tap_serial_number FROM t_alert_protocols WHERE tap_alert_id = @p0", alertId);
            Assert.AreEqual(expected, Value<string>("tal_protocol_id", "t_alerts", "tal_key", alertId));
            StringAssert.StartsWith(expected, DateTime.Now.Year + "/");
            Assert.AreEqual("PG-11", Value<string>("tal_sender_protocol", "t_alerts", "tal_key", alertId));
            Assert.AreEqual(1, DiaryRows("tdr_alert_id", alertId, 2000));

            // An existing alert in charge, with an event, edited through the same screen.
            int editId = NewAlert("Zz J11 bis", 2, NewEvent("Zz evento J11"));
            OpenAlert(editId);
            Find<TextBox>("txtSubject").Text = "Zz J11 ter";
            Click("btnSave");
            Assert.AreEqual("Zz J11 ter", Value<string>("tal_subject", "t_alerts", "tal_key", editId));
            // The 2020 row records the change in the form field:old==>new.
            StringAssert.Contains(TestDb.Scalar<string>("SELECT tdr_description FROM t_diary WHERE tdr_alert_id = @p0 AND tdr_row_type_id = 2020", editId), "Oggetto:Zz J11 bis==>Zz J11 ter");
        }

        [TestMethod]
        public void J12_TakingChargeOfANewAlert()
        {
            int alertId = NewAlert("Zz J12", 1);
            OpenAlert(alertId);
            // An alert with status 1 shows the take-charge panel.
            Assert.IsTrue(Find<Panel>("pnlTakingCharge").Visible);

            Click("btnTakingCharge");

            // Taking charge moves status 1 to 2, records the user as modifier, writes one 2030 row
            // and hides the panel.
            Assert.AreEqual(2, Value<int>("tal_status", "t_alerts", "tal_key", alertId));
            Assert.AreEqual(_userId, Value<int>("tal_modifier_id", "t_alerts", "tal_key", alertId));
            Assert.AreEqual(1, DiaryRows("tdr_alert_id", alertId, 2030));
            Assert.IsFalse(Find<Panel>("pnlTakingCharge").Visible);
        }

        [TestMethod]
        public void J13_AssignToANewEventThenRenameIt()
        {
            int alertId = NewAlert("Zz J13", 2);
            OpenAlert(alertId);
            // Typing a name that is not in the list and pressing Assign creates a new event with
            // that description.
            Find<ComboBox>("cboPCEvents").Text = "Zz evento J13";
            Click("btnAssign");

            int eventId = Value<int>("tal_civil_protection_event_id", "t_alerts", "tal_key", alertId);
            Assert.AreEqual("Zz evento J13", Value<string>("tce_description", "t_civil_protection_events", "tce_key", eventId));
            // Assignment moves the alert from status 2 to 3 and writes rows 1000 and 2010 against
            // the event.
            Assert.AreEqual(3, Value<int>("tal_status", "t_alerts", "tal_key", alertId));
            Assert.AreEqual(1, DiaryRows("tdr_event_id", eventId, 1000));
            Assert.AreEqual(1, DiaryRows("tdr_event_id", eventId, 2010));

            // The first Modify opens the name for editing and the second saves it. The rename
            // writes one 1010 row.
            Click("btnModify");
            Find<TextBox>("txtPCEvent").Text = "Zz evento J13 rinominato";
            Click("btnModify");
            Assert.AreEqual("Zz evento J13 rinominato", Value<string>("tce_description", "t_civil_protection_events", "tce_key", eventId));
            Assert.AreEqual(1, DiaryRows("tdr_event_id", eventId, 1010));
        }

        [TestMethod]
        public void J14_NewTaskForAFunctionWithoutOperatorsAfterTheWarning()
        {
            int alertId = NewAlert("Zz J14", 3, NewEvent("Zz evento J14"));
            OpenAlert(alertId);
            ComboBox assignee = Find<ComboBox>("cboAssignee");
            // Picks the first assignee whose text ends in "(nessun operatore)". FindIndex gives -1
            // if there is none, which leaves nothing selected.
            assignee.SelectedIndex = assignee.Items.Cast<object>().ToList().FindIndex(i => assignee.GetItemText(i).EndsWith("(nessun operatore)"));
            // The selected value is the function id that the new task must carry.
            int functionId = (int)assignee.SelectedValue;
            Find<TextBox>("txtTaskDescription").Text = "Zz azione J14";
            Click("btnSaveTask");

            MessageBoxWindow warning = Context.Current.MessageBoxes.Last();
            StringAssert.StartsWith(warning.Message, "Attenzione, in questo momento non è presente nessun operatore");
            // Yes confirms creating the task despite the warning.
            warning.Answer(DialogResult.Yes);

            int taskId = TestDb.Scalar<int>("SELECT tta_key FROM t_tasks WHERE tta_alert_id = @p0 AND tta_status = 1", alertId);
            Assert.AreEqual(functionId, Value<int>("tta_function_id", "t_tasks", "tta_key", taskId));
            // The new task comes with one detail row and one 3000 diary row.
            Assert.AreEqual(1, TestDb.Scalar<int>("SELECT count(*)::int FROM t_task_details WHERE ttd_task_id = @p0", taskId));
            Assert.AreEqual(1, DiaryRows("tdr_task_id", taskId, 3000));
            DataGridView tasks = Find<DataGridView>("dgvTasks");
            Assert.AreEqual(1, tasks.RowCount);

            // The task opens in TaskDetails, the newest open form. Closing it must leave the
            // grid's single row in place.
            tasks.PerformCellClick(0, tasks.Columns["colOpen"].Index);
            TaskDetails details = (TaskDetails)Context.Current.OpenForms.Last();
            Assert.AreEqual(taskId, details.Task.tta_key);
            details.Close();
            Assert.AreEqual(1, tasks.RowCount);
        }

        [TestMethod]
        public void J15_ClosingAnAlertWithItsNote()
        {
            int alertId = NewAlert("Zz J15", 3, NewEvent("Zz evento J15"));
            OpenAlert(alertId);
            // An alert with an event closes through btnClose2. The in-charge alert without an
            // event below uses btnClose1.
            Click("btnClose2");
            Find<TextBox>("txtClosureNote").Text = "Zz chiusa";
            Click("btnClosureConfirm");

            // Closing sets status 10, stores the note, writes a 2040 row and returns to the to-do
            // list.
            Assert.AreEqual(10, Value<int>("tal_status", "t_alerts", "tal_key", alertId));
            Assert.AreEqual("Zz chiusa", Value<string>("tal_closure_note", "t_alerts", "tal_key", alertId));
            Assert.AreEqual(1, DiaryRows("tdr_alert_id", alertId, 2040));
            Assert.IsInstanceOfType(ActiveModule, typeof(ToDoList));

            int inChargeId = NewAlert("Zz J15 bis", 2);
            OpenAlert(inChargeId);
            Click("btnClose1");
            Find<TextBox>("txtClosureNote").Text = "Zz chiusa senza evento";
            Click("btnClosureConfirm");
            Assert.AreEqual(10, Value<int>("tal_status", "t_alerts", "tal_key", inChargeId));
            Assert.AreEqual(1, DiaryRows("tdr_alert_id", inChargeId, 2040));
        }

        [TestMethod]
        public void J16_TaskTakenInChargeAndDoneThenReopenedAndForceClosed()
        {
            int alertId = NewAlert("Zz J16", 3, NewEvent("Zz evento J16"));
            int taskId = NewTask(alertId, 1);
            Browser.LogIn(Login, Password);
            DataGridView tasks = Find<DataGridView>("dgvTasks");
            // A double-click on column 1 of the task row opens it from the to-do list.
            tasks.PerformCellDoubleClick(Row(tasks, taskId), 1);
            Click("btnTakingCharge");
            // Taking charge moves the task from status 1 to 2 with a 3030 row. Done with a note
            // then gives status 3 with a 3020 row.
            Assert.AreEqual(2, Value<int>("tta_status", "t_tasks", "tta_key", taskId));
            Assert.AreEqual(1, DiaryRows("tdr_task_id", taskId, 3030));

            Find<TextBox>("txtDescription").Text = "Zz fatto";
            Click("btnDone");
            Assert.AreEqual(3, Value<int>("tta_status", "t_tasks", "tta_key", taskId));
            Assert.AreEqual(1, DiaryRows("tdr_task_id", taskId, 3020));
            Assert.IsInstanceOfType(ActiveModule, typeof(ToDoList));

            int othersId = NewTask(alertId, 2);
            // The owner is set to user key 1, so the task is in someone else's charge before zzj10
            // takes it.
            TestDb.Sql("UPDATE t_tasks SET tta_owner_id = 1 WHERE tta_key = @p0", othersId);
            Browser.LogIn(Login, Password);
            tasks = Find<DataGridView>("dgvTasks");
            tasks.PerformCellDoubleClick(Row(tasks, othersId), 1);
            Click("btnTakingCharge");
            Assert.AreEqual(_userId, Value<int>("tta_owner_id", "t_tasks", "tta_key", othersId), "a task in another's charge is taken over");
            Find<TextBox>("txtDescription").Text = "Zz fatto anche questo";
            Click("btnDone");
            Assert.AreEqual(3, Value<int>("tta_status", "t_tasks", "tta_key", othersId));

            // A task in charge, handled through the alert screen's details window.
            int assignedId = NewTask(alertId, 2);
            OpenAlert(alertId);
            Func<TaskDetails> open = () =>
            {
                DataGridView grid = Find<DataGridView>("dgvTasks");
                // Finds the row by the Task object held in the colTaskObj cell.
                int row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((ELVATEC.Data.Task)r.Cells["colTaskObj"].Value).tta_key == assignedId).Index;
                grid.PerformCellClick(row, grid.Columns["colOpen"].Index);
                // Returns the details window, which is the newest open form.
                return (TaskDetails)Context.Current.OpenForms.Last();
            };
            TaskDetails details = open();
            // Reopening with a note sets status back to 1 and clears the owner. The NULL owner is
            // read as null and mapped to 0.
            Click("btnOpen");
            Find<TextBox>("txtDescription").Text = "Zz da rifare";
            Click("btnOK");
            Assert.AreEqual(1, Value<int>("tta_status", "t_tasks", "tta_key", assignedId));
            Assert.AreEqual(0, Value<int?>("tta_owner_id", "t_tasks", "tta_key", assignedId) ?? 0);
            details.Close();

            open();
            // Force close with a note gives status 4 and one 3040 row.
            Click("btnForceClose");
            Find<TextBox>("txtDescription").Text = "Zz non serve";
            Click("btnOK");
            Assert.AreEqual(4, Value<int>("tta_status", "t_tasks", "tta_key", assignedId));
            Assert.AreEqual(1, DiaryRows("tdr_task_id", assignedId, 3040));
            // NewTask writes no detail rows, so both rows come from the reopen and the force
            // close.
            Assert.AreEqual(2, Find<DataGridView>("dgvTaskDetails").RowCount);

            OpenAlert(alertId);
            // Tasks with status 3 and 4 are no longer listed in the alert's grid before the alert
            // is closed.
            Assert.AreEqual(0, Find<DataGridView>("dgvTasks").RowCount, "done and closed tasks leave the alert's grid");
            Click("btnClose2");
            Find<TextBox>("txtClosureNote").Text = "Zz azioni concluse";
            Click("btnClosureConfirm");
            Assert.AreEqual(10, Value<int>("tal_status", "t_alerts", "tal_key", alertId));
            Assert.AreEqual(1, DiaryRows("tdr_alert_id", alertId, 2040));
        }

        [TestMethod]
        public void NewAlertShowsEachMissingFieldOnceAndSavesNothing()
        {
            Browser.LogIn(Login, Password);
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)11));
            AlertManager screen = (AlertManager)ActiveModule;
            // Save on an empty screen with the default medium.
            Click("btnSave");
            CollectionAssert.AreEquivalent(new[] { "Occorre specificare l'oggetto della segnalazione", "Occorre specificare la localizzazione evento",
                "Occorre specificare la descrizione della segnalazione." }, Errors(screen), "the first medium (phone) has no sender protocol");

            // Medium Other adds a required detail field.
            Find<ComboBox>("cboAlertMedia").SelectedValue = (int)TypeAlertMedia.Other;
            Click("btnSave");
            // Two saves in a row. AreEquivalent with exactly four texts fails if the second save
            // adds the labels again.
            Click("btnSave");
            CollectionAssert.AreEquivalent(new[] { "Occorre specificare il campo dettaglio.", "Occorre specificare l'oggetto della segnalazione",
                "Occorre specificare la localizzazione evento", "Occorre specificare la descrizione della segnalazione." }, Errors(screen));

            // A new logon and a new screen, so no label from above is left.
            Browser.LogIn(Login, Password);
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)11));
            screen = (AlertManager)ActiveModule;
            // InterProtocol shows the sender protocol box and makes it required. The subject is
            // filled in, so its error must not appear.
            Find<ComboBox>("cboAlertMedia").SelectedValue = (int)TypeAlertMedia.InterProtocol;
            Assert.IsTrue(Find<TextBox>("txtSenderProt").Visible);
            Find<TextBox>("txtSubject").Text = "Zz rifiutata";
            Click("btnSave");
            CollectionAssert.AreEquivalent(new[] { "Occorre specificare il protocollo mittente.", "Occorre specificare la localizzazione evento",
                "Occorre specificare la descrizione della segnalazione." }, Errors(screen));
            // A failed validation writes no alert.
            Assert.AreEqual(0, TestDb.Scalar<int>("SELECT count(*)::int FROM t_alerts WHERE tal_subject = 'Zz rifiutata'"));
        }

        [TestMethod]
        public void RefusalsWithoutNoteTaskDescriptionOrUniqueEventName()
        {
            // An event whose name the rename below collides with.
            NewEvent("Zz evento esistente");
            int eventId = NewEvent("Zz evento R");
            int alertId = NewAlert("Zz R", 3, eventId);
            int taskId = NewTask(alertId, 2);
            AlertManager screen = OpenAlert(alertId);

            Click("btnModify");
            Find<TextBox>("txtPCEvent").Text = "Zz evento esistente";
            // The rename is refused: the description is unchanged and the edit box is still shown.
            Click("btnModify");
            Assert.AreEqual("Zz evento R", Value<string>("tce_description", "t_civil_protection_events", "tce_key", eventId));
            Assert.IsTrue(Find<TextBox>("txtPCEvent").Visible, "a refused name stays in editing");

            Click("btnNewTask");
            // Saving a task with no description must be refused, leaving the alert with only its
            // existing task.
            Click("btnSaveTask");
            CollectionAssert.Contains(Errors(screen), "Occorre specificare una azione.");
            Assert.AreEqual(1, TestDb.Scalar<int>("SELECT count(*)::int FROM t_tasks WHERE tta_alert_id = @p0", alertId));

            DataGridView grid = Find<DataGridView>("dgvTasks");
            grid.PerformCellClick(0, grid.Columns["colOpen"].Index);
            TaskDetails details = (TaskDetails)Context.Current.OpenForms.Last();
            // Closing in the task details without a note must be refused, and the task keeps
            // status 2.
            Click("btnClose");
            Click("btnOK");
            CollectionAssert.Contains(Errors(details), "Occorre specificare una nota.");
            Assert.AreEqual(2, Value<int>("tta_status", "t_tasks", "tta_key", taskId));
            details.Close();

            // The task row is removed directly in the database before the alert is opened again
            // for closing.
            TestDb.Sql("DELETE FROM t_tasks WHERE tta_key = @p0", taskId);
            screen = OpenAlert(alertId);
            Click("btnClose2");
            // Confirming without a closure note must be refused, and the alert stays at status 3.
            Click("btnClosureConfirm");
            CollectionAssert.Contains(Errors(screen), "Occorre inserire una nota di chiusura.");
            Assert.AreEqual(3, Value<int>("tal_status", "t_alerts", "tal_key", alertId));

            // A new task in charge, opened from the to-do list. Done without a note must be
            // refused.
            taskId = NewTask(alertId, 2);
            Browser.LogIn(Login, Password);
            DataGridView tasks = Find<DataGridView>("dgvTasks");
            tasks.PerformCellClick(Row(tasks, taskId), tasks.Columns["colTaskOpenButton"].Index);
            Click("btnDone");
            CollectionAssert.Contains(Errors((Control)ActiveModule), "Occorre specificare una nota.");
            Assert.AreEqual(2, Value<int>("tta_status", "t_tasks", "tta_key", taskId));
        }
    }
}
