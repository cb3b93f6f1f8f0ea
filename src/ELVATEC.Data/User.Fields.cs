/*
 * Defines part of a serializable User entity that implements IDetectChangesEntity: private state
 * for identity, names, role flags, deletion data and many related collections. The constructor
 * fills in defaults, sets every navigation collection to an empty HashSet and finally calls
 * SetInitialObjectState. Only usr_key and usr_login are defined here; they read and write userKey
 * and login directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;
using System.Linq;
using telnorix.EntityBase;
using telnorix.EntityBase.Interfaces;


namespace ELVATEC.Data
{
    using System;
    using System.Collections.Generic;
    
    [Serializable]
    public partial class User : IDetectChangesEntity
    {
        #region fields

        /// <summary>
        /// The constructor sets this to an empty string, so a new User never starts with a null
        /// checksum.
        /// </summary>
        private string _checkSum;
        private int userKey;
        private string login;
        private string firstName;
        private string firstName2;
        private string lastName;
        private short priority;
        private string department;
        private string title;
        private short isSysAdmin;
        private short isUserManager;
        private short isFunctionManager;
        private short isDeleted;
        private Nullable<DateTime> deletingDate;
        private Nullable<int> deletingAgent;
        private string absenceReason;
        private ICollection<UserFunction> tUserFunctions;
        private ICollection<UserFunction> tUserFunctions1;
        private ICollection<Alert> alerts;
        private ICollection<Alert> secondaryAlerts;
        private ICollection<Event> civilProtectionEvents;
        private ICollection<Event> events;
        private ICollection<TaskDetail> tTaskDetails;
        private ICollection<Task> tTasks;
        private ICollection<Task> tTasks1;
        private ICollection<Option> optionItems;
        private ICollection<Session> sessionItems;
        private ICollection<PMVCommand> pmvCommands;
        private ICollection<DiaryRow> diaryRows;
        /// <summary>
        /// This is static, so one value is shared by every User instance. It takes a User query and
        /// returns it with an ordering applied. Nothing here assigns it, so it stays null until
        /// set.
        /// </summary>
        private static Func<IQueryable<User>, IOrderedQueryable<User>> defaultOrdering;

        #endregion

        #region primitive properties

        /// <summary>
        /// This is a plain pass-through to userKey with no validation. usr_login below works the
        /// same way with login.
        /// </summary>
        public int usr_key
        {
            get { return userKey; }
            set { userKey = value; }
        }

        public string usr_login
        {
            get { return login; }
            set { login = value; }
        }

        #endregion

        #region ctors

        public User()
        {
            _checkSum = string.Empty;
            usr_is_present = 1;
            usr_is_sys_admin = 0;
            usr_is_user_manager = 0;
            usr_is_function_manager = 0;
            usr_is_deleted = 0;
            // Each collection starts as an empty HashSet, so callers can add items without a null
            // check. A HashSet ignores an item that is already present.
            t_user_functions = new HashSet<UserFunction>();
            t_user_functions1 = new HashSet<UserFunction>();
            t_alerts = new HashSet<Alert>();
            t_alerts1 = new HashSet<Alert>();
            t_civil_protection_events = new HashSet<Event>();
            t_civil_protection_events1 = new HashSet<Event>();
            t_task_details = new HashSet<TaskDetail>();
            t_tasks = new HashSet<Task>();
            t_tasks1 = new HashSet<Task>();
            t_options = new HashSet<Option>();
            t_sessions = new HashSet<Session>();
            t_pmv_commands = new HashSet<PMVCommand>();
            t_diary = new HashSet<DiaryRow>();
            // This call comes last, after every default above has been assigned.
            SetInitialObjectState();
        }

        #endregion

    }
}
