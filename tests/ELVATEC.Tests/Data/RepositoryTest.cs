/*
 * Checks GenericRepository operations through UnitOfWork against the test database: filtered and
 * ordered Get, GetByID with a missing key, Insert filling in the generated key, and Update and
 * Delete of entities created in another UnitOfWork. Session rows for a negative user id are the
 * test data, and cleanup removes them.
 */
using System;
using System.Linq;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Data
{
    /// <summary>The repository contract every job relies on (GenericRepository through UnitOfWork and Entities).</summary>
    [TestClass]
    public class RepositoryTest
    {
        /// <summary>
        /// The negative id keeps these rows apart from the seeded ones, and cleanup deletes by it.
        /// </summary>
        private const int TestUserId = -1101;

        [TestCleanup]
        public void Cleanup()
        {
            TestDb.Sql("DELETE FROM t_sessions WHERE ses_user_id = @p0", TestUserId);
        }

        /// <summary>
        /// Inserts a session in its own UnitOfWork and returns it once that unit is disposed; the
        /// cross-unit tests start from this entity.
        /// </summary>
        private static Session NewSession()
        {
            Session session = new Session { ses_user_id = TestUserId, ses_vwginstance = "repo", ses_ip_address = "10.0.0.1", ses_insert_date = DateTime.Now, ses_last_visit = DateTime.Now };
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                unitOfWork.SessionRepository.Insert(session);
                unitOfWork.Save();
            }
            return session;
        }

        [TestMethod]
        public void GetFiltersAndOrders()
        {
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                // Get takes a filter and a function that orders the query; combo 3 with parent 10
                // is expected to hold keys 20 to 22, returned here in descending order.
                int[] keys = unitOfWork.ComboItemRepository.Get(c => c.sci_combo_id == 3 && c.sci_parent_id == 10, q => q.OrderByDescending(r => r.sci_order))
                    .Select(c => c.sci_key).ToArray();
                CollectionAssert.AreEqual(new[] { 22, 21, 20 }, keys);
            }
        }

        [TestMethod]
        public void GetByIDFindsTheRowOrNull()
        {
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                Assert.AreEqual("admin", unitOfWork.UserRepository.GetByID(1).usr_login);
                // A missing key gives null instead of an exception.
                Assert.IsNull(unitOfWork.UserRepository.GetByID(-1));
            }
        }

        [TestMethod]
        public void InsertGivesTheGeneratedKey()
        {
            Session session = NewSession();

            // After Save, the entity object carries the key the database generated.
            Assert.IsTrue(session.ses_key > 0);
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                Assert.AreEqual("repo", unitOfWork.SessionRepository.GetByID(session.ses_key).ses_vwginstance);
            }
        }

        [TestMethod]
        public void UpdateTakesAnEntityFromAnotherUnitOfWork()
        {
            Session session = NewSession();

            session.ses_ip_address = "10.0.0.2";
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                // Update accepts an entity from a disposed unit; reading it again in a fresh unit
                // shows the change was written.
                unitOfWork.SessionRepository.Update(session);
                unitOfWork.Save();
            }

            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                Assert.AreEqual("10.0.0.2", unitOfWork.SessionRepository.Get(s => s.ses_key == session.ses_key).Single().ses_ip_address);
            }
        }

        [TestMethod]
        public void DeleteTakesAnEntityFromAnotherUnitOfWork()
        {
            Session session = NewSession();

            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                // Delete likewise accepts an entity that this unit never loaded.
                unitOfWork.SessionRepository.Delete(session);
                unitOfWork.Save();
            }

            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                Assert.IsNull(unitOfWork.SessionRepository.GetByID(session.ses_key));
            }
        }
    }
}
