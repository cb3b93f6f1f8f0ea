using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Spatial;

using telnorix.EntityBase.Interfaces;
using telnorix.Base;


namespace ELVATEC.Data
{
    public class SysOptionType : IDetectChangesEntity
    {
		private string _checkSum;
		private int _sot_key;
		private string _sot_name;
		private string _sot_type;
		private string _sot_defval;
		private ICollection<Option> m_options;

		public SysOptionType()
        {
            //Initialize the base members
            t_options = new HashSet<Option>();
            _checkSum = string.Empty;
            // This must stay the last step so the baseline hash covers the initial values; any
            // value set later counts as a change.
            this.SetInitialObjectState();
        }
//S_V CF_TYPE=2 F=PK_IDENTITY DB_SCRUB
        public int sot_key
        {
            get
            {
                int returnVal;
                returnVal = this._sot_key;
                return returnVal;
            }
            set
            {
                this._sot_key = value;
            }
        }
//E_V CF_TYPE=2 F=PK_IDENTITY DB_SCRUB

//S_V CF_TYPE=1 F=STRING DB_SCRUB
        public string sot_name
        {
            get
            {
                string returnVal;
                returnVal = this._sot_name;
                return returnVal;
            }
            set
            {
				this._sot_name = value;
            }
        }
//E_V CF_TYPE=1 F=STRING DB_SCRUB

//S_V CF_TYPE=1 F=STRING DB_SCRUB
        public string sot_type
        {
            get
            {
                string returnVal;
                returnVal = this._sot_type;
                return returnVal;
            }
            set
            {
				this._sot_type = value;
            }
        }
//E_V CF_TYPE=1 F=STRING DB_SCRUB

//S_V CF_TYPE=1 F=STRING DB_SCRUB
        public string sot_defval
        {
            get
            {
                string returnVal;
                returnVal = this._sot_defval;
                return returnVal;
            }
            set
            {
				this._sot_defval = value;
            }
        }
//E_V CF_TYPE=1 F=STRING DB_SCRUB


        // place any calculated properties here

//S_V CF_TYPE=3 F=ASSOCIATED DB_SCRUB
		public virtual ICollection<Option> t_options
		{
			get
			{
				ICollection<Option> returnVal;
				returnVal = this.m_options;
				return returnVal;
			}
			set
			{
				this.m_options = value;
			}
		}
//E_V CF_TYPE=3 F=ASSOCIATED DB_SCRUB

		// IDetectChangesEntity interface methods

		public void SetInitialObjectState()
		{
			// Takes a new baseline. Call it after the entity is loaded or saved so IsDirty starts
			// from false.
			this._checkSum = this.GetObjectState();
		}

		/// <summary>
		/// True when sot_key, sot_name, sot_type or sot_defval differs from the last baseline.
		/// Setting a value back to its original makes it false again.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				// Using Reflection was deemed to break Encapsulation
				// So hand coding will be used here instead. 
				// Didn't want to add a new column to the entity and not have it always entirely populated
				// Also, DTO's could get out of synch very easily.
			    return this._checkSum != this.GetObjectState();
			}
		}
		
		/// <summary>
		/// Builds a fingerprint of the four scalar properties as an MD5 hash of their concatenated
		/// text. t_options is left out, so adding or removing options never changes IsDirty. A null
		/// string appends nothing, so null and empty give the same hash.
		/// </summary>
		private string GetObjectState()
		{
			// NOTE: You do NOT need to include management properties / ignorables in this calc
			StringBuilder returnValue = new StringBuilder();
			returnValue.Append(this.sot_key);
			returnValue.Append(this.sot_name);
			returnValue.Append(this.sot_type);
			returnValue.Append(this.sot_defval);
			return CryptoHelper.CreateMD5Hash(returnValue.ToString(), Encoding.UTF8);
		}


        /// <summary>
        /// Each constant must match the property of the same name.
        /// </summary>
        public class ColumnNames
        {
            public ColumnNames()
            {
            }

//S_V CF_TYPE=5 F=PK_IDENTITY DB_SCRUB
            public const string sot_key = "sot_key";
//E_V CF_TYPE=5 F=PK_IDENTITY DB_SCRUB

//S_V CF_TYPE=5 F=NORMAL DB_SCRUB
            public const string sot_name = "sot_name";
//E_V CF_TYPE=5 F=NORMAL DB_SCRUB

//S_V CF_TYPE=5 F=NORMAL DB_SCRUB
            public const string sot_type = "sot_type";
//E_V CF_TYPE=5 F=NORMAL DB_SCRUB

//S_V CF_TYPE=5 F=NORMAL DB_SCRUB
            public const string sot_defval = "sot_defval";
//E_V CF_TYPE=5 F=NORMAL DB_SCRUB

        }
    }
}
