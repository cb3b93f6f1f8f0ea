/*
 * Exposes the absence reason and two UserFunction collections on the partial User class through
 * properties that read and write the class's own fields directly.
 */
using System.Collections.Generic;
using telnorix.EntityBase.Interfaces;
namespace ELVATEC.Data
{
    public partial class User:IDetectChangesEntity
    {
        public string usr_absence_reason
        {
            get { return absenceReason; }
            set { this.absenceReason = value; }
        }
        public virtual ICollection<UserFunction> t_user_functions
        {
            get { return tUserFunctions; }
            set { tUserFunctions = value; }
        }
        /// <summary>
        /// A separate collection from t_user_functions, with its own field, so assigning one leaves
        /// the other unchanged.
        /// </summary>
        public virtual ICollection<UserFunction> t_user_functions1
        {
            get { return tUserFunctions1; }
            set { tUserFunctions1 = value; }
        }
    }
}
