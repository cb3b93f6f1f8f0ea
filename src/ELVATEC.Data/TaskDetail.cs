using System;
using System.Linq;
using System.Text;
using telnorix.EntityBase;
using telnorix.EntityBase.Interfaces;
using ELVATEC.Base;

namespace ELVATEC.Data
{
    public class TaskDetail : IDetectChangesEntity
    {

        public TaskDetail()
        {
            // The snapshot holds the values present at this call, so an object filled in after
            // construction reads dirty until SetInitialObjectState is called again.
            SetInitialObjectState();
        }

        #region Primitive Properties

        public int ttd_key
        {
            get;
            set;
        }

        public int ttd_task_id
        {
            get;
            set;
        }

        public int ttd_user_id
        {
            get;
            set;
        }

        public int ttd_taskstatus_id
        {
            get;
            set;
        }

        public string ttd_message
        {
            get;
            set;
        }

        public System.DateTime ttd_date_insert
        {
            get;
            set;
        }

        #endregion

        #region Navigation Properties
    
        public virtual Task t_tasks
        {
            get;
            set;
        }

        public virtual User t_users
        {
            get;
            set;
        }

        public virtual TaskDetail t_task_details1
        {
            get;
            set;
        }

        public virtual TaskDetail t_task_details2
        {
            get;
            set;
        }

        #endregion
        
        #region IDetectChangesEntity Members
        
        private string _checkSum = string.Empty;
        
        public void SetInitialObjectState()
        {
            _checkSum = GetObjectState();
        }
        
        /// <summary>
        /// get a value indicating wether this entity had undergone any changes to its properties since it was retrieved.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                // Only current values are compared, so changing a property and then restoring its
                // old value makes the entity clean again.
                return _checkSum != GetObjectState();
            }
        }

        /// <summary>
        /// Creates a hash based on all primitive property values. After changes are applied to an entity, and the hash computed again, the entity's dirty state can be determined by comparing the two 
        /// checksums.
        /// </summary>
        /// <returns>Hash of the values for all primitive properties of the object.</returns>
        private string GetObjectState()
        {
            var sb = new StringBuilder();

            // Only primitive properties feed the hash, so changing a navigation property never
            // affects IsDirty. A null ttd_message appends nothing and hashes the same as an empty
            // one.
            sb.Append(ttd_key);
            sb.Append(ttd_task_id);
            sb.Append(ttd_user_id);
            sb.Append(ttd_taskstatus_id);
            sb.Append(ttd_message);
            sb.Append(ttd_date_insert);
        
            return telnorix.Base.CryptoHelper.CreateMD5Hash(sb.ToString(), Encoding.UTF8);
        }

        #endregion

        #region Helper Class

        public class ColumnNames
        {
        }

        #endregion

        public string Modifier
        {
            get 
            {
                // Each read runs a new User.Get lookup. When no user is found, an empty string is
                // returned.
                User u = User.Get(this.ttd_user_id);
                if (u != null)
                    return u.UserName;
                return "";
            }
        }
    }
}
