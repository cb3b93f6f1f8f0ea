/*
 * Exercises UsersFunctions on the test database. Setup copies every existing user-function
 * assignment, creates a function-manager user, and saves a grid that gives that user function 2.
 * Cleanup truncates the table, inserts the copied rows again with their keys, and removes the
 * user.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ELVATEC.BL;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using User = ELVATEC.Data.User;

namespace ELVATEC.Tests.Data
{
    /// <summary>J21: the users × functions grid read as a pivot and saved anew (UsersFunctions, raw SQL).</summary>
    [TestClass]
    public class UsersFunctionsTest
    {
        private List<UserFunction> _saved;
        private User _user;

        [TestInitialize]
        public void AssignFunctionTwo()
        {
            using (Entities entities = new Entities())
            {
                // AsNoTracking gives plain snapshots that remain usable after the context is
                // disposed.
                _saved = entities.UserFunctions.AsNoTracking().ToList();
            }
            _user = TestDb.NewUser("zzuf", functionManager: 1);

            // Save takes a map from user key to the function ids assigned to that user, and is
            // expected to return 0.
            Assert.AreEqual(0, UsersFunctions.Save(new ELVATEC.BL.User(_user), new Dictionary<int, List<int>> { { _user.usr_key, new List<int> { 2 } } }));
        }

        [TestCleanup]
        public void Cleanup()
        {
            // Save replaced every assignment: put the earlier ones back.
            TestDb.Sql("TRUNCATE TABLE t_user_functions");
            foreach (UserFunction row in _saved)
            {
                TestDb.Sql("INSERT INTO t_user_functions (ufn_key, ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id) VALUES (@p0, @p1, @p2, @p3, @p4)",
                    row.ufn_key, row.ufn_assegnee_id, row.ufn_ppc_function_id, row.ufn_date_insert, row.ufn_manager_id);
            }
            TestDb.Sql("DELETE FROM t_users WHERE usr_key = @p0", _user.usr_key);
        }

        [TestMethod]
        public void TheGridHasOneColumnPerFunctionAndSortsByIt()
        {
            // Sorting descending by COLF2, the column for function 2, is expected to put the test
            // user first.
            List<object> rows = UsersFunctions.Get("COLF2", ListSortDirection.Descending);

            // Each row is a single comma-separated string; the 1 two places after the user key
            // marks function 2.
            Assert.AreEqual("Zzzzuf Utente,1," + _user.usr_key + ",0,1,0,0,0,0,0,zzuf,No", rows[0]);
        }

        [TestMethod]
        public void EmailsAreThoseOfTheFunctionsUsersAndOfTheFunctionManagers()
        {
            CollectionAssert.AreEqual(new[] { "zzuf@example.org" }, UsersFunctions.GetFunctionEmails(2));
            // Function 3, which nobody holds after setup, gives an empty list.
            Assert.AreEqual(0, UsersFunctions.GetFunctionEmails(3).Count);
            CollectionAssert.Contains((List<string>)typeof(UsersFunctions).GetMethod("GetUserManagerEmails", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null), "zzuf@example.org");
        }
    }
}
