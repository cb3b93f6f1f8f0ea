/*
 * Reads and writes which users are assigned to which functions in t_user_functions, and collects
 * email addresses for notifications. Get returns a grid-like listing that has one row per user and
 * one 0/1 column per function. Save replaces every assignment in one transaction.
 * GetFunctionEmails and GetUserManagerEmails return the addresses that pass
 * ValidationHelper.CheckEmail. CheckUsersFunctionsGrid reports whether every function has at least
 * one present user. The SQL methods run raw commands over the connection of an Entities context
 * and log query failures through SmartInspect instead of throwing them.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Unity;
using telnorix.Base;
using SmartInspect = Gurock.SmartInspect;

namespace ELVATEC.BL
{
    /// <summary>
    /// All members are static. Each SQL method creates its own Entities context, borrows its
    /// connection, and closes the connection and disposes the context before returning, so nothing
    /// is shared between calls.
    /// </summary>
    public static class UsersFunctions
    {
        //Get function cross
        public static List<object> Get(string sortColumn, ListSortDirection sortDirection)
        {
            // Builds the SQL text at run time, because the number of function columns depends on
            // the rows in SystemPPCFunctions. Each result row is returned as one comma-joined
            // string. A null sortColumn throws before the query runs, and that exception reaches
            // the caller.
            List<object> returnValue = null;
            List<object> userFunctions;
            Entities context = null;
            DbConnection connection;
            DbCommand command;
            string sqlQuery;
            int colNum;
            string colNumTmp;
            DbDataReader reader = null;
            string[] valueArray;
            string tmp;

            try
            {
                userFunctions = new List<object>();

                context = new Entities();
                connection = context.Database.Connection;
                command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandTimeout = SystemConfigVarValue.Get(SysConfigTypes.SQL_TIMEOUT_PARAMETER);
                command.Connection = connection;
                //Build dynamic query
                sqlQuery = "SELECT DISTINCT CASE WHEN usr_lastname is null THEN '' ELSE usr_lastname END || ' ' || CASE WHEN usr_firstname is null THEN '' ELSE usr_firstname END";
                sqlQuery += ", cast(usr_is_present as varchar)";
                sqlQuery += ", cast(usr_key as varchar)";
                // Adds one column per function, in the order the context enumerates them. Max over
                // the grouped join rows gives 1 when any of the user's assignment rows has that
                // function id. For example, with functions 3 and 7 and a user assigned only 3,
                // these columns read 1,0.
                foreach (SystemPPCFunction funct in context.SystemPPCFunctions.AsEnumerable<SystemPPCFunction>())
                {
                    sqlQuery += string.Format(",cast(Max(CASE WHEN ufn_ppc_function_id = {0} THEN 1 ELSE 0 END) as varchar)", funct.spf_key);
                }
                // Login and the constant 'No' close every row, so the function columns always sit
                // between the key (index 2) and the login.
                sqlQuery += " ,usr_login, 'No' ";
                // The LEFT JOIN keeps users who have no assignments. For them every CASE sees a
                // null function id, so all their function columns come out 0.
                sqlQuery += "FROM t_users \r\n" +
                            "LEFT JOIN t_user_functions ON (t_users.usr_key = t_user_functions.ufn_assegnee_id OR t_users.usr_key IS NULL)\r\n" +
                            "WHERE t_users.usr_is_deleted = 0\r\n" +
                            "GROUP BY CASE WHEN usr_lastname is null THEN '' ELSE usr_lastname END || ' ' || CASE WHEN usr_firstname is null THEN '' ELSE usr_firstname END, cast(usr_is_present as varchar), cast(usr_key as varchar), usr_login ";

                //Extabllish sort criteria
                switch (sortColumn.ToUpper())
                {
                    case "COLUSERNAME":
                        sqlQuery += " ORDER BY CASE WHEN usr_lastname is null THEN '' ELSE usr_lastname END || ' ' || CASE WHEN usr_firstname is null THEN '' ELSE usr_firstname END";
                        break;
                    case "COLUSERSTATUS":
                        sqlQuery += " ORDER BY cast(usr_is_present as varchar)";
                        break;

                    //Partendo L'ordinamento che arriva ha COLFn, viene estratto il numero e ordinato il campo
                    default:
                        colNum = 0;
                        // Any other sort name is taken as COLF followed by a function id. For
                        // example, "colF7" becomes "7", and the rows are ordered by the column for
                        // function 7.
                        colNumTmp = sortColumn.ToUpper().Replace("COLF", "");
                        // When the remainder is not a number, TryParse leaves colNum at 0, and the
                        // ORDER BY refers to function id 0.
                        int.TryParse(colNumTmp, out colNum);
                        sqlQuery += string.Format(" ORDER BY cast(Max(CASE WHEN ufn_ppc_function_id = {0} THEN 1 ELSE 0 END) as varchar)", colNum);
                        break;
                }
                sqlQuery += sortDirection == ListSortDirection.Ascending ? " ASC" : " DESC";

                command.CommandText = sqlQuery;

                connection.Open();
                try
                {
                    // Failures from here on are logged together with the query text and swallowed,
                    // so the caller receives whatever rows were read before the error, possibly
                    // none.
                    reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        valueArray = new string[reader.FieldCount];
                        // Every selected column is text (cast to varchar or a string literal),
                        // which lets GetValues store each value into the string array.
                        reader.GetValues(valueArray);
                        // For example, a row of user 12, present, with functions 3 and 7 as above,
                        // becomes "Lastname Firstname,1,12,1,0,login,No".
                        tmp = string.Join(",", valueArray);
                        userFunctions.Add(tmp);
                    }
                }
                catch (Exception ex)
                {
                    //Logging
                    SmartInspect.SiAuto.Main.LogDebug("Query string: {0}", command.CommandText);
                    SmartInspect.SiAuto.Main.LogException(ex);
                }
                finally
                {
                    if (reader != null)
                        reader.Close();

                    if (command != null)
                    {
                        command.Parameters.Clear();
                        command.Dispose();
                    }

                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

                returnValue = userFunctions;

                return returnValue;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        //Save Data
        //1 query error, 0 ok
        public static int Save(IUser user, Dictionary<int, List<int>> usersFunctionsDic)
        {
            // Returns 0 on success and 1 when the truncate or insert fails, after rolling back.
            // Each key of usersFunctionsDic is an assignee id, and each value lists the function
            // ids to give that user. All existing assignments are replaced, not merged.
            int returnValue = 0;
            Entities context = null;
            DbConnection connection;
            DbCommand command;
            string sqlQuery;
            DbTransaction transaction = null;

            try
            {
                returnValue = 0;
                context = new Entities();
                connection = context.Database.Connection;
                command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandTimeout = SystemConfigVarValue.Get(SysConfigTypes.SQL_TIMEOUT_PARAMETER);
                command.Connection = connection;

                try
                {
                    //Cancello le assegnazioni
                    sqlQuery = " \r\nTRUNCATE TABLE t_user_functions";

                    connection.Open();
                    // The transaction must be attached to the command before it executes, and both
                    // the truncate and the inserts run under it, so a failed insert is rolled back
                    // together with the truncate.
                    transaction = connection.BeginTransaction();
                    command.Transaction = transaction;
                    command.CommandText = sqlQuery;
                    command.ExecuteNonQuery();

                    //Inserimento nuova assegnazione
                    command.CommandText = string.Empty;

                    // The placeholders are the assignee id, the function id, and the manager id.
                    // The manager id is the UserID of the user who performs the save.
                    sqlQuery = @"
INSERT INTO t_user_functions (ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id)
VALUES ({0},{1},now(),{2});";

                    // Appends one INSERT per pair to a single command text. For example, {5: [1,
                    // 2]} saved by UserID 9 yields rows (5,1,…,9) and (5,2,…,9). An empty
                    // dictionary leaves the text empty.
                    foreach (KeyValuePair<int, List<int>> kpv in usersFunctionsDic)
                    {
                        foreach (int f in kpv.Value)
                            command.CommandText += string.Format(sqlQuery, kpv.Key, f, user.UserID);
                    }

                    // All the inserts go to the server in one execution, so the batch succeeds or
                    // fails as a whole inside the transaction.
                    command.ExecuteNonQuery();
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The code is set before logging and rollback, so a failure in any statement
                    // reports 1.
                    returnValue = 1;
                    //Logging
                    SmartInspect.SiAuto.Main.LogDebug("Query string: {0}", command.CommandText);
                    SmartInspect.SiAuto.Main.LogException(ex);
                    if (transaction != null)
                        transaction.Rollback();
                }
                finally
                {
                    if (transaction != null)
                        transaction.Dispose();

                    if (command != null)
                    {
                        command.Parameters.Clear();
                        command.Dispose();
                    }

                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

                return returnValue;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        //Get email user function
        public static List<string> GetFunctionEmails(int functionId)
        {
            // Returns the emails of non-deleted users assigned to functionId. Query failures are
            // logged and give back the emails read so far, or an empty list.
            List<string> returnValue = null;
            List<string> emails;
            Entities context = null;
            DbConnection connection;
            DbCommand command;
            List<DbParameter> paramList;
            string sqlQuery;
            DbDataReader sqlDataReader = null;

            try
            {
                emails = new List<string>();

                context = new Entities();
                connection = context.Database.Connection;
                command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandTimeout = SystemConfigVarValue.Get(SysConfigTypes.SQL_TIMEOUT_PARAMETER);
                command.Connection = connection;

                paramList = new List<DbParameter>();

                sqlQuery = @" 
SELECT usr_email, *
FROM t_users, t_user_functions
WHERE t_users.usr_is_deleted = 0 
AND ufn_assegnee_id = usr_key
AND ufn_ppc_function_id = @functionId";
                // Unlike the other queries here, the function id is passed as a parameter instead
                // of being formatted into the text.
                SQLHelper.AddParameter("@functionId", SqlDbType.Int, functionId, paramList);

                command.Parameters.AddRange(paramList.ToArray());

                try
                {
                    connection.Open();

                    command.CommandText = sqlQuery;

                    sqlDataReader = command.ExecuteReader();
                    while (sqlDataReader.Read())
                    {
                        // Only the first column (usr_email) is used. Null or invalid addresses are
                        // logged and skipped, so the result can be shorter than the number of
                        // assigned users.
                        if (!DBNull.Value.Equals(sqlDataReader[0]) && ValidationHelper.CheckEmail(sqlDataReader[0].ToString()))
                        {
                            emails.Add(sqlDataReader[0].ToString());
                        }
                        else
                        {
                            SmartInspect.SiAuto.Main.LogDebug("Email [{0}] non valida perchè vuota o formattata male.", sqlDataReader[0].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Logging
                    SmartInspect.SiAuto.Main.LogDebug("Query string: {0}", command.CommandText);
                    SmartInspect.SiAuto.Main.LogException(ex);
                }
                finally
                {
                    if (sqlDataReader != null)
                        sqlDataReader.Close();

                    if (command != null)
                    {
                        command.Parameters.Clear();
                        command.Dispose();
                    }

                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

                returnValue = emails;

                return returnValue;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        //Check if function grid is Ok
        public static bool CheckUsersFunctionsGrid(out List<int> notAssignedFunctions)
        {
            // Returns true only when every function has at least one assigned user with
            // usr_is_present equal to 1. The keys of the other functions go into
            // notAssignedFunctions, which is always a new list even when the result is true.
            bool returnValue = false;
            //Funzioni assegnate a utenti presenti
            IEnumerable<SystemPPCFunction> tmpFunc;
            int funcAssignedUser = 0, countUsers = 0, funcCount = 0;

            notAssignedFunctions = new List<int>();

            // The UnitOfWork is resolved from the Unity container and disposed at the end of the
            // using block. Both repositories below are read through this one instance.
            using (var unitOfWork = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
            {
                //Tutte le funzioni TD Function list
                tmpFunc = unitOfWork.SystemPPCFunctionRepository.Get();
                funcCount = tmpFunc.Count();

                //Ciclo funzioni td
                foreach (SystemPPCFunction func in tmpFunc)
                {
                    //Conteggio utenti cono la funzione associata
                    countUsers = unitOfWork.ViewFuncionUserRepository.Get(x => x.spf_key == func.spf_key && x.usr_is_present == 1).Count();
                    // A function with no present assignee is recorded rather than stopping the
                    // loop, so the caller receives every unassigned function at once.
                    if (countUsers >= 1)
                    {
                        funcAssignedUser = funcAssignedUser + 1;
                    }
                    else
                    {
                        notAssignedFunctions.Add(func.spf_key);
                    }
                }
                // With no functions defined, both counts are 0, so the result is true and the list
                // is empty.
                returnValue = (funcAssignedUser == funcCount);
            }

            return returnValue;
        }

        /// <summary>
        /// Returns the emails of non-deleted users flagged with usr_is_function_manager = 1. It
        /// uses the same open, read, log and close pattern as GetFunctionEmails, but without
        /// parameters.
        /// </summary>
        internal static List<string> GetUserManagerEmails()
        {
            List<string> returnValue = null;
            List<string> emails;
            Entities context = null;
            DbConnection connection;
            DbCommand command;
            string sqlQuery;
            DbDataReader sqlDataReader = null;

            try
            {
                emails = new List<string>();

                context = new Entities();
                connection = context.Database.Connection;
                command = connection.CreateCommand();
                command.CommandType = CommandType.Text;
                command.CommandTimeout = SystemConfigVarValue.Get(SysConfigTypes.SQL_TIMEOUT_PARAMETER);
                command.Connection = connection;

                sqlQuery = @" 
SELECT usr_email
FROM t_users
WHERE t_users.usr_is_deleted = 0 
AND usr_is_function_manager = 1";
                try
                {
                    connection.Open();

                    command.CommandText = sqlQuery;

                    sqlDataReader = command.ExecuteReader();
                    while (sqlDataReader.Read())
                    {
                        // The same check as in GetFunctionEmails applies here: null or malformed
                        // addresses are logged and left out of the result.
                        if (!DBNull.Value.Equals(sqlDataReader[0]) && ValidationHelper.CheckEmail(sqlDataReader[0].ToString()))
                        {
                            emails.Add(sqlDataReader[0].ToString());
                        }
                        else
                        {
                            SmartInspect.SiAuto.Main.LogDebug("Email [{0}] non valida perchè vuota o formattata male.", sqlDataReader[0].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    //Logging
                    SmartInspect.SiAuto.Main.LogDebug("Query string: {0}", command.CommandText);
                    SmartInspect.SiAuto.Main.LogException(ex);
                }
                finally
                {
                    if (sqlDataReader != null)
                        sqlDataReader.Close();

                    if (command != null)
                    {
                        command.Parameters.Clear();
                        command.Dispose();
                    }

                    if (connection != null)
                    {
                        connection.Close();
                    }
                }

                // This is reached even after a logged query failure, so callers get a possibly
                // empty list rather than null or an exception.
                returnValue = emails;

                return returnValue;
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }
    }
}
