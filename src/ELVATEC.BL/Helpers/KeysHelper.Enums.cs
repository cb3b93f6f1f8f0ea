/*
 * Declares the enumerations used inside the partial key-validation class to report error codes,
 * license status, type, size and product, and activation state. It also declares delegate types
 * matching cdecl native functions built around an IntPtr value: an init signature turns a key, an
 * owner and a product number into that pointer, the verify and getter signatures take it, and the
 * finalize signature receives it by reference.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ELVATEC.BL.Helpers
{
    /// <summary>
    /// Class that implements the key validation 
    /// </summary>
    public partial class KeysHelper:IDisposable
    {
        /// <summary>
        /// Only one application is defined, as value 7; any other application maps to -1.
        /// </summary>
        public enum APPLICATION
        {
             [Description("ELVATEC")]
             ELVATEC = 7,

             UNSUPPORTED = -1

        };
        public enum ERRORCODES
		{
			/// <summary>
			/// OK and NO_ERROR share the value 0, so they compare equal, and ToString on 0 may give
			/// either name. Negative codes cover loading and initialization, 1 to 12 key checks,
			/// and 100 to 108 activation and deactivation.
			/// </summary>
			OK = 0,
			NO_ERROR = 0,
			UNKNOWN = -99,
			CANNOT_LOAD_DLL = -1,
			CANNOT_LOAD_FUNCTION = -2,
			NOT_INITIALIZED =  -3,
			CANNOT_LOAD_CHILKAT = -4,

			INVALID_KEY = 1,
			INVALID_OWNER = 2,
			INVALID_APPLICATION = 3,
			INVALID_CREATION_TIME = 4,
			LICENSE_EXPIRED = 5,
			INVALID_USERS_NUM = 6,
			INVALID_RECS_NUM = 7,
			INVALID_PROD_CODE = 8,
			INVALID_LICENSE_PROD = 9,
            [Description("Expired Upgrade Protection")]
            EXPIRED_UPGRADE_PROTECTION = 10,
			EVNEVEL_KEY_ERR_INVALID_REMOTE_USERS_NUM = 11,
			EVNEVEL_KEY_ERR_INVALID_CRC = 12, 
			WRONG_VERSION = 99,
            [Description("Activation timeframe expired")]
			NO_ACTIVATION = 50,
            [Description("License size is too small")]
			WRONG_LICENSE_SIZE = 100,
			INVALID_ACTIVATION_URL = 101,
			INVALID_ACTIVATION_SCHEME = 102,
			CANNOT_LOAD_ACTIVATION_PAGE = 103,
			WRONG_ACTIVATION_RESPONSE = 104,

			INVALID_DEACTIVATION_URL = 105,
			INVALID_DEACTIVATION_SCHEME = 106,
			CANNOT_LOAD_DEACTIVATION_PAGE = 107,
			WRONG_DEACTIVATION_RESPONSE = 108
		}

		public enum LICENSESTATUS
		{
            [Description("Key is valid")]
			VALID = 1,
            [Description("Key is invalid")]
			INVALID = 0,
            [Description("Unknown")]
			UNKNOWN = -1
  		}

		/// <summary>
		/// Unlike the other enums, these descriptions hold identifiers with an ID_ prefix rather
		/// than readable text.
		/// </summary>
		public enum LICENSETYPE 
		{
            [Description("ID_LICENSETYPE_Evaluation")]
			EVALUATION = 0,
            [Description("ID_LICENSETYPE_Registered")]
			REGISTERED = 1,
            [Description("ID_LICENSETYPE_Invalid")]
			INVALID = -2,
            [Description("ID_LICENSETYPE_Unknown")]
            UNKNOWN = -1
		}

        public enum PRODUCTCODE
        {
            [Description("ID_PRODUCTCODE_Standard")]
            STANDARD = 1,
            [Description("ID_PRODUCTCODE_Subscription")]
            SUBSCRIPTION = 2,
            [Description("ID_PRODUCTCODE_Unknown")]
            UNKNOWN = -1
        }

		public enum LICENSESIZE
		{
			/// <summary>
			/// NO_USERS and NOT_INSTALLED are both -1, so once a size is converted to this enum
			/// they cannot be told apart.
			/// </summary>
			UNLIMITED = 0,
			NO_USERS = -1,
			NOT_INSTALLED = -1

        }

		public enum ACTIVATIONSTATUS
		{
			NOT_REQUIRED = 0,
			REQUIRED = 1,
			ALREADY_ACTIVATED = 2
		}

        /// <summary>
        /// The explicit LPStr attributes take precedence over CharSet.Unicode for the two string
        /// parameters, so key and owner are passed as narrow strings.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
		private delegate IntPtr INIT_FUNC([MarshalAs(UnmanagedType.LPStr)] String key,	[MarshalAs(UnmanagedType.LPStr)] String owner, int product);
        /// <summary>
        /// Passing the pointer by ref lets the native side change the caller's variable.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int FINALIZE_FUNC(ref IntPtr k);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int VERIFY_FUNC(IntPtr k);
        /// <summary>
        /// The string getter returns a raw pointer, so the caller chooses how to read and convert
        /// the native text.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr GET_STRING_FUNC(IntPtr k);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate uint GET_UINT_FUNC(IntPtr k);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int GET_INT_FUNC(IntPtr k);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate long GET_LONG_FUNC(IntPtr k);
    }
}
