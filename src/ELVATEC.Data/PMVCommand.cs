/*
 * Holds one command record as scalar fields plus linked alert, event and user objects, and derives
 * on/off flags and up to three display text rows from the command code and stored text. Change
 * tracking works by taking a hash of all scalar fields as a baseline and comparing the current
 * hash against it. The constructor sets defaults and takes the first baseline. Code that loads or
 * edits the fields should call SetInitialObjectState again afterwards if those values are to count
 * as unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Text;
using telnorix.EntityBase.Interfaces;
using System.Data.Entity.Core.Objects;
using PostSharp.Aspects;
using PostSharp.Aspects.Advices;

namespace ELVATEC.Data
{
	[Serializable]
    public class PMVCommand : IDetectChangesEntity
    {
        /// <summary>
        /// Baseline hash used by IsDirty, refreshed only by SetInitialObjectState.
        /// </summary>
        private string _checkSum = string.Empty;

        public PMVCommand()
        {
            PmvId = 0;
            tpc_command = 1;
            tpc_alert_level = "t";
            // Taking the baseline after the defaults are set means a newly constructed object
            // reports IsDirty as false.
            SetInitialObjectState();
        }

        public string CommandDesc
        {
            get
            {
                // Only code 1 gives "Acceso". Any other value, such as 0 or 2, falls through to
                // "Spento".
                if (tpc_command == 1) return "Acceso";
                return "Spento";
            }
        }
        public bool IsOn
        {
            get
            {
                if (tpc_command == 1) return true;
                return false;
            }
        }
        public bool OFF
        {
            get
            {
                // Always the negation of IsOn, so any code other than 1 counts as off.
                if (tpc_command != 1) return true;
                return false;
            }
        }

        private string[] _textArray
        {
            get
            {
                string[] result = new string[0];
                // Splits on both the two-character sequence backslash-n written by the row setters
                // and a real newline. For example, stored text A\nB\n splits into "A", "B" and a
                // trailing empty entry. Null or empty text gives an empty array.
                if (!string.IsNullOrEmpty(tpc_text)) result = tpc_text.Split(new string[] { "\\n", "\n" }, StringSplitOptions.None);
                return result;
            }
        }
        public string TextRow1
        {
            get
            {
                // A missing row indexes past the end of the array, and the catch turns that into
                // an empty string.
                try
                {
                    return _textArray[0];
                }
                catch { return string.Empty; }
            }
            set
            {
                // This setter replaces the whole text while the row 2 and 3 setters append to it,
                // so TextRow1 must be assigned first. A null or empty value leaves the text
                // untouched.
                if (!string.IsNullOrEmpty(value))
                    tpc_text = string.Format("{0}\\n", value);
            }
        }

        public string TextRow2
        {
            get
            {
                try
                {
                    return _textArray[1];
                }
                catch { return string.Empty; }
            }
            set
            {
                // Empty rows are skipped rather than stored as blank lines, so later rows move up.
                // Setting rows "A", "" and "C" stores A\nC\n, and TextRow2 then reads "C".
                if (!string.IsNullOrEmpty(value))
                    tpc_text += string.Format("{0}\\n", value);
            }
        }
        public string TextRow3
        {
            get
            {
                try
                {
                    return _textArray[2];
                }
                catch { return string.Empty; }
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    tpc_text += string.Format("{0}\\n", value);
            }
        }
		public int tpc_key
        {
            get { return _tpcKey; }
            set { _tpcKey = value; }
        }
		private int _tpcKey;
		public int tpc_operator_id
        {
            get { return _tpcOperatorId; }
            set { _tpcOperatorId = value; }
        }
		private int _tpcOperatorId;
        public System.Nullable<int> tpc_event_id
        {
            get { return _tpcEventId; }
            set { _tpcEventId = value; }
        }
		private System.Nullable<int> _tpcEventId;
        public System.Nullable<int> tpc_alert_id
        {
            get { return _tpcAlertId; }
            set { _tpcAlertId = value; }
        }
		private System.Nullable<int> _tpcAlertId;
		public int PmvId
        {
            get { return _pmvId; }
            set { _pmvId = value; }
        }
		private int _pmvId;
		public short tpc_command
        {
            get { return _tpcCommand; }
            set { _tpcCommand = value; }
        }
		private short _tpcCommand;
		public string tpc_text
        {
            get { return _tpcText; }
            set { _tpcText = value; }
        }
		private string _tpcText;
		public System.DateTime tpc_insert_date
        {
            get { return _tpcInsertDate; }
            set { _tpcInsertDate = value; }
        }
		private System.DateTime _tpcInsertDate;
        public System.Nullable<System.DateTime> tpc_expiry_date
        {
            get { return _tpcExpiryDate; }
            set { _tpcExpiryDate = value; }
        }
		private System.Nullable<System.DateTime> _tpcExpiryDate;
        public System.Nullable<System.DateTime> tpc_first_download_date
        {
            get { return _tpcFirstDownloadDate; }
            set { _tpcFirstDownloadDate = value; }
        }
		private System.Nullable<System.DateTime> _tpcFirstDownloadDate;
        public System.Nullable<System.DateTime> tpc_last_download_date
        {
            get { return _tpcLastDownloadDate; }
            set { _tpcLastDownloadDate = value; }
        }
		private System.Nullable<System.DateTime> _tpcLastDownloadDate;
		public string tpc_alert_level
        {
            get { return _tpcAlertLevel; }
            set { _tpcAlertLevel = value; }
        }
		private string _tpcAlertLevel;
		public virtual Alert t_alerts
        {
            get { return _alert; }
            set { _alert = value; }
        }
		private Alert _alert;
		public virtual Event t_civil_protection_events
        {
            get { return _event; }
            set { _event = value; }
        }
		private Event _event;
		public virtual User t_users
        {
            get { return _user; }
            set { _user = value; }
        }
		private User _user;
        
		public void SetInitialObjectState()
        {
            // Call this after loading or saving the field values so that IsDirty measures changes
            // from that point.
            _checkSum = GetObjectState();
        }
        public bool IsDirty
        {
            // Any change to a scalar field in the hash makes this true. Setting a field back to
            // its baseline value makes it false again.
            get { return _checkSum != GetObjectState(); }
        }

        
        private string GetObjectState()
        {
            // The related alert, event and user objects are not part of the hash, so replacing
            // them does not change IsDirty.
            string result = null;

            StringBuilder sb = new StringBuilder();
            sb.Append(tpc_key);
            sb.Append(tpc_operator_id);
            // A null nullable value appends nothing to the string.
            sb.Append(tpc_event_id);
            sb.Append(tpc_alert_id);
            sb.Append(PmvId);
            sb.Append(tpc_command);
            sb.Append(tpc_text);
            sb.Append(tpc_insert_date);
            sb.Append(tpc_expiry_date);
            sb.Append(tpc_first_download_date);
            sb.Append(tpc_last_download_date);
            sb.Append(tpc_alert_level);

            result = telnorix.Base.CryptoHelper.CreateMD5Hash(sb.ToString(), Encoding.UTF8);

            return result;
        }

    public class ColumnNames
    {}
}
}
