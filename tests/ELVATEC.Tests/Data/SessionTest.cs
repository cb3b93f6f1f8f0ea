/*
 * Tests session housekeeping in ELVATEC.BL.Session against the test database. Helpers insert
 * sessions of chosen ages for a negative test user, read back the remaining sessions oldest first,
 * and call the private static methods by reflection. Cleanup deletes the rows and clears the
 * WebGUI context that one test sets.
 */
using System;
using System.Linq;
using System.Reflection;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using BLSession = ELVATEC.BL.Session;

namespace ELVATEC.Tests.Data
{
    /// <summary>J07, J20: session rows counted and removed by age and by the concurrent-login limit (Session, raw SQL).</summary>
    [TestClass]
    public class SessionTest
    {
        private const int TestUserId = -1102;

        [TestCleanup]
        public void Cleanup()
        {
            TestDb.Sql("DELETE FROM t_sessions WHERE ses_user_id = @p0", TestUserId);
            Gizmox.WebGUI.Forms.Context.Current = null;
        }

        /// <summary>Sessions of the test user, last visited the given numbers of seconds ago.</summary>
        private static void AddSessions(params int[] secondsAgo)
        {
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                foreach (int seconds in secondsAgo)
                {
                    // ses_vwginstance holds the age in seconds, so Remaining can report which
                    // sessions survived.
                    unitOfWork.SessionRepository.Insert(new Session { ses_user_id = TestUserId, ses_vwginstance = seconds.ToString(), ses_insert_date = DateTime.Now, ses_last_visit = DateTime.Now.AddSeconds(-seconds) });
                }
                unitOfWork.Save();
            }
        }

        /// <summary>
        /// Ordered by last visit ascending, so the most recently visited session comes last.
        /// </summary>
        private static string[] Remaining()
        {
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                return unitOfWork.SessionRepository.Get(s => s.ses_user_id == TestUserId, q => q.OrderBy(s => s.ses_last_visit)).Select(s => s.ses_vwginstance).ToArray();
            }
        }

        private static void CallPrivate(string name, params object[] args)
        {
            typeof(BLSession).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, args);
        }

        [TestMethod]
        public void OnlySessionsWithinTheTimeoutAreValid()
        {
            int timeout = SystemConfigVarValue.Get(ELVATEC.Base.Enums.SysConfigTypes.SESSION_TIMEOUT_IN_SEC, 300);
            // Ages of 5 and timeout − 60 fall inside the timeout and timeout + 60 falls outside;
            // with the fallback of 300 these are 5, 240 and 360 seconds.
            AddSessions(5, timeout - 60, timeout + 60);

            Assert.AreEqual(2, BLSession.GetValidSessionsNumber(TestUserId));
        }

        [TestMethod]
        public void ExpiredSessionsAreDeleted()
        {
            AddSessions(5, 100, 7200);

            // With 600 as the first argument, only the 7200-second session is old enough to be
            // removed.
            CallPrivate("DeleteOldSessions", 600, 30);

            CollectionAssert.AreEqual(new[] { "100", "5" }, Remaining());
        }

        [TestMethod]
        public void TheUserKeepsHisMostRecentSessionsBelowTheLimit()
        {
            AddSessions(5, 10, 20, 30);

            // Four sessions against a limit of 3: the two oldest are expected to go, leaving the
            // two most recent.
            CallPrivate("DeleteUserSession", 3, 30, new ELVATEC.BL.User(new User { usr_key = TestUserId }));

            CollectionAssert.AreEqual(new[] { "10", "5" }, Remaining());
        }

        [TestMethod]
        public void UpdateRenewsTheVisitOfThisBrowserInstance()
        {
            AddSessions(7200);
            // The query string of the context names the browser instance 7200, which matches the
            // session inserted above.
            Gizmox.WebGUI.Forms.Context.Current = new Gizmox.WebGUI.Forms.Context("test", "Main.wgx", "vwginstance=7200");

            CallPrivate("Update", TestUserId);

            // Update refreshes the last visit of that session, so the expired session counts as
            // valid again.
            Assert.AreEqual(1, BLSession.GetValidSessionsNumber(TestUserId));
        }
    }
}
