using System.Linq;
using ELVATEC.Data;

namespace ELVATEC.Tests.Data
{
    /// <summary>The test database (elvatec_test, App.config): raw SQL for setting up and removing a test's own rows.</summary>
    internal static class TestDb
    {
        /// <summary>Runs a statement; the arguments are @p0, @p1, ...</summary>
        public static void Sql(string sql, params object[] args)
        {
            using (Entities entities = new Entities())
            {
                // The values go in as parameters bound by position, not as text joined into the
                // statement.
                entities.Database.ExecuteSqlCommand(sql, args);
            }
        }

        /// <summary>Reads the first column of the first row, or default.</summary>
        public static T Scalar<T>(string sql, params object[] args)
        {
            using (Entities entities = new Entities())
            {
                // No row gives default(T): 0 for int, null for string.
                return entities.Database.SqlQuery<T>(sql, args).FirstOrDefault();
            }
        }

        /// <summary>Inserts a user through the repository and returns it with its key.</summary>
        public static User NewUser(string login, short sysAdmin = 0, short userManager = 0, short functionManager = 0)
        {
            User user = new User { usr_login = login, usr_firstname = "Utente", usr_lastname = "Zz" + login, usr_email = login + "@example.org",
                usr_is_present = 1, usr_is_sys_admin = sysAdmin, usr_is_user_manager = userManager, usr_is_function_manager = functionManager };
            using (UnitOfWork unitOfWork = new UnitOfWork())
            {
                unitOfWork.UserRepository.Insert(user);
                unitOfWork.Save();
            }
            // The caller reads usr_key from this same object after Save.
            return user;
        }
    }
}
