/*
 * Provides static operations on user records: a sorted list of non-deleted users shaped into
 * display rows, lookup by key, soft delete, insert-or-update save, a check of capability flags
 * held by other active users, and a login uniqueness check. Most methods resolve a fresh
 * UnitOfWork from the Unity container inside a using block, so each call works in its own
 * short-lived context. CheckCapability instead runs a raw SQL command on the connection of a new
 * Entities context. Delete, Save and CheckUniqueLogin return an integer code and report failures
 * as the chained exception messages in an out string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.Data.SqlClient;
using Unity;
using telnorix.Base;
using PostSharp.Aspects;
using Gurock.SmartInspect;
using ELVATEC.Base;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Data;

namespace ELVATEC.BL
{
    public class Users
    {
        /// <summary>
        /// sortColumn is matched case-insensitively through ToUpper, so it must not be null. The
        /// chosen ordering is passed to the repository so the database sorts before rows are
        /// shaped.
        /// </summary>
        public static List<UsersItem> Get(CultureInfo cultureInfo, string sortColumn, ListSortDirection sortDirection)
        {
            // This default applies when sortColumn matches no case, including "COLLOGGEDIN", and
            // it ignores sortDirection.
            Func<IQueryable<Data.User>, IOrderedQueryable<Data.User>> orderBy = q => q.OrderByDescending(r => r.usr_lastname);
            switch (sortColumn.ToUpper())
            {
                case "COLUSERNAME":
                    // Each lambda captures sortDirection, and the direction is resolved only when
                    // the repository applies orderBy to its query.
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_lastname).ThenByDescending(r => r.usr_firstname) :
                        q.OrderBy(r => r.usr_lastname).ThenBy(r => r.usr_firstname);
                    break;
                case "COLISSYSADMIN":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_is_sys_admin) :
                        q.OrderBy(r => r.usr_is_sys_admin);
                    break;
                case "COLISUSERMANAGER":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_is_user_manager) :
                        q.OrderBy(r => r.usr_is_user_manager);
                    break;
                case "COLISFUNCTIONMANAGER":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_is_function_manager) :
                        q.OrderBy(r => r.usr_is_function_manager);
                    break;
                case "COLLASTNAME":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_lastname) :
                        q.OrderBy(r => r.usr_lastname);
                    break;
                case "COLNAME":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_firstname) :
                        q.OrderBy(r => r.usr_firstname);
                    break;
                // Status sorts by the raw numeric usr_is_present value, not by the translated text
                // shown in the Status column.
                case "COLSTATUS":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_is_present) :
                        q.OrderBy(r => r.usr_is_present);
                    break;
                case "COLEMAIL":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_email) :
                        q.OrderBy(r => r.usr_email);
                    break;
                case "COLMOBILENUMBER":
                    orderBy = q => sortDirection == ListSortDirection.Descending ?
                        q.OrderByDescending(r => r.usr_mobile_number) :
                        q.OrderBy(r => r.usr_mobile_number);
                    break;
            }
            List<UsersItem> retval = new List<UsersItem>();
            UnitOfWork unitOfWork;
            using (unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                // Only rows whose usr_is_deleted equals YesNo.No are returned, so soft-deleted
                // users never appear in the list.
                var users = unitOfWork.UserRepository.GetEnumerable(x =>
                    x.usr_is_deleted == (short)YesNo.No,
                    orderBy,
                    ""
                );
                foreach (Data.User user in users)
                {
                    // The numeric status is cast to UserStatus, and the enum name is the key that
                    // TranslationHelper looks up in Resources for cultureInfo.
                    string status = ((UserStatus)user.usr_is_present).ToString();
                    string absenceReason = string.Empty;
                    // A reason is appended only for unavailable users with a non-empty reason. For
                    // example, a reason of "Vacaciones" yields the translated status, a line
                    // break, and then Motivo:[Vacaciones].
                    if (user.usr_is_present == (short)UserStatus.Unavailable && !String.IsNullOrEmpty(user.usr_absence_reason))
                    {
                        absenceReason = string.Format("\r\nMotivo:[{0}]", user.usr_absence_reason);
                    }

                    retval.Add(new UsersItem()
                    {
                        ID = user.usr_key,
                        Username = user.UserName,
                        Name = user.usr_firstname,
                        Lastname = user.usr_lastname,
                        Status = string.Format("{0}{1}", TranslationHelper.GetDescription(status, cultureInfo, typeof(Resources)), absenceReason),
                        IsLoggedIn = (Session.GetValidSessionsNumber(user.usr_key) > 0) ? "Si" : "No",
                        Email = user.usr_email,
                        MobileNumber = user.usr_mobile_number,
                        isSysAdmin = user.usr_is_sys_admin,
                        isUserManager = user.usr_is_user_manager,
                        isFunctionManager = user.usr_is_function_manager,
                        isSysAdminStr = (user.usr_is_sys_admin == (short)YesNo.Yes) ? "Si" : "No",
                        isUserManagerStr = (user.usr_is_user_manager == (short)YesNo.Yes) ? "Si" : "No",
                        isFunctionManagerStr = (user.usr_is_function_manager == (short)YesNo.Yes) ? "Si" : "No",
                        RefObject = user
                    });
                }
            }
            // Logged-in state is not a database column, so this sort runs in memory on the
            // "Si"/"No" strings, with ascending placing "No" first. LINQ ordering is stable, so
            // within each group the default descending last-name order from the query is kept.
            if (sortColumn.ToUpper() == "COLLOGGEDIN")
            {
                IOrderedEnumerable<UsersItem> retVal = (sortDirection == ListSortDirection.Descending) ?
                    retval.OrderByDescending(r => r.IsLoggedIn) :
                    retval.OrderBy(r => r.IsLoggedIn);
                return retVal.ToList();
            }
            else
            {
                return retval;
            }
        }

        /// <summary>
        /// Returns null when no row has this key. Deleted users are not filtered out, so a
        /// soft-deleted user is still returned.
        /// </summary>
        public static Data.User GetById(int userId)
        {
            Data.User retVal = null;
            UnitOfWork unitOfWork;
            using (unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                retVal = unitOfWork.UserRepository.Get(x => x.usr_key == userId, null, "").FirstOrDefault();
            }
            return retVal;
        }

        /// <summary>
        /// Soft delete: the row stays and only its flags change. The caller's object is changed
        /// before saving, so it keeps those changes even if saving fails. Returns 0 on success, or
        /// 1 with messages in errMsgs.
        /// </summary>
        public static int Delete(Data.User userToDelete, int agentId, out string errMsgs)
        {
            int retVal = 0;
            errMsgs = string.Empty;

            try
            {
                // set delete flag
                userToDelete.usr_is_deleted = (short)YesNo.Yes;
                // Records local time from DateTime.Now, not UTC.
                userToDelete.usr_deleting_date = System.DateTime.Now;
                userToDelete.usr_deleting_agent = agentId;
                // The user is also marked unavailable, so a deleted user no longer reports a
                // present status.
                userToDelete.usr_is_present = (short)UserStatus.Unavailable;

                UnitOfWork unitOfWork;
                using (unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // Update followed by Save in a new unit of work writes the flags set above.
                    unitOfWork.UserRepository.Update(userToDelete);
                    unitOfWork.Save();
                }
            }
            catch (Exception exc)
            {
                StringBuilder strb = new StringBuilder();
                // Walks the InnerException chain from outermost to innermost, putting one message
                // per line. For example, a wrapper update error with an inner SQL error gives two
                // lines.
                while (exc != null && exc.Message != null)
                {
                    if (strb.Length > 0)
                    {
                        strb.Append("\n");
                    }
                    strb.Append(exc.Message);
                    exc = exc.InnerException;
                }
                errMsgs = strb.ToString();
                retVal = 1;
            }

            return retVal;
        }

        public static int Save(Data.User user, out string errMsgs)
        {
            int retVal = 0;
            errMsgs = string.Empty;

            try
            {
                UnitOfWork unitOfWork;
                using (unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    // A key of 0 means the record is not yet stored, so it is inserted; any other
                    // key updates the existing row.
                    if (user.usr_key == 0) // new user
                    {
                        unitOfWork.UserRepository.Insert(user);
                    }
                    else // update user
                    {
                        unitOfWork.UserRepository.Update(user);
                    }
                    unitOfWork.Save();
                }
            }
            catch (Exception exc)
            {
                // Errors use the same format as in Delete: code 1, and messages joined by
                // newlines.
                retVal = 1;
                StringBuilder strb = new StringBuilder();
                while (exc != null && exc.Message != null)
                {
                    if (strb.Length > 0)
                    {
                        strb.Append("\n");
                    }
                    strb.Append(exc.Message);
                    exc = exc.InnerException;
                }
                errMsgs = strb.ToString();
            }

            return retVal;
        }

        /// <summary>
        /// Checks whether any other non-deleted user holds the requested capability; the passed
        /// user is excluded by key. For Any, the maximum of each flag column is summed, so the test
        /// can pass through different users. With flags stored as 0 or 1, user A being sys admin
        /// and user B holding both manager flags gives 1+1+1=3, which is true.
        /// </summary>
        public static bool CheckCapability(Data.User user, int capId = 0)
        {
            bool retVal = true;
            int capAdmin = 0;
			DbDataReader reader = null;

			DbConnection conn = null;
            using (Entities entities = new Entities())
            {
                conn = entities.Database.Connection;
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                // The command timeout comes from system configuration rather than the provider
                // default.
                cmd.CommandTimeout = SystemConfigVarValue.Get(SysConfigTypes.ConnTimeout);
                cmd.Connection = conn;

                List<DbParameter> parameters = new List<DbParameter>();

                string qry = string.Empty;
                // Get sum
                if (capId == (int)CapabilityTypes.Any)
                {
                    qry = "SELECT Max(usr_is_sys_admin) + Max(usr_is_user_manager) + Max(usr_is_function_manager) ";
                }
                else if (capId == (int)CapabilityTypes.Administrator)
                {
                    qry = "SELECT Max(usr_is_sys_admin) ";
                }
                else if (capId == (int)CapabilityTypes.UserManager)
                {
                    qry = "SELECT Max(usr_is_user_manager) ";
                }
                else
                {
                    // Any capId not matched above, including unknown values, falls through to the
                    // function-manager check.
                    qry = "SELECT Max(usr_is_function_manager) ";
                }
                // An aggregate query without GROUP BY always returns one row, so the initial true
                // in retVal is always overwritten. When no other active user exists, MAX yields
                // NULL.
                qry += @"FROM t_users
WHERE t_users.usr_key <> @userId
AND t_users.usr_is_deleted = 0";
                cmd.CommandText = qry;
                // The parameter takes user.usr_key, so user must not be null.
                SQLHelper.AddParameter("@userId", SqlDbType.Int, user.usr_key, parameters);

                cmd.Parameters.AddRange(parameters.ToArray());
                conn.Open();
                try
                {
                    reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        // A NULL aggregate is read as 0, so no matching users gives false. The
                        // cast to Int16 requires the selected value to come back as a smallint.
                        capAdmin = (!System.DBNull.Value.Equals(reader[0]) ? (Int16)reader[0] : 0);
                        if (capId == (int)CapabilityTypes.Any)
                        {
                            retVal = (capAdmin == 3);
                        }
                        else
                        {
                            retVal = (capAdmin == (int)YesNo.Yes);
                        }
                    }
                }
                catch (Exception f)
                {
                    SiAuto.Main.LogDebug("Query string: {0}", cmd.CommandText);
                    SiAuto.Main.LogException(f);
                    // On a query failure, the command text and the exception are logged through
                    // SmartInspect, and the check reports false.
                    retVal = false;
                }
                finally
                {
                    // Resources are released in order: reader, command, then connection. The
                    // Entities context is disposed afterwards by its using block.
                    if (reader != null)
                        reader.Close();
                    if (cmd != null)
                    {
                        cmd.Parameters.Clear();
                        cmd.Dispose();
                    }
                    if (conn != null)
                        conn.Close();
                }
            }

			return retVal;
        }

        /// <summary>
        /// Returns 0 when the login is free, 1 on an exception, or 2 when another non-deleted user
        /// already has it. For an existing user, their own row is excluded, so re-saving an
        /// unchanged login returns 0.
        /// </summary>
        public static int CheckUniqueLogin(int userId, string login, out string errMsgs)
        {
            int retVal = 0;
            errMsgs = string.Empty;
            Data.User user = null;

            try
            {
                UnitOfWork unitOfWork;
                using (unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
                {
                    if (userId == 0) // new user
                    {
                        user = unitOfWork.UserRepository.Get(
                                    x => x.usr_login == login && x.usr_is_deleted == (short)YesNo.No, null, ""
                    ).FirstOrDefault();
                    }
                    else
                    {
                        user = unitOfWork.UserRepository.Get(
                                    x => x.usr_login == login && x.usr_is_deleted == (short)YesNo.No && x.usr_key != userId, null, ""
                    ).FirstOrDefault();
                    }
                }
            }
            catch (Exception exc)
            {
                retVal = 1;
                StringBuilder strb = new StringBuilder();
                while (exc != null && exc.Message != null)
                {
                    if (strb.Length > 0)
                    {
                        strb.Append("\n");
                    }
                    strb.Append(exc.Message);
                    exc = exc.InnerException;
                }
                errMsgs = strb.ToString();
            }

            // Runs after the catch: an exception leaves user null, so the code stays 1, while a
            // found user sets it to 2.
            if (user != null)
            {
                retVal = 2;
            }

            return retVal;
        }
    }
}
