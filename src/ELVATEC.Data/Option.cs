/*
 * Holds an integer key, two integer ids and a string value, plus links to an option type and a
 * user, and detects unsaved edits by hashing its state. The constructor records an MD5 hash of the
 * four scalar fields, and IsDirty recomputes that hash and compares it. The two linked objects are
 * not part of the hash.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Gurock.SmartInspect.PostSharp;
using telnorix.EntityBase.Interfaces;

namespace ELVATEC.Data
{
   [SmartInspectAspect]
   public class Option : telnorix.EntityBase.Interfaces.IDetectChangesEntity            
   {
        private String _checkSum;
        /// <summary>
        /// Every field still has its default here, so the stored hash covers 0, 0, 0 and a null
        /// value; code that fills the fields afterwards must call SetInitialObjectState again.
        /// </summary>
        public Option()
        {
            _checkSum = String.Empty;
            SetInitialObjectState();
        }
		













               public  Int32  opt_key   
		{
			get
			{
				return _optKey;
				
			}
			set
			{
				_optKey = value;
				
			}
		}
		private Int32 _optKey;




              public  Int32  opt_user_id   
		{
			get
			{
				return _optUserId;
				
			}
			set
			{
				_optUserId = value;
				
			}
		}
		private Int32 _optUserId;




              public  Int32  opt_option_id   
		{
			get
			{
				return _optOptionId;
				
			}
			set
			{
				_optOptionId = value;
				
			}
		}
		private Int32 _optOptionId;




              public  String  opt_option_value   
		{
			get
			{
				return _optOptionValue;
				
			}
			set
			{
				_optOptionValue = value;
				
			}
		}
		private String _optOptionValue;


		[DataType ( DataType.Text )]
        public  virtual SysOptionType sys_option_types {
			get
			{
				return _sysOptionTypes;
			}
			set
			{
				_sysOptionTypes = value;
			}
		}
		private SysOptionType _sysOptionTypes;
 


		[DataType ( DataType.Text )]
        public  virtual User t_users {
			get
			{
				return _tUsers;
			}
			set
			{
				_tUsers = value;
			}
		}
		private User _tUsers;
 



        public class ColumnNames
        {
            public ColumnNames()
            {
            }


        }
    
         /// <summary>
         /// Call after loading or saving, so that later edits are compared against the current
         /// values.
         /// </summary>
         public void SetInitialObjectState()
        {           
            _checkSum = GetObjectState();
        }

        public bool IsDirty
        {
            get
            {
                return _checkSum != GetObjectState();
            }
        }
        private string GetObjectState()
        {
            // Values are joined with no separator, so key 1 with user 23 and key 12 with user 3
            // both give "123", and their hashes match.
            StringBuilder objstate = new StringBuilder();
			objstate.Append(this.opt_key);
			objstate.Append(this.opt_user_id);
			objstate.Append(this.opt_option_id);
			// A null value appends nothing, so null and an empty string hash the same.
			objstate.Append(this.opt_option_value);
            return telnorix.Base.CryptoHelper.CreateMD5Hash(objstate.ToString(), Encoding.UTF8);
        }
    }
    
 
}
