/*
 * Runs the users-and-functions screen against the test database and checks what it saves, what it
 * writes to the diary and what the grid check reports. Setup records the last diary key, reads
 * every t_user_functions row without tracking, creates user zzj21 and logs on. Cleanup puts that
 * table back exactly as it was read, then removes the user. Both tests start from
 * OpenWithAllFunctionsToTheUser, which makes the new user the only holder of every function.
 * Whether save and the check succeed then depends only on that one user's presence.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using ELVATEC.Data;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using UsersFunctions = ELVATEC.BL.UsersFunctions;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J21: ConfigurationUsersFunctions (menu Amministrazione / Utenti e funzioni): the grid of users and the seven
    /// functions, presence toggled in the grid, save (each function needs a present user), diary 4000; the
    /// CheckUsersFunctionsGrid warning.</summary>
    [TestClass]
    public class J21UsersFunctionsTest
    {
        /// <summary>
        /// Diary key taken before the test; the diary assertions and DeleteUsers look only at rows
        /// after it.
        /// </summary>
        private int _diary;
        /// <summary>
        /// Every t_user_functions row as it was before the test, re-inserted by Cleanup.
        /// </summary>
        private List<UserFunction> _saved;
        private User _user;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            _diary = Browser.LastDiaryKey();
            using (Entities entities = new Entities())
                _saved = entities.UserFunctions.AsNoTracking().ToList();
            _user = TestDb.NewUser("zzj21");
            TestSession.LogOn();
        }

        [TestCleanup]
        public void Cleanup()
        {
            // Truncating and re-inserting with the original ufn_key values restores the table
            // whatever the test saved or removed, rather than trying to undo single changes.
            TestDb.Sql("TRUNCATE TABLE t_user_functions");
            foreach (UserFunction row in _saved)
                TestDb.Sql("INSERT INTO t_user_functions (ufn_key, ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    row.ufn_key, row.ufn_assegnee_id, row.ufn_ppc_function_id, row.ufn_date_insert, row.ufn_manager_id);
            UsersScreens.DeleteUsers(_diary, "zzj21");
        }

        /// <summary>Opens the screen and leaves every function ticked for the test's user alone.</summary>
        private DataGridView OpenWithAllFunctionsToTheUser()
        {
            UsersScreens.Open(53);
            DataGridView grid = Browser.Find<DataGridView>("dgvUsersFunction");
            // The loop below addresses the columns as colF1 to colF7, so exactly seven colF
            // columns must exist.
            Assert.AreEqual(7, grid.Columns.Cast<DataGridViewColumn>().Count(c => c.Name.StartsWith("colF")));
            foreach (DataGridViewRow row in grid.Rows)
                for (int f = 1; f <= 7; f++)
                    if (true.Equals(row.Cells["colF" + f].Value) != Equals(row.Cells["colUserId"].Value, _user.usr_key.ToString()))
                        grid.PerformCellClick(row.Index, grid.Columns["colF" + f].Index);
            return grid;
        }

        [TestMethod]
        public void J21_AssignFunctionsSaveAndToggleAnAssigneesPresence()
        {
            DataGridView grid = OpenWithAllFunctionsToTheUser();
            int row = UsersScreens.Row(grid, "colUserId", _user.usr_key.ToString());
            Assert.AreEqual("Zzzzj21 Utente (zzj21)", grid.Rows[row].Cells["colUserName"].Value);

            UsersScreens.Click("btnSave");
            Assert.IsNull(UsersScreens.Error("dgvUsersFunction"));
            // string_agg joins the user's function ids in ascending order, such as "1,2,...,7",
            // which is split and parsed to compare with 1 to 7.
            CollectionAssert.AreEqual(new[] { 1, 2, 3, 4, 5, 6, 7 }, TestDb.Scalar<string>(
                "SELECT string_agg(ufn_ppc_function_id::text, ',' ORDER BY ufn_ppc_function_id) FROM t_user_functions WHERE ufn_assegnee_id = @p0", _user.usr_key).Split(',').Select(int.Parse).ToArray());
            // A total of seven rows shows that no other user kept a function.
            Assert.AreEqual(7, TestDb.Scalar<int>("SELECT count(*)::int FROM t_user_functions"));
            Assert.AreEqual(1, UsersScreens.DiaryRows(_diary, 4000, "%Zzzzj21 Utente (zzj21) (Available/Non loggato):\tF1 ,F2 ,F3 ,F4 ,F5 ,F6 ,F7 %"));
            List<int> notAssigned;
            // With a present user holding all seven functions, the check passes.
            Assert.IsTrue(UsersFunctions.CheckUsersFunctionsGrid(out notAssigned));

            // Clicking the status cell changes presence in t_users at once, without pressing save.
            UsersScreens.ClickInCell(grid, row, "colUserStatus");
            Assert.AreEqual(0, TestDb.Scalar<int>("SELECT usr_is_present::int FROM t_users WHERE usr_key = @p0", _user.usr_key));
            Assert.IsFalse(UsersFunctions.CheckUsersFunctionsGrid(out notAssigned));
            // Once the only holder is absent, every function from 1 to 7 is reported as not
            // assigned.
            CollectionAssert.AreEqual(new[] { 1, 2, 3, 4, 5, 6, 7 }, notAssigned);

            // After sorting by the status header, each row's shown text must still match its own
            // colStatusId (1 shows "Presente", anything else "Assente").
            grid.PerformColumnHeaderClick(grid.Columns["colUserStatus"].Index);
            foreach (DataGridViewRow r in grid.Rows)
                Assert.AreEqual(System.Convert.ToInt32(r.Cells["colStatusId"].Value) == 1 ? "Presente" : "Assente", r.Cells["colUserStatus"].Panel.Controls[0].Text, "presence shown after sorting");
        }

        [TestMethod]
        public void J21_SaveIsRefusedWhileAFunctionHasNoPresentUser()
        {
            // The user is made absent in the database before opening, so the grid loads them as
            // absent.
            TestDb.Sql("UPDATE t_users SET usr_is_present = 0 WHERE usr_key = @p0", _user.usr_key);
            OpenWithAllFunctionsToTheUser();

            UsersScreens.Click("btnSave");

            // One message per function, F1 to F7 in order, each ending in "\r\n".
            Assert.AreEqual(string.Concat(Enumerable.Range(1, 7).Select(f => "Ci deve essere almeno un utente presente con assegnata la funzione F" + f + "\r\n")),
                UsersScreens.Error("dgvUsersFunction"));
            // A refused save writes nothing: the row count is still the one read in Setup, and
            // there is no diary 4000 row.
            Assert.AreEqual(_saved.Count, TestDb.Scalar<int>("SELECT count(*)::int FROM t_user_functions"));
            Assert.AreEqual(0, UsersScreens.DiaryRows(_diary, 4000, "%"));
        }
    }
}
