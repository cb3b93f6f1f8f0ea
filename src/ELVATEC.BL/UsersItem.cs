/*
 * Holds one user's record as a plain mutable data object. Each property reads and writes its own
 * backing field directly, with no validation and no links between properties, so callers can fill
 * and read it in any order.
 */
using System;

using ELVATEC.Data;
using PostSharp.Aspects;
using PostSharp.Extensibility;

namespace ELVATEC.BL
{
    /// <summary>
    /// With MulticastInheritance.Multicast, PostSharp also applies TraceAspect to the members of
    /// any class that derives from this one.
    /// </summary>
    [TraceAspect(AttributeInheritance=MulticastInheritance.Multicast)]
    public class UsersItem
    {
        private int _id;
        private string _username;
        private string _name;
        private string _lastname;
        private string _status;
        private string _isLoggedIn;
        private string _email;
        private string _mobile;
        /// <summary>
        /// The three role flags are stored twice, as ints here and as strings below. Nothing in
        /// this class keeps the two forms in step, so code that changes one must also set the other
        /// itself.
        /// </summary>
        private int _isSysAdmin;
        private int _isUserManager;
        private int _isFunctionManager;
        private string _isSysAdminStr;
        private string _isUserManagerStr;
        private string _isFunctionManagerStr;
        /// <summary>
        /// Untyped slot for an associated object, so callers must cast it back to its real type
        /// when reading.
        /// </summary>
        private Object _refObject;

        /// <summary>
        /// Leaves every field at its default: zero for the ints, and null for the strings and the
        /// reference object.
        /// </summary>
        public UsersItem()
        {
        }
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Username
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string Lastname
        {
            get { return _lastname; }
            set { _lastname = value; }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }

        public string IsLoggedIn
        {
            get { return _isLoggedIn; }
            set { _isLoggedIn = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string MobileNumber
        {
            get { return _mobile; }
            set { _mobile = value; }
        }

        public int isSysAdmin
        {
            get { return _isSysAdmin; }
            set { _isSysAdmin = value; }
        }

        public int isUserManager
        {
            get { return _isUserManager; }
            set { _isUserManager = value; }
        }

        public int isFunctionManager
        {
            get { return _isFunctionManager; }
            set { _isFunctionManager = value; }
        }

        public string isSysAdminStr
        {
            get { return _isSysAdminStr; }
            set { _isSysAdminStr = value; }
        }

        public string isUserManagerStr
        {
            get { return _isUserManagerStr; }
            set { _isUserManagerStr = value; }
        }

        public string isFunctionManagerStr
        {
            get { return _isFunctionManagerStr; }
            set { _isFunctionManagerStr = value; }
        }

        public Object RefObject
        {
            get { return _refObject; }
            set { _refObject = value; }
        }

    }   

}
