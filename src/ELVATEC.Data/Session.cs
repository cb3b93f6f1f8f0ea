/*
 * Represents one row of the sessions table and tracks whether it was edited. A checksum of the
 * scalar column values is taken when the object is built or when SetInitialObjectState is called.
 * IsDirty recomputes the checksum and compares it with that stored baseline.
 */
using System;
using System.Linq;
using System.Text;
using ELVATEC.Base;
using ELVATEC.Base.Common;
using System.ServiceModel;
using System.Net.Sockets;
using System.Data.Entity;
using System.Linq.Expressions;
using System.Data.Common;
using System.Data.Entity.Core.Objects;
using telnorix.EntityBase.Interfaces;
using telnorix.Base;
using PostSharp.Patterns.Diagnostics;

namespace ELVATEC.Data
{
    // **********************************************************************
    // Table DataContracts: 'sessions'
    // Primary Keys: 'ses_key'
    // **********************************************************************
	/// <summary>
	///  This object represents the properties and methods of a Session.
	/// </summary>
    public class Session : IDetectChangesEntity
	{
		/// <summary>
		/// Baseline checksum of the scalar fields. The empty value is replaced at once by the
		/// constructor.
		/// </summary>
		private System.String _checkSum;
        public Session()
		{
			_checkSum = string.Empty;
			// The constructor runs before any object-initializer assignments. The baseline
			// therefore reflects ses_key 0 and null everywhere else, and setting any property
			// afterwards makes IsDirty true until this is called again.
			this.SetInitialObjectState();
		}

        #region Model Properties

        public System.Int32 ses_key { get; set; }
        public System.Nullable<System.Int32> ses_user_id { get; set; }
        public System.String ses_vwginstance { get; set; }
        public System.Nullable<System.DateTime> ses_insert_date { get; set; }
        public System.String ses_ip_address { get; set; }
        public System.Nullable<System.DateTime> ses_last_visit { get; set; }

        #endregion

        #region Parent Properties

        /// <summary>
        /// This navigation property is not part of the checksum, so changing it alone leaves
        /// IsDirty false.
        /// </summary>
        public virtual User t_users { get; set; }

        #endregion

        #region Static Methods

        #endregion

		#region Change Tracking

        /// <summary>
        /// Resets the baseline to the current values, for example after loading or saving.
        /// </summary>
        public void SetInitialObjectState()
        {
            _checkSum = GetObjectState();
        }

        public bool IsDirty
        {
            get
            {
                // Rebuilds and hashes the field text on every read. It never caches the result.
                return (_checkSum != GetObjectState());
            }
        }

        private string GetObjectState()
        {
            var recordFields = new StringBuilder();

            #region Append Values
			
			// Null strings and null nullables append nothing. Values are appended in this fixed
			// order.
			recordFields.Append(ses_key);
			recordFields.Append(ses_user_id);
			recordFields.Append(ses_vwginstance);
			recordFields.Append(ses_insert_date);
			recordFields.Append(ses_ip_address);
			recordFields.Append(ses_last_visit);
			
			#endregion

            // Hashes the combined text as UTF-8, so equal field values always yield an equal
            // checksum.
            return CryptoHelper.CreateMD5Hash(recordFields.ToString(), Encoding.UTF8);
        }


        #endregion

        /// <summary>
		///  This class represents column name object.
		/// </summary>
		public class ColumnNames
		{
			#region Columns Struct
			public ColumnNames(){}
			#endregion
		}
	}	// End of DataContracts class
}	// End of namespace
