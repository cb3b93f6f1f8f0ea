/*
 * Holds one task row with its navigation links, and detects edits by comparing an MD5 hash of its
 * scalar fields with a hash recomputed on each IsDirty read. The baseline hash is taken in the
 * constructor and again whenever SetInitialObjectState runs. Lookup properties turn the stored ids
 * into names through the static Get methods of Alert, User and SystemPPCFunction. GetChanges loads
 * the newest detail row that matches the task's current status and builds a diary message from it.
 * It also returns, through an out parameter, the row type chosen for that status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    public class Task : telnorix.EntityBase.Interfaces.IDetectChangesEntity
    {
        /// <summary>
        /// Hash of the scalar fields at the last baseline; IsDirty compares the current hash
        /// against it.
        /// </summary>
        private String _checkSum;

        /// <summary>
        /// The collections are created before the baseline is taken, and the hash covers only
        /// scalar fields, so a new object starts clean. Values set afterwards, including those in
        /// an object initializer, make IsDirty true until SetInitialObjectState runs again.
        /// </summary>
        public Task()
        {
            _checkSum = String.Empty;
            this.t_task_details = new HashSet<TaskDetail>();
            this.t_diary = new HashSet<DiaryRow>();
            this.SetInitialObjectState();
        }

        #region Property

        public int tta_key
        {
            get;
            set;
        }

        public String tta_description
        {
            get;
            set;
        }

        public int tta_status
        {
            get;
            set;
        }

        public int tta_alert_id
        {
            get;
            set;
        }

        public int tta_function_id
        {
            get;
            set;
        }

        public DateTime? tta_modify_date
        {
            get;
            set;
        }

        public DateTime tta_insert_date
        {
            get;
            set;
        }

        public int? tta_owner_id
        {
            get;
            set;
        }

        public int tta_creator_id
        {
            get;
            set;
        }

        #endregion

        #region NavigationieProperties

        public virtual ICollection<TaskDetail> t_task_details 
        { 
            get; 
            set; 
        }

        public virtual SystemPPCFunction sys_ppc_functions 
        { 
            get; 
            set; 
        }

        public virtual Alert t_alerts
        {
            get;
            set;
        }

        public virtual User t_users
        {
            get;
            set;
        }

        public virtual User t_users1
        {
            get;
            set;
        }

        public virtual ICollection<DiaryRow> t_diary
        {
            get;
            set;
        }

        #endregion

        #region IDetectChangesEntity Members

        /// <summary>
        /// Setta lo stato iniziale dell'oggetto
        /// </summary>
        public void SetInitialObjectState()
        {
            // Overwrites the baseline, so IsDirty reads false until a scalar field changes.
            _checkSum = this.GetObjectState();
        }

        /// <summary>
        /// Ritorna true se ci sono modifiche,
        /// False in caso contrario
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // Recomputes the hash on every read; changes to the collections or the navigation
                // objects are not seen.
                return _checkSum != this.GetObjectState();
            }
        }

        /// <summary>
        /// Return check sum of current object
        /// </summary>
        /// <returns></returns>
        private String GetObjectState()
        {
            // Appends the fields in a fixed order with no separators, and a null description or
            // owner id appends nothing. For example, key 7, description "A" and status 2 start the
            // string with "7A2".
            System.Text.StringBuilder dataToHash = new System.Text.StringBuilder();
            dataToHash.Append(this.tta_key);
            dataToHash.Append(this.tta_description);
            dataToHash.Append(this.tta_status);
            dataToHash.Append(this.tta_alert_id);
            dataToHash.Append(this.tta_function_id);
            dataToHash.Append(this.tta_modify_date);
            dataToHash.Append(this.tta_insert_date);
            dataToHash.Append(this.tta_owner_id);
            dataToHash.Append(this.tta_creator_id);
            return telnorix.Base.CryptoHelper.CreateMD5Hash(dataToHash.ToString(), System.Text.Encoding.UTF8);
        }
        #endregion

        #region Custom Fields

        public Alert AlertRefObj
        {
            get
            {
                // Get returns null when no alert matches the id, and the if/else passes that
                // result through unchanged.
                Alert alert = Alert.Get(this.tta_alert_id);
                if (alert != null)
                    return alert;
                else 
                    return null;
            }
        }

        public String PCEvent
        {
            get
            {
                // Reads through AlertRefObj, so the alert is looked up again on each access.
                return this.AlertRefObj.EventDesc;
            }
        }

        public String Owner
        {
            get
            {
                // Resolved from tta_creator_id; an unknown id gives an empty string.
                User u = User.Get(this.tta_creator_id);
                if (u != null)
                    return u.UserName;
                else return String.Empty;
            }
        }

        public String FunAssignee
        {
            get
            {
                // Maps tta_function_id to the function's short name, or to an empty string when
                // none is found.
                SystemPPCFunction sppc = SystemPPCFunction.Get(this.tta_function_id);
                if (sppc != null)
                    return sppc.spf_short_name;
                else return String.Empty;
            }
        }

        public String Modifier
        {
            get
            {
                User u = null;

                // Looks the user up only when tta_owner_id has a value; otherwise the result is an
                // empty string.
                if (this.tta_owner_id.HasValue)
                    u = User.Get(this.tta_owner_id.Value);


                if (u != null)
                    return u.UserName;
                else return String.Empty;
            }
        }

        /// <summary>
        /// Builds the diary text for the task's latest detail row in its current status. When no
        /// such row exists, it returns an empty string with diaryRowType set to 3000.
        /// </summary>
        public static String GetChanges(Task task, String dateTimeFormat, System.Globalization.CultureInfo cultureInfo, ELVATEC.Base.Interfaces.IUser user, out int diaryRowType)
        {
            var retVal = String.Empty;
            TaskDetail td;
            // The unit of work is resolved from the Unity container and disposed right after the
            // query; td is used after that.
            using (UnitOfWork ctx = telnorix.Base.UnityHelper.Container.Resolve<UnitOfWork>())
            {
                diaryRowType = 3000;
                // Matches detail rows by task key and current status, then keeps the one with the
                // latest ttd_date_insert.
                td = ctx.TaskDetailRepository.Get(r => r.ttd_task_id == task.tta_key &&
                       r.ttd_taskstatus_id == task.tta_status, null, "")
                       .OrderByDescending(q => q.ttd_date_insert).FirstOrDefault<TaskDetail>();
            }            

            if (td == null)
                return retVal;

            var message = string.Empty;
            // Status 1 splits on whether the detail has a message. Without one, it gets type 3000
            // and the text that names the assigned function; with one, it gets type 3010.
            if ((td.ttd_taskstatus_id == 1) && string.IsNullOrEmpty(td.ttd_message))
            {
                diaryRowType = 3000;
                message = String.Format("L'utente {0} (login: {3}) ha assegnato alla funzione {1} l'azione:\r\n '{2}'\r\n",
                    td.Modifier, task.FunAssignee, task.tta_description, user.Username);

            }
            else if ((td.ttd_taskstatus_id == 1) && !string.IsNullOrEmpty(td.ttd_message))
            {
                diaryRowType = 3010;
                message = String.Format("L'utente {0} (login: {2}) ha riaperto l'azione:\r\n {1}", 
                    td.Modifier, task.tta_description, user.Username);
            }
            else if (td.ttd_taskstatus_id == 2)
            {
                diaryRowType = 3030;
                message = String.Format("L'utente {0} (login: {2}) ha preso in carico l'azione:\r\n {1}", 
                    td.Modifier, task.tta_description, user.Username);
            }
            else if (td.ttd_taskstatus_id == 3)
            {
                diaryRowType = 3020;
                message = String.Format("L'utente {0} (login: {2}) ha eseguito l'azione:\r\n {1}",
                    td.Modifier, task.tta_description, user.Username);
            }
            else if (td.ttd_taskstatus_id == 4)
            {
                diaryRowType = 3040;
                message = String.Format("L'utente {0} (login: {2}) ha chiuso l'azione:\r\n {1}", 
                    td.Modifier, task.tta_description, user.Username);
            }

            // Runs for every status, so a detail with a status outside 1–4 returns only the note,
            // with diaryRowType left at 3000.
            if (!string.IsNullOrEmpty(td.ttd_message))
            {
                message += String.Format("\r\nNota:\r\n'{0}'\r\n", td.ttd_message);
            }

            retVal = message;
            return retVal;
        }
        #endregion

        
        /// <summary>
        /// Nomi delle colonne del modello
        /// </summary>
        public class ColumnNames
        {
            public ColumnNames()
            {
                 
            }
        }

        
    }
}
