using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Management;

namespace ELVATEC.BL.Helpers
{
    public partial class KeysHelper : IDisposable
    {
        public enum LICENSESTATUS
        {
            Initializing=0,
            NoLicense,
            BadLicense,
            LicenseOK,
            Error,
            NeedActivationKey
        }

        public enum LICENSETYPE
        {
            Expirable=0,
            Original,
            Mixed,
            Before,
            Demo,
            Null
        }

        public enum PRODUCTCODE
        {
            BookChaserModella=0,
            BookChaserKube,
            BookChaserYummy,
            BookChaserYummyMob,
            KalendarPlusPro,
            Null
        }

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

        public enum ACTIVATIONSTATUS
        {
            NeedActivation = 0,
            NoActivation,
            Activated,
            NoActivationWillNotBeNeedAnyMore
        }

        private INIT_FUNC KeyInit;
        private VERIFY_FUNC KeyVerify;
        private FINALIZE_FUNC KeyFinalize;
        private GET_INT_FUNC getVersion;

        private GET_STRING_FUNC getLicenseKey;
        private GET_STRING_FUNC getLicenseOwner;
        private GET_INT_FUNC getLicenseProd;

        private GET_INT_FUNC getLicenseType;
        private GET_INT_FUNC getProductCode;

        private GET_LONG_FUNC getExpiryDate;
        private GET_STRING_FUNC getErrorString;

        private GET_INT_FUNC getLicenseNumber;
        private GET_INT_FUNC getUsersNumber;
        private GET_INT_FUNC getRemoteUsersNumber;
        private GET_INT_FUNC getRecipientsNumber;
        private GET_INT_FUNC getUnlimited;
        private GET_INT_FUNC getNeedActivation;
        private GET_UINT_FUNC getFlags;

        private bool _initialized;
        private bool _disposed;
        private int _hKeysLibrary;
        private string _keysDllPath;
        private List<string> _MACAddresses;

        // Import the function in the DLL
        [DllImport("kernel32.dll")]
        private static extern int LoadLibrary(
          [MarshalAs(UnmanagedType.LPStr)] string lpLibFileName);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(int hModule,
          [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(int hModule);

        private string errorMessage;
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
