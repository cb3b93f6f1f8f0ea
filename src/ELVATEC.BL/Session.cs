/*
 * Keeps a table of login sessions, one row per user and browser instance, identified by the
 * "vwginstance" request value. Set runs at login: it first purges sessions idle longer than the
 * configured timeout, then trims the user's remaining rows to the concurrent-login limit, and only
 * then inserts the new row. Update refreshes the current instance's last-visit time so its row
 * outlives the purge, GetValidSessionsNumber counts the user's rows still within the timeout, and
 * DeleteCurrentSession removes the current instance's row. The raw-SQL methods each open their own
 * connection from a new Entities context and use PostgreSQL syntax.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Forms;
using Unity;
using ELVATEC.Base.Enums;
using ELVATEC.Data;
using ELVATEC.Base;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using ELVATEC.Base.Helpers;

namespace ELVATEC.BL
{
    public class Session
    {
        #region Set
        [Logging]
        internal static void Set(User user)
        {
            // A limit of 0, the fallback when unset, means unlimited, because DeleteUserSession
            // skips the trim when it sees 0. Both timeouts fall back to 300 seconds.
            int numConcurrentLogins = SystemConfigVarValue.Get(SysConfigTypes.NUM_CONCURRENT_LOGINS, 0);
            int sessionTimeOut = SystemConfigVarValue.Get(SysConfigTypes.SESSION_TIMEOUT_IN_SEC, 300);
            int sqlexec_timeout = SystemConfigVarValue.Get(SysConfigTypes.SQLEXEC_TIMEOUT_IN_SEC, 300);
            // The purge runs before the trim so that stale rows don't take up slots in the
            // concurrent-login limit. The trim runs before the insert because it keeps only N-1
            // rows. For example, with a limit of 3 and 5 existing rows, the 2 most recent are kept
            // and then the insert brings the count back to 3.
            DeleteOldSessions(sessionTimeOut, sqlexec_timeout);
            DeleteUserSession(numConcurrentLogins, sqlexec_timeout, user);
            Data.Session ses = new Data.Session();
            ses.ses_user_id = user.UserID;
            // Update and DeleteCurrentSession later find this row by matching user ID together
            // with this same value.
            ses.ses_vwginstance = VWGContext.Current.HttpContext.Request["vwginstance"].ToString();
            ses.ses_insert_date = DateTime.Now;
            ses.ses_last_visit = DateTime.Now;
            string ip = string.Empty;
            // When the forwarded-for header is absent, its indexer yields null and ToString
            // throws, so the catch falls back to the direct peer address.
            try
            {
                ip = VWGContext.Current.HostContext.Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            catch
            {
                ip = VWGContext.Current.HostContext.Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            ses.ses_ip_address = ip;
            // Insert only stages the row; Save is what writes it.
            using (UnitOfWork _unitOfWork = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
            {
                _unitOfWork.SessionRepository.Insert(ses);
                _unitOfWork.Save();
            }
        }

        [Logging]
        private static void DeleteUserSession(int numConcurrentLogins, int sqlexec_timeout,User user)
        {
            // With a limit of 0, all of the user's existing sessions are left untouched.
            if (numConcurrentLogins != 0)
            {
                using (Entities _entities = new Entities())
                {
                    DbConnection _connection = _entities.Database.Connection;
                    DbCommand _command = _connection.CreateCommand();
                    _command.CommandType = CommandType.Text;
                    _command.CommandTimeout = sqlexec_timeout;
                    _command.Connection = _connection;

                    // The inner catch handles only query errors, so a failure in Open still
                    // reaches the caller, while the finally always releases the command and
                    // connection.
                    try
                    {
                        _connection.Open();

                        List<DbParameter> sqlParameters = new List<DbParameter>();

                        SQLHelper.AddParameter("@user", SqlDbType.Int, user.UserID, sqlParameters);
                        SQLHelper.AddParameter("@numConcurrentLogins", SqlDbType.Int, numConcurrentLogins, sqlParameters);

                        try
                        {
                            // The subquery selects the user's numConcurrentLogins-1 most recently
                            // visited keys, and every other row of the user is deleted. With a
                            // limit of 1, LIMIT 0 keeps nothing, so each new login replaces all
                            // earlier ones.
                            string sql = @"
DELETE FROM t_sessions
WHERE ses_user_id = @user 
AND ses_key NOT IN (
select ses_key
FROM t_sessions
WHERE ses_user_id = @user 
ORDER BY ses_last_visit desc LIMIT @numConcurrentLogins-1
) ";

                            _command.CommandText = sql;
                            _command.Parameters.AddRange(sqlParameters.ToArray());
                            _command.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // Query errors are only written to the console, and Set still goes on
                            // to insert the new session.
                            System.Console.WriteLine(ex.Message);
                        }
                    }
                    finally
                    {
                        _command.Dispose();
                        _connection.Close();
                    }
                }
            } 
        }

        /// <summary>
        /// This purge applies to every user, not only the one logging in.
        /// </summary>
        [Logging]
        private static void DeleteOldSessions(int sessionTimeOut, int sqlexec_timeout)
        {
            using (Entities _entities = new Entities())
            {
                DbConnection _connection = _entities.Database.Connection;
                DbCommand _command = _connection.CreateCommand();
                _command.CommandType = CommandType.Text;
                _command.CommandTimeout = sqlexec_timeout;
                _command.Connection = _connection;

                try
                {
                    _connection.Open();

                    List<DbParameter> sqlParameters = new List<DbParameter>();

                    SQLHelper.AddParameter("@sessionTimeOut", SqlDbType.Int, sessionTimeOut, sqlParameters);

                    try
                    {
                        // The epoch of the interval gives the idle time in seconds. With a
                        // 300-second timeout, a row last visited 301 seconds ago is deleted, while
                        // one at exactly 300 seconds stays and is still counted by
                        // GetValidSessionsNumber's <= test.
                        string sql = @"
DELETE FROM t_sessions
WHERE extract(epoch from now() - ses_last_visit) > @sessionTimeOut";

                        _command.CommandText = sql;
                        _command.Parameters.AddRange(sqlParameters.ToArray());
                        _command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                    }
                }
                finally
                {
                    _command.Dispose();
                    _connection.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Matches the user together with the current request's instance. FirstOrDefault removes at
        /// most one matching row, and nothing is saved when no row matches.
        /// </summary>
        [Logging]
        internal static void DeleteCurrentSession(int userId)
        {
            string vwginstance = VWGContext.Current.HttpContext.Request["vwginstance"].ToString();
            using (UnitOfWork _unitOfWork = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
            {
                Data.Session ses = _unitOfWork.SessionRepository.Get(g => g.ses_user_id == userId && g.ses_vwginstance == vwginstance).FirstOrDefault();
                if (ses != null)
                {
                    _unitOfWork.SessionRepository.Delete(ses);
                    _unitOfWork.Save();
                }

            }
        }

        /// <summary>
        /// Returns 0 when the query fails, because num keeps its initial value.
        /// </summary>
        [Logging]
        public static int GetValidSessionsNumber(int userId)
        {
            int sessionTimeOut = SystemConfigVarValue.Get(SysConfigTypes.SESSION_TIMEOUT_IN_SEC, 300);
            int sqlexec_timeout = SystemConfigVarValue.Get(SysConfigTypes.SQLEXEC_TIMEOUT_IN_SEC, 300);
            int num = 0;

            using (Entities _entities = new Entities())
            {
                DbConnection _connection = _entities.Database.Connection;
                DbCommand _command = _connection.CreateCommand();
                _command.CommandType = CommandType.Text;
                _command.CommandTimeout = sqlexec_timeout;
                _command.Connection = _connection;

                try
                {
                    _connection.Open();

                    List<DbParameter> sqlParameters = new List<DbParameter>();
                    SQLHelper.AddParameter("@sessionTimeOut", SqlDbType.Int, sessionTimeOut, sqlParameters);
                    SQLHelper.AddParameter("@userId", SqlDbType.Int, userId, sqlParameters);

                    try
                    {
                        // COUNT yields a 64-bit value in PostgreSQL, and the cast makes
                        // ExecuteScalar return a boxed int, which the (int) unboxing below
                        // requires.
                        string sql = @"
SELECT CAST(COUNT(ses_key) AS int) 
FROM t_sessions 
WHERE ses_user_id = @userId 
AND extract(epoch from now() - ses_last_visit) <= @sessionTimeOut";

                        _command.CommandText = sql;
                        _command.Parameters.AddRange(sqlParameters.ToArray());
                        num = (int)_command.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        System.Console.WriteLine(ex.Message);
                    }
                }
                finally
                {
                    _command.Dispose();
                    _connection.Close();
                }
            }

            return num;
        }

        /// <summary>
        /// Refreshing ses_last_visit resets the idle clock for this user's row on the current
        /// instance. This keeps the row out of DeleteOldSessions and inside the
        /// GetValidSessionsNumber count. No row changes if the session was already purged.
        /// </summary>
        [Logging]
        internal static void Update(int userID)
        {
            int sqlexec_timeout = SystemConfigVarValue.Get(SysConfigTypes.SQLEXEC_TIMEOUT_IN_SEC, 300);
            string vwginstance = VWGContext.Current.HttpContext.Request["vwginstance"].ToString();

            using (Entities _entities = new Entities())
            {
                DbConnection _connection = _entities.Database.Connection;
                DbCommand _command = _connection.CreateCommand();
                _command.CommandType = CommandType.Text;
                _command.CommandTimeout = sqlexec_timeout;
                _command.Connection = _connection;

                try
                {
                    _connection.Open();

                    List<DbParameter> sqlParameters = new List<DbParameter>();
                    SQLHelper.AddParameter("@userID", SqlDbType.Int, userID, sqlParameters);
                    SQLHelper.AddParameter("@vwginstance", SqlDbType.VarChar, vwginstance, sqlParameters);

                    try
                    {
                        // The database's now() is used here, and idle time in the purge and count
                        // queries is also measured against now().
                        string sql = @"
UPDATE t_sessions
SET ses_last_visit = now()
WHERE ses_user_id = @userID
AND ses_vwginstance = @vwginstance";

                        _command.CommandText = sql;
                        _command.Parameters.AddRange(sqlParameters.ToArray());
                        _command.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Update errors are only logged to the console, so the caller never sees
                        // that the refresh failed.
                        System.Console.WriteLine(ex.Message);
                    }
                }
                finally
                {
                    _command.Dispose();
                    _connection.Close();
                }
            }
        }
    }
}
