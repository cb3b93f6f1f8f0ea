/*
 * Exposes three role flags of a user under column-style names. Each property reads and writes a
 * short member of the same partial class with no checks, so both names reach one stored value.
 */
using PostSharp.Aspects;
using telnorix.EntityBase.Interfaces;

namespace ELVATEC.Data
{
    public partial class User : IDetectChangesEntity
    {
        /// <summary>
        /// Any short value is stored as given; no range is enforced.
        /// </summary>
        public short usr_is_sys_admin
        {
            get
            { 
                return this.isSysAdmin;
            }
            set
            { 
                this.isSysAdmin = value;
            }
        } 
        
        public short usr_is_user_manager
        {
            get
            { 
                return this.isUserManager;
            }
            set
            { 
                this.isUserManager = value;
            }
        } 
        
        public short usr_is_function_manager
        {
            get
            { 
                return this.isFunctionManager;
            }
            set
            { 
                this.isFunctionManager = value;
            }
        } 
    }
}
