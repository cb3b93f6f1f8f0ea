/*
 * Tracks whether a diary row's scalar column values have changed since a baseline was taken. The
 * constructor and SetInitialObjectState store a hash of the nine scalar properties, and IsDirty
 * recomputes it and compares. Changes to navigation properties alone are not detected. Until
 * SetInitialObjectState is called again after values are set, the baseline stays the hash of the
 * default values.
 */
using System;
using System.Linq;
using System.Text;
using PostSharp.Aspects;
using LinqKit;
using System.Linq.Expressions;
using telnorix.EntityBase.Interfaces;

namespace ELVATEC.Data
{
    public class DiaryRow : IDetectChangesEntity
    {
        /// <summary>
        /// Baseline hash; it stays empty only until the constructor's SetInitialObjectState call
        /// replaces it.
        /// </summary>
        private string _checkSum;

        /// <summary>
        /// Row manipulation methods.
        /// </summary>
        public DiaryRow()
        {
            _checkSum = string.Empty;
            SetInitialObjectState();
        }

        public int tdr_key { get; set; }
        public Nullable<int> tdr_user_id { get; set; }
        public Nullable<int> tdr_event_id { get; set; }
        public Nullable<int> tdr_alert_id { get; set; }
        public string tdr_description { get; set; }
        public int tdr_row_type_id { get; set; }
        public string tdr_hmac { get; set; }
        public DateTime tdr_date_insert { get; set; }
        public Nullable<int> tdr_task_id { get; set; }

        public virtual Alert t_alerts { get; set; }
        public virtual Event t_civil_protection_events { get; set; }
        public virtual Task t_tasks { get; set; }
        public virtual SystemDiaryRowType sys_diary_rowtypes { get; set; }
        public virtual User t_users { get; set; }

        /// <summary>
        /// Define the list of columnnames for linq expression.
        /// </summary>
        public class ColumnNames
        {
            public ColumnNames()
            {
                // Left blank.
            }
        }

        public void SetInitialObjectState()
        {
            _checkSum = GetObjectState();
        }

        public bool IsDirty
        {
            get
            {
                // Only current values are compared, so a field that is changed and then restored
                // reads as not dirty.
                return _checkSum != GetObjectState();
            }
        }

        private string GetObjectState()
        {
            string checkSum;
            var sb = new StringBuilder();

            // Values are joined with no separator, and a null appends nothing, so a null
            // description gives the same state as an empty one.
            sb.Append(tdr_key);
            sb.Append(tdr_user_id);
            sb.Append(tdr_event_id);
            sb.Append(tdr_alert_id);
            sb.Append(tdr_description);
            sb.Append(tdr_row_type_id);
            sb.Append(tdr_hmac);
            // Appended as its default text form, which follows the current culture.
            sb.Append(tdr_date_insert);
            sb.Append(tdr_task_id);

            checkSum = telnorix.Base.CryptoHelper.CreateMD5Hash(sb.ToString(), Encoding.UTF8);
            return checkSum;
        }
    }
}
