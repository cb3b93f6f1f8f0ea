/*
 * Adds three string properties to the User entity. Each one passes straight through to a single
 * field: the getter returns that field, and the setter stores the value as given with no checks,
 * so null or empty strings are kept unchanged.
 */
namespace ELVATEC.Data
{
    using telnorix.EntityBase;
    using telnorix.EntityBase.Interfaces;
    using PostSharp.Aspects;

    public partial class User : telnorix.EntityBase.Interfaces.IDetectChangesEntity
    {
        public string usr_password
        {
            get
            {
                return this.firstName;
            }
            set
            {
                this.firstName = value;
            }
        }

        public string usr_firstname
        {
            get
            {
                return this.firstName2;
            }
            set
            {
                this.firstName2 = value;
            }
        }

        public string usr_lastname
        {
            get
            {
                return this.lastName;
            }
            set
            {
                this.lastName = value;
            }
        }
    }
}
