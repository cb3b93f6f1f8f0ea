/*
 * Tracks edits to an entity tying an assignee, a manager and a function together by hashing its
 * field values. The constructor stores a hash of the five primitive properties, and IsDirty
 * recomputes and compares it. Navigation properties never affect the result.
 */
namespace ELVATEC.Data
{
    using System;
    using System.Linq;
    using System.Text;
    using telnorix.EntityBase.Interfaces;
    using telnorix.Base;
    using ELVATEC.Data;
    
    public class UserFunction : IDetectChangesEntity
    {
        #region Private Members
        
        /// <summary>
        /// MD5 hash of the field values as they stood at the last SetInitialObjectState call.
        /// </summary>
        private string _checkSum = string.Empty;
        
        #endregion
		#region Constructor
        
        public UserFunction()
        {
            // New objects start clean, so IsDirty stays false until a primitive property changes.
            this.SetInitialObjectState();
        }
        
        #endregion
		#region Primitive Properties
        
        public int ufn_key
        {
            get;
            set;
        }

        public int ufn_assegnee_id
        {
            get;
            set;
        }

        public int ufn_ppc_function_id
        {
            get;
            set;
        }

        public System.DateTime ufn_date_insert
        {
            get;
            set;
        }

        public int ufn_manager_id
        {
            get;
            set;
        }
        
        #endregion
		#region Navigation Properties
        
        public virtual SystemPPCFunction sys_ppc_functions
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
        
        #endregion
		#region Change Tracking
    
	    /// <summary>
	    /// Call again to make the current values the new clean baseline.
	    /// </summary>
	    public void SetInitialObjectState()
	    {
		    this._checkSum = this.GetObjectState();
        }
    
	    public bool IsDirty
	    {
		    get
		    {
			    return this._checkSum != this.GetObjectState();
		    }
	    } 
    
	    /// <summary>
	    /// Appends the values without separators and hashes the text as UTF-8; the date enters
	    /// through its default string form.
	    /// </summary>
	    private string GetObjectState()
	    {
		    StringBuilder s = new StringBuilder();
			s.Append(this.ufn_key);	
			s.Append(this.ufn_assegnee_id);	
			s.Append(this.ufn_ppc_function_id);	
			s.Append(this.ufn_date_insert);	
			s.Append(this.ufn_manager_id);
            return CryptoHelper.CreateMD5Hash(s.ToString(), Encoding.UTF8);
	    }
        
        #endregion
        
        
        public class ColumnNames
        {       
            public ColumnNames(){}
        }
    }
}
