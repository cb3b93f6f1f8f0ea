using System;
using System.Collections.Generic;
using telnorix.EntityBase.Interfaces;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using telnorix.Base;
using PostSharp.Aspects;

namespace ELVATEC.Data
{
    /// <summary>
    /// There are no comments for Event in the schema.
    /// </summary>
    [Serializable]
    public class Event : IDetectChangesEntity
    {
	/// <summary>
	/// Disposes its unit of work before returning, so lazy navigations cannot load afterwards; null
	/// when no event has that key.
	/// </summary>
	internal static Event Get(int eventId)
	{
		UnitOfWork uow = UnityHelper.Container.Resolve<UnitOfWork>();
		using (uow)
		{
			return uow.EventRepository.Get(c => c.tce_key == eventId).FirstOrDefault();
		}
	}
#region private fields
        private string _checkSum;

		private int kj;
		private string kk;
		private System.DateTime kl;
		private int km;
		private System.DateTime kn;
		private int ko;
		private System.Collections.Generic.ICollection<Alert> kp;
		private User kq;
		private User kr;
		private System.Collections.Generic.ICollection<DiaryRow> ks;
		private System.Collections.Generic.ICollection<PMVCommand> kt;
#endregion

		/// <summary>
			/// There are no comments for tce_key in the schema.
			/// </summary>
			public int tce_key
			{
			get
			{
			return kj;
			}
			set
			{
				kj = value;
			}
			}

		/// <summary>
			/// There are no comments for tce_description.
			/// </summary>
			public string tce_description
			{
			get
			{
			return kk;
			}
			set
			{
				kk = value;
			}
			}

		/// <summary>
			/// There are no comments for tce_date_insert.
			/// </summary>
			public System.DateTime tce_date_insert
			{
			get
			{
			return kl;
			}
			set
			{
				kl = value;
			}
			}

		/// <summary>
			/// There are no comments for tce_owner_id.
			/// </summary>
			public int tce_owner_id
			{
			get
			{
			return km;
			}
			set
			{
				km = value;
			}
			}

		/// <summary>
			/// There are no comments for tce_date_last_modify.
			/// </summary>
			public System.DateTime tce_date_last_modify
			{
			get
			{
			return kn;
			}
			set
			{
				kn = value;
			}
			}

		/// <summary>
			/// There are no comments for tce_modifier_id.
			/// </summary>
			public int tce_modifier_id
			{
			get
			{
			return ko;
			}
			set
			{
				ko = value;
			}
			}
			
		/// <summary>
		/// There are no comments for t_alerts in the schema.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<Alert> t_alerts
		{
			get
			{
				return kp;
			}
			set
			{
				kp = value;
			}
		}
		
		/// <summary>
		/// There are no comments for t_users in the schema.
		/// </summary>
		public virtual User t_users
		{
			get
			{
				return kq;
			}
			set
			{
				kq = value;
			}
		}
		
		/// <summary>
		/// There are no comments for t_users1 in the schema.
		/// </summary>
		public virtual User t_users1
		{
			get
			{
				return kr;
			}
			set
			{
				kr = value;
			}
		}
		
		/// <summary>
		/// There are no comments for t_diary in the schema.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<DiaryRow> t_diary
		{
			get
			{
				return ks;
			}
			set
			{
				ks = value;
			}
		}
		
		/// <summary>
		/// There are no comments for t_pmv_commands in the schema.
		/// </summary>
		public virtual System.Collections.Generic.ICollection<PMVCommand> t_pmv_commands
		{
			get
			{
				return kt;
			}
			set
			{
				kt = value;
			}
		}

        /// <summary>
        /// Collections start empty so items can be added to a new event without null checks; the
        /// fingerprint is taken last, so it starts clean.
        /// </summary>
        public Event()
        {
            _checkSum = String.Empty;

				t_alerts = new System.Collections.Generic.HashSet<Alert>();
				t_diary = new System.Collections.Generic.HashSet<DiaryRow>();
				t_pmv_commands = new System.Collections.Generic.HashSet<PMVCommand>();


            SetInitialObjectState();
        }
		
        public void SetInitialObjectState()
        {
            _checkSum = GetObjectState();
        }

        /// <summary>
        /// Recomputes the hash on every read; a value set back to its original reads as clean.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return _checkSum != GetObjectState();
            }
        }


        /// <summary>
        /// Collections and both user links are left out, so changing them never makes the event
        /// dirty.
        /// </summary>
        private string GetObjectState()
        {
            // Dates are appended in the current culture's format, so a culture change between load
            // and check makes IsDirty true.
            var sb = new System.Text.StringBuilder();
            // No separators: key 1 with description 2x and key 12 with description x both give
            // 12x.
            sb.Append(tce_key);
		        
		        sb.Append(tce_description);
		        
		        sb.Append(tce_date_insert);
		        
		        sb.Append(tce_owner_id);
		        
		        sb.Append(tce_date_last_modify);
		        
		        sb.Append(tce_modifier_id);
		    
            return CryptoHelper.CreateMD5Hash(sb.ToString(), System.Text.Encoding.UTF8);
        }

        public class ColumnNames
        {
            public ColumnNames()
            {
            }
        }
    }
}
