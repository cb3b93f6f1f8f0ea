/*
 * Drives the user administration screens through a simulated main form and checks the results in
 * the test database. UsersScreens wraps the steps a user takes: opening a menu item, typing,
 * clicking, reading error labels and finding grid rows. It also extracts text from PDF content
 * streams, counts diary rows and deletes test users. J20UsersManagementTest snapshots the last
 * diary key before each test, so its diary counts and its cleanup only touch rows written after
 * that point. Cleanup removes both test logins even when an assertion stopped the test part way.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Controls;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>The users and functions screens as a user reaches them: a menu item of the main form.</summary>
    internal static class UsersScreens
    {
        /// <summary>Opens the menu item (sys_menu_items key) in a new main form of the current session.</summary>
        public static void Open(int menuItem)
        {
            // A new main form is shown first so that the menu event has a form to load into; the
            // key is only cast to MenuIDS, so no check is made that a matching entry exists.
            new ELVATEC.Web.Applications.Main().Show();
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)menuItem));
        }

        public static void Type(string name, string text)
        {
            Browser.Find<Control>(name).Text = text;
        }

        public static void Click(string name)
        {
            Browser.Find<Control>(name).PerformClick();
        }

        /// <summary>The error the screen's ErrorProvider shows beside the control, or null.</summary>
        public static string Error(string control)
        {
            // Error texts live in labels named after the control plus "Error"; when no such label
            // exists the method returns null, which the tests read as no error shown.
            Label label = Browser.Find<Label>(control + "Error");
            return label == null ? null : label.Text;
        }

        public static int Row(DataGridView grid, string column, object value)
        {
            // Equals compares boxed values, so the value must match both in value and in type (a
            // boxed int never equals a boxed long); First throws InvalidOperationException when no
            // row matches, failing the test at the lookup.
            return grid.Rows.Cast<DataGridViewRow>().First(r => Equals(r.Cells[column].Value, value)).Index;
        }

        /// <summary>Clicks what the cell's panel shows (a presence label).</summary>
        public static void ClickInCell(DataGridView grid, int row, string column)
        {
            // Only the first visible control of the cell's panel is clicked; hidden alternatives
            // in the same panel are skipped.
            grid.Rows[row].Cells[column].Panel.Controls.Cast<Control>().First(c => c.Visible).PerformClick();
        }

        /// <summary>The text drawn on the pages of a PDF the ReportViewer stand-in wrote (WinAnsi strings of its content streams).</summary>
        public static string PdfText(string path)
        {
            byte[] pdf = File.ReadAllBytes(path);
            // Code page 1252 maps every byte to exactly one char, so regex match indexes in this
            // string are also byte offsets into pdf.
            string raw = Encoding.GetEncoding(1252).GetString(pdf);
            var text = new StringBuilder();
            // The captured /Length is the size of the compressed stream; the data starts right
            // after the "stream" line.
            foreach (Match m in Regex.Matches(raw, @"/Length (\d+)/Filter/FlateDecode>>\nstream\n"))
                using (var inflate = new DeflateStream(new MemoryStream(pdf, m.Index + m.Length + 2, int.Parse(m.Groups[1].Value) - 2), CompressionMode.Decompress))
                using (var reader = new StreamReader(inflate, Encoding.GetEncoding(1252)))
                    foreach (Match s in Regex.Matches(reader.ReadToEnd(), @"\((.*)\) Tj"))
                        text.Append(s.Groups[1].Value).Append('\n');
            // For example, a stream containing "(F3) Tj" and "(Utente) Tj" yields "F3\nUtente\n",
            // which lets tests match a row's cells as consecutive lines.
            return text.ToString();
        }

        public static int DiaryRows(int after, int rowType, string like)
        {
            // Only diary rows with a key above the snapshot are counted, so rows left by earlier
            // runs or tests do not change the count.
            return TestDb.Scalar<int>("SELECT count(*)::int FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = @p1 AND tdr_description LIKE @p2", after, rowType, like);
        }

        /// <summary>A user of the test's own, with a password, to log in as.</summary>
        public static ELVATEC.Data.User NewUser(string login, string password, short userManager = 0)
        {
            ELVATEC.Data.User user = TestDb.NewUser(login, userManager: userManager);
            // The hash from GenerateSaltPW replaces whatever password TestDb.NewUser stored, so a
            // later LogOn with the plain text can be validated.
            TestDb.Sql("UPDATE t_users SET usr_password = @p0 WHERE usr_key = @p1", PasswordHelper.GenerateSaltPW(password), user.usr_key);
            return user;
        }

        /// <summary>Removes the users with these logins, their sessions, options and the diary rows about them.</summary>
        public static void DeleteUsers(int diaryAfter, params string[] logins)
        {
            // For each login, the dependent rows go first because their subqueries find the user's
            // key by login; once the t_users row is gone they would match nothing.
            foreach (string login in logins)
            {
                // Diary rows that mention the login in their text, or that were written by that
                // user, are removed, but only those newer than diaryAfter.
                TestDb.Sql("DELETE FROM t_diary WHERE tdr_key > @p0 AND (tdr_description LIKE @p1 OR tdr_user_id IN (SELECT usr_key FROM t_users WHERE usr_login = @p2))", diaryAfter, "%" + login + "%", login);
                TestDb.Sql("DELETE FROM t_sessions WHERE ses_user_id IN (SELECT usr_key FROM t_users WHERE usr_login = @p0)", login);
                TestDb.Sql("DELETE FROM t_options WHERE opt_user_id IN (SELECT usr_key FROM t_users WHERE usr_login = @p0)", login);
                TestDb.Sql("DELETE FROM t_users WHERE usr_login = @p0", login);
            }
        }
    }

    /// <summary>J20: ConfigurationUsersManagement (menu Amministrazione / Utenti) lists and sorts the users, creates one
    /// (password hashed), edits it, marks it absent with a reason, toggles its presence in the grid and deletes it; diary
    /// 5000/5010/5020; the new user can log in.</summary>
    [TestClass]
    public class J20UsersManagementTest
    {
        /// <summary>
        /// The last diary key at test start; diary assertions and cleanup are bounded by it.
        /// </summary>
        private int _diary;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            // The snapshot is taken before logging on, so any diary row written at logon is also
            // above it.
            _diary = Browser.LastDiaryKey();
            TestSession.LogOn();
        }

        [TestCleanup]
        public void Cleanup()
        {
            // Both logins are listed because either test may have created its user before an
            // assertion failed.
            UsersScreens.DeleteUsers(_diary, "zzj20", "zzj20um");
        }

        [TestMethod]
        public void J20_CreateSortEditToggleLogInAndDeleteAUser()
        {
            // Opens the users screen by its menu key; the grid is kept and reused until the screen
            // is opened again.
            UsersScreens.Open(51);
            DataGridView grid = Browser.Find<DataGridView>("dgvUsers");
            UsersScreens.Click("btnNew");
            UsersScreens.Type("txtFirstName", "Mario");
            UsersScreens.Type("txtLastName", "Zzj20");
            UsersScreens.Type("txtLogin", "zzj20");
            UsersScreens.Type("txtPassword", "pw20");
            UsersScreens.Type("txtPasswordConfirm", "pw20");
            UsersScreens.Click("btnSave");

            // Only a non-deleted row counts, so a soft-deleted leftover with the same login cannot
            // be picked up.
            int key = TestDb.Scalar<int>("SELECT usr_key FROM t_users WHERE usr_login = 'zzj20' AND usr_is_deleted = 0");
            // The stored value must validate against the typed password, which shows that the
            // screen saved a hash through PasswordHelper.
            Assert.IsTrue(PasswordHelper.Validate(TestDb.Scalar<string>("SELECT usr_password FROM t_users WHERE usr_key = @p0", key), "pw20"));
            // Exactly one diary row of type 5000 must describe the creation, with the name as last
            // then first and the login in its text.
            Assert.AreEqual(1, UsersScreens.DiaryRows(_diary, 5000, "%ha creato un nuovo utente: 'Zzj20 Mario'.%Login:zzj20%"));

            grid.PerformColumnHeaderClick(grid.Columns["colUserName"].Index);
            // After one header click the new user sorts before the user with id 1; the assertion
            // text names that order descending.
            Assert.IsTrue(UsersScreens.Row(grid, "colId", key) < UsersScreens.Row(grid, "colId", 1), "name descending");
            grid.PerformColumnHeaderClick(grid.Columns["colUserName"].Index);
            Assert.IsTrue(UsersScreens.Row(grid, "colId", key) > UsersScreens.Row(grid, "colId", 1), "name ascending");

            grid.PerformCellClick(UsersScreens.Row(grid, "colId", key), grid.Columns["colUserName"].Index);
            // Delete stays enabled for the new user because another administrator remains, as the
            // assertion text states.
            Assert.IsTrue(Browser.Find<Button>("btnDelete").Enabled, "another administrator remains");
            UsersScreens.Click("btnView");
            UsersScreens.Type("txtMobileNumber", "3331234567");
            Browser.Find<CheckBox>("chkIsPresent").Checked = false;
            UsersScreens.Type("txtAbsenceReason", "Ferie");
            UsersScreens.Click("btnSave");
            // The three columns are joined with '|' so one query checks the mobile number, the
            // presence flag stored as 0 and the absence reason together.
            Assert.AreEqual("3331234567|0|Ferie", TestDb.Scalar<string>("SELECT usr_mobile_number || '|' || usr_is_present || '|' || usr_absence_reason FROM t_users WHERE usr_key = @p0", key));
            Assert.AreEqual(1, UsersScreens.DiaryRows(_diary, 5010, "%dati dell'utente 'Zzj20 Mario'.%Cellulare:==>3331234567%"));

            grid.PerformColumnHeaderClick(grid.Columns["colStatus"].Index);
            Assert.IsTrue(UsersScreens.Row(grid, "colId", key) < UsersScreens.Row(grid, "colId", 1), "absent before present");
            // Clicking the presence label in the status cell toggles the flag back, so the
            // database shows 1 afterwards.
            UsersScreens.ClickInCell(grid, UsersScreens.Row(grid, "colId", key), "colStatus");
            Assert.AreEqual(1, TestDb.Scalar<int>("SELECT usr_is_present::int FROM t_users WHERE usr_key = @p0", key));

            // A successful logon as the new user shows that the stored hash accepts "pw20"; the
            // next LogOn returns to the default user.
            TestSession.LogOn("zzj20", "pw20");
            TestSession.LogOn();
            UsersScreens.Open(51);
            // The grid is looked up again because Open shows a new main form whose grid replaces
            // the old one.
            grid = Browser.Find<DataGridView>("dgvUsers");
            grid.PerformCellClick(UsersScreens.Row(grid, "colId", key), grid.Columns["colUserName"].Index);
            UsersScreens.Click("btnDelete");
            // Deletion asks for confirmation; the latest message box is answered Yes to go ahead.
            Context.Current.MessageBoxes.Last().Answer(DialogResult.Yes);
            // The user row stays in t_users with usr_is_deleted set; the row itself is removed by
            // Cleanup.
            Assert.AreEqual(1, TestDb.Scalar<int>("SELECT usr_is_deleted::int FROM t_users WHERE usr_key = @p0", key));
            Assert.AreEqual(1, UsersScreens.DiaryRows(_diary, 5020, "%ha eliminato l'utente Zzj20 Mario.%"));
            Assert.IsFalse(grid.Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells["colId"].Value, key)));
        }

        [TestMethod]
        public void J20_SaveRefusesMissingOrTakenDataAndDeleteSparesYourselfAndTheLastAdministrator()
        {
            // The row count before saving lets the test show that refused saves insert nothing.
            int users = TestDb.Scalar<int>("SELECT count(*)::int FROM t_users");
            UsersScreens.Open(51);
            UsersScreens.Click("btnNew");
            UsersScreens.Click("btnSave");
            Assert.AreEqual("Occorre specificare il nome", UsersScreens.Error("txtFirstName"));
            Assert.AreEqual("Occorre specificare il cognome", UsersScreens.Error("txtLastName"));
            Assert.AreEqual("Occorre specificare la login", UsersScreens.Error("txtLogin"));
            // All four required-field errors appear after one save of an empty form.
            Assert.AreEqual("Occorre specificare la password.", UsersScreens.Error("txtPassword"));

            UsersScreens.Type("txtFirstName", "Mario");
            UsersScreens.Type("txtLastName", "Zzj20");
            UsersScreens.Type("txtLogin", "admin");
            UsersScreens.Type("txtPassword", "uno");
            UsersScreens.Type("txtPasswordConfirm", "due");
            // Unchecking presence with no reason typed is what triggers the absence-reason error.
            Browser.Find<CheckBox>("chkIsPresent").Checked = false;
            UsersScreens.Click("btnSave");
            // The first name was filled in, so its error label must be gone.
            Assert.IsNull(UsersScreens.Error("txtFirstName"));
            Assert.AreEqual("La login 'admin' è già usata da un altro utente", UsersScreens.Error("txtLogin"));
            Assert.AreEqual("Conferma password e Password non sono uguali", UsersScreens.Error("txtPasswordConfirm"));
            Assert.AreEqual("Occorre specificare il motivo dell'assenza", UsersScreens.Error("txtAbsenceReason"));
            Assert.AreEqual(users, TestDb.Scalar<int>("SELECT count(*)::int FROM t_users"));

            DataGridView grid = Browser.Find<DataGridView>("dgvUsers");
            // User 1 is the session user, so clicking it must leave Delete disabled, as the
            // assertion text states.
            grid.PerformCellClick(UsersScreens.Row(grid, "colId", 1), 1);
            Assert.IsFalse(Browser.Find<Button>("btnDelete").Enabled, "not yourself");

            // A second user with userManager 1 can open the screen; logged on as this user, user 1
            // is the only administrator left.
            UsersScreens.NewUser("zzj20um", "pwum", userManager: 1);
            TestSession.LogOn("zzj20um", "pwum");
            UsersScreens.Open(51);
            grid = Browser.Find<DataGridView>("dgvUsers");
            grid.PerformCellClick(UsersScreens.Row(grid, "colId", 1), 1);
            Assert.IsFalse(Browser.Find<Button>("btnDelete").Enabled, "no other administrator would remain");
            UsersScreens.Click("btnView");
            // The administrator right panel is disabled for that last administrator, so the right
            // cannot be removed from it.
            Assert.IsFalse(Browser.Find<Panel>("pnlIsSysAdmin").Enabled, "the last administrator keeps the right");
        }
    }
}
