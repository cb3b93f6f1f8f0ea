/*
 * Supports loading a native library at run time and reading license values through it. The
 * kernel32 imports load a library by path, look up exported procedures by name and release the
 * library, and the private fields hold the library handle, one field per exported getter and the
 * cached license values. Only this class can set the error text and status exposed publicly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Management;

namespace ELVATEC.BL.Helpers
{
    public partial class KeysHelper : IDisposable
    {
        /// <summary>
        /// VersionCode is fixed at 0, so each later member takes the next integer: LicenseKey is 1
        /// and Flags is 14; inserting or reordering members shifts these values.
        /// </summary>
        public enum LICENSETOKEN
        {
            VersionCode=0,
            LicenseKey,
            LicenseOwner,
            LicenseProd,
            LicenseType,
            ProductCode,
            ExpiryDate,
            ErrorString,

            LicenseNumber,
            UsersNumber,
            RemoteUsersNumber,
            RecipientsNumber,
            Unlimited,
            NeedActivation,
            Flags
        }

        private INIT_FUNC _KeyInit;
        private VERIFY_FUNC _KeyVerify;
        private FINALIZE_FUNC _KeyFinalize;
        private GET_INT_FUNC _getVersion;

        private GET_STRING_FUNC _getLicenseKey;
        private GET_STRING_FUNC _getLicenseOwner;
        private GET_INT_FUNC _getLicenseProd;

        private GET_INT_FUNC _getLicenseType;
        private GET_INT_FUNC _getProductCode;

        private GET_LONG_FUNC _getExpiryDate;
        private GET_STRING_FUNC _getErrorString;

        private GET_INT_FUNC _getLicenseNumber;
        private GET_INT_FUNC _getUsersNumber;
        private GET_INT_FUNC _getRemoteUsersNumber;
        private GET_INT_FUNC _getRecipientsNumber;
        private GET_INT_FUNC _getUnlimited;
        private GET_INT_FUNC _getNeedActivation;
        private GET_UINT_FUNC _getFlags;

        private bool _initialized;
        private bool _disposed;
        /// <summary>
        /// Kept as an int because LoadLibrary returns an int and GetProcAddress and FreeLibrary
        /// take one, so the handle passes between them unchanged.
        /// </summary>
        private int _hKeysLibrary;
        private string _keysDllPath;
        /// <summary>
        /// Created at construction, so the list is never null even before anything is added.
        /// </summary>
        private List<string> _macAddresses = new List<string>();

        // Import the function in the DLL
        [DllImport("kernel32.dll")]
        private static extern int LoadLibrary(
          [MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        /// <summary>
        /// The procedure name is marshalled as an ANSI string (LPStr) and looked up in the module
        /// behind the handle that LoadLibrary returned.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(int hModule,
          [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(int hModule);

        private string errorMessage;
        /// <summary>
        /// Read-only from outside the class because the setter is private; the value is stored in
        /// errorMessage.
        /// </summary>
        public string errorString
        {
            get { return errorMessage; }
            private set { errorMessage = value; }
        }
        private LICENSESTATUS currentLicenseStatus;
        public LICENSESTATUS licenseStatus 
        {
            get { return currentLicenseStatus; }
            private set { currentLicenseStatus = value; }
        }
        private LICENSETYPE currentLicenseType;
        private bool isActivated;
        private DateTime cachedExpiry;
        private int cachedLicenseNumber;
        private int cachedUsersNumber;
        private int cachedRemoteUsers;
        private bool cachedUnlimited;
        private bool cachedNeedActivation;

        private ACTIVATIONSTATUS activationStatus2;
        private int cachedRecipients;
        private PRODUCTCODE cachedProductCode;
    }

}
