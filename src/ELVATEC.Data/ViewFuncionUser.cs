/*
 * Holds one row of user and function data, with a cheap way to tell whether any of its values
 * changed after loading. The constructor and SetInitialObjectState store a hash of all eleven
 * property values in _checkSum. IsDirty hashes the current values again and compares the two.
 * IsPresent and Status turn usr_is_present into display text.
 */
namespace ELVATEC.Data
{
    using System.Text;
    using telnorix.Base;
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Diagnostics.CodeAnalysis;

    [Serializable]
    public class ViewFuncionUser : telnorix.EntityBase.Interfaces.IDetectChangesEntity
    {
        /// <summary>
        /// Hash of the property values as they stood at the last SetInitialObjectState call; the
        /// setters never update it.
        /// </summary>
        private string _checkSum;

        /// <summary>
        ///     The table columns
        /// </summary>
        private string _spfShortName;
        private string _spfName;
        private string _usrFirstname;
        private string _usrLastname;
        private string _usrMobileNumber;
        private string _usrEmail;

        private int _spfKey;

        private int _usrKey;
        private int _ufnKey;

        private Nullable<short> _usrIsPresent;
        private Nullable<short> _usrIsDeleted;

        public ViewFuncionUser()
        {
            _checkSum = string.Empty;

            // The baseline taken here is of the unset values, so call SetInitialObjectState again
            // after filling the properties, or IsDirty will report any assigned value as a change.
            SetInitialObjectState();
        }

        public string spf_short_name { get => _spfShortName;
            set => _spfShortName = value;
        }

        public string spf_name { get => _spfName;
            set => _spfName = value;
        }

        public string usr_firstname { get => _usrFirstname;
            set => _usrFirstname = value;
        }

        public string usr_lastname { get => _usrLastname;
            set => _usrLastname = value;
        }

        public string usr_mobile_number { get => _usrMobileNumber;
            set => _usrMobileNumber = value;
        }

        public string usr_email { get => _usrEmail;
            set => _usrEmail = value;
        }

        public int spf_key { get => _spfKey;
            set => _spfKey = value;
        }

        public int usr_key { get => _usrKey;
            set => _usrKey = value;
        }

        public int ufn_key { get => _ufnKey;
            set => _ufnKey = value;
        }

        public short? usr_is_present { get => _usrIsPresent;
            set => _usrIsPresent = value;
        }

        public short? usr_is_deleted { get => _usrIsDeleted;
            set => _usrIsDeleted = value;
        }

        /// <summary>
        /// Set the initial state of the object
        /// </summary>
        [Log(AttributeExclude = true)]
        public void SetInitialObjectState()
        {
            // generate checksum of properties to track when entity changes
            _checkSum = GetObjectState();
        }

        /// <summary>
        /// Returnes the state of the object
        /// </summary>
        [Log(AttributeExclude = true)]
        public bool IsDirty => _checkSum != GetObjectState();

        /// <summary>
        /// Appends the values in a fixed order with no separators and hashes the result; a new
        /// property must be appended here too, or changes to it will not make IsDirty true.
        /// </summary>
        [Log(AttributeExclude = true)]
        private string GetObjectState()
        {
            var builder = new StringBuilder();
            builder.Append(spf_short_name);
            builder.Append(spf_name);
            builder.Append(usr_firstname);
            builder.Append(usr_lastname);
            builder.Append(usr_mobile_number);
            builder.Append(usr_email);
            builder.Append(spf_key);
            builder.Append(usr_key);
            builder.Append(ufn_key);
            // A null nullable short appends nothing, just as a null string does.
            builder.Append(usr_is_present);
            builder.Append(usr_is_deleted);

            return CryptoHelper.CreateMD5Hash(builder.ToString(), Encoding.UTF8);
        }

        public string IsPresent
        {
            get
            {
                Nullable<short> retvalue;

                // Only the value 1 gives "Si"; for example 0, 2 or null all fall through to "No".
                if ((retvalue = this.usr_is_present) == 1 && retvalue != null)
                {
                    return "Si";
                }
                else
                {
                    return "No";
                }
            }
        }

        public string Status
        {
            get
            {
                Nullable<short> retvalue;

                // Uses the same test as IsPresent, so an entity with IsPresent "Si" always has
                // Status "Presente".
                if ((retvalue = this.usr_is_present) == 1 && retvalue != null)
                {
                    return "Presente";
                }
                else
                {
                    return "Assente";
                }
            }
        }

        /// <summary>
        /// Has no members yet; it only offers a place to keep column names for queries.
        /// </summary>
        public class ColumnNames
        {
            public ColumnNames()
            {
                // nothing for now, you can add all property names if want some intellij for queries
            }
        }
    }
}
