/*
 * Checks a license key and its machine activation, and lazily binds exported functions of a native
 * key library to managed delegates. CheckLicenseWithActivation runs CheckLicense first, which runs
 * _CheckLicense and then checks the upgrade protection date; each stage returns at once on any
 * error code other than OK. Activation is confirmed by hashing each local MAC address found
 * through WMI and comparing the result with the supplied control code. Each Load*Func method
 * resolves one export from the handle in _hKeysLibrary and caches the delegate in a field, so a
 * successful lookup is not repeated.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Management;
using Chilkat;
using System.Net;
using System.Runtime.InteropServices;
using telnorix.Application;
using telnorix.Base;


namespace ELVATEC.BL.Helpers
{
    public partial class KeysHelper : IDisposable
    {
        /// <summary>
        /// Returns the first failing code from _CheckLicense; otherwise, for a REGISTERED license
        /// only, fails with EXPIRED_UPGRADE_PROTECTION when expiryDate falls at least one whole day
        /// before upgradeExpiry. Other license types skip the upgrade check and return OK.
        /// </summary>
        public ERRORCODES CheckLicense(APPLICATION app, string key, string owner, DateTime upgradeExpiry)
        {
            ERRORCODES lErrorCode = ERRORCODES.OK;

            lErrorCode = _CheckLicense(app, key, owner);
            // An error from the base check is returned as is, so the upgrade check below only runs
            // on a license that already passed.
            if (lErrorCode != ERRORCODES.OK) return lErrorCode;

            //Verifica il periodo di upgrade protetto
            if (licenseType == LICENSETYPE.REGISTERED)
            {
                // TimeSpan.Days truncates toward zero: an expiryDate five days before
                // upgradeExpiry gives -5 and fails, while one twelve hours before gives 0 and
                // passes.
                int left = expiryDate.Subtract(upgradeExpiry).Days;
                if (left < 0)
                {
                    lErrorCode = ERRORCODES.EXPIRED_UPGRADE_PROTECTION;
                    // errorString gets the description of the code, so callers can show the text
                    // together with the returned value.
                    errorString = lErrorCode.GetDescription();
                }
            }

            return lErrorCode;
        }
        /// <summary>
        /// Adds the activation check on top of CheckLicense and sets activationStatus and
        /// daysToActivate as side results. A missing activation only fails once activationExpiry
        /// has passed; before then the method returns OK with activationStatus REQUIRED and the
        /// days left.
        /// </summary>
        public ERRORCODES CheckLicenseWithActivation(APPLICATION app, string key, string owner, DateTime upgradeExpiry, string controlCode, DateTime? activationExpiry)
        {
            ERRORCODES lErrorCode = ERRORCODES.OK;

            // Any license or upgrade error is returned before activation is looked at, so
            // activationStatus and daysToActivate are not updated in that case.
            lErrorCode = CheckLicense(app, key, owner, upgradeExpiry);
            if (lErrorCode != ERRORCODES.OK) return lErrorCode;

            if (needActivation == true)
            {
                Crypt2 lCrypt = new Crypt2();
                // The Chilkat component must be unlocked before hashing; if this fails the method
                // returns CANNOT_LOAD_CHILKAT without setting errorString.
                bool success = lCrypt.UnlockComponent("CHILKAT_UNLOCK_CODE");
                if (success != true)
                {
                    return ERRORCODES.CANNOT_LOAD_CHILKAT;
                }

                bool isActivate = false;

                // With no qualifying adapter the list is empty, the loop does nothing and the
                // machine counts as not activated.
                foreach (string macAddress in LoadMacAddresses())
                {
                    // MD5 with hex output over ASCII input, so the hash is a 32-character hex
                    // string.
                    lCrypt.HashAlgorithm = "md5";
                    lCrypt.EncodingMode = "hex";
                    lCrypt.Charset = "ascii";
                    // The hashed text is the MAC in upper case with dashes, as built by
                    // LoadMacAddresses, followed by the fixed suffix; a MAC written with colons or
                    // in lower case would hash differently.
                    string computedHash = lCrypt.HashStringENC(macAddress + "_85");

                    // Case is ignored, so a control code given in upper- or lower-case hex matches
                    // the same hash.
                    if (computedHash.Equals(controlCode, StringComparison.OrdinalIgnoreCase))
                    {
                        // Già sbloccato.
                        activationStatus = ACTIVATIONSTATUS.ALREADY_ACTIVATED;
                        daysToActivate = 0;
                        isActivate = true;
                        break;
                    }
                }

                // No MAC on this machine matched the control code.
                if (isActivate == false)
                {
                    activationStatus = ACTIVATIONSTATUS.REQUIRED;
                    // When activationExpiry is null, daysToActivate is left unchanged and the
                    // result stays OK, so there is no deadline.
                    if (activationExpiry.HasValue == true)
                    {
                        // Truncation toward zero again: a deadline 36 hours ahead gives 1, and one
                        // that passed 10 hours ago still gives 0 and is not yet an error.
                        int left = activationExpiry.Value.Subtract(DateTime.Now).Days;
                        if (left < 0)
                        {
                            // -1 marks the passed deadline, since a valid count is never below
                            // zero.
                            daysToActivate = -1;
                            lErrorCode = ERRORCODES.NO_ACTIVATION;
                            errorString = lErrorCode.GetDescription();
                        }
                        else
                        {
                            // A deadline later today gives 0 here, the same value used for an
                            // activated or unneeded license, so activationStatus tells the cases
                            // apart.
                            daysToActivate = left;
                        }
                    }
                }
            }
            else
            {
                // The license does not ask for activation, so the control code is ignored.
                activationStatus = ACTIVATIONSTATUS.NOT_REQUIRED;
                daysToActivate = 0;
            }

            return lErrorCode;
        }

        /// <summary>
        /// Binds the "init" export on first use and returns the cached delegate afterwards. It
        /// returns null if no library handle is set or the export is missing; null is not cached,
        /// so a later call tries again.
        /// </summary>
        private INIT_FUNC LoadInitFunc()
        {
            if (_KeyInit == null)
            {
                // A zero handle means the key library is not loaded.
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "init");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                // The delegate type must match the native signature of the export, or calling it
                // through this delegate gives undefined results.
                _KeyInit = (INIT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(INIT_FUNC));
            }
            return _KeyInit;
        }
        /// <summary>
        /// Same lazy binding as LoadInitFunc, for the "verify" export.
        /// </summary>
        private VERIFY_FUNC LoadVerifyFunc()
        {
            if (_KeyVerify == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "verify");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _KeyVerify = (VERIFY_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(VERIFY_FUNC));
            }
            return _KeyVerify;
        }
        /// <summary>
        /// Same lazy binding, for the "finalize" export.
        /// </summary>
        private FINALIZE_FUNC LoadFinalizeFunc()
        {
            if (_KeyFinalize == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "finalize");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _KeyFinalize = (FINALIZE_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(FINALIZE_FUNC));
            }
            return _KeyFinalize;
        }
        /// <summary>
        /// Same lazy binding, for "getVersion" as a function returning an int.
        /// </summary>
        private GET_INT_FUNC LoadVersionFunc()
        {
            if (_getVersion == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getVersion");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getVersion = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getVersion;
        }
        /// <summary>
        /// Same lazy binding, for "getLicenseKey" as a function returning a string.
        /// </summary>
        private GET_STRING_FUNC LoadLicenseKeyFunc()
        {
            if (_getLicenseKey == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getLicenseKey");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getLicenseKey = (GET_STRING_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_STRING_FUNC));
            }
            return _getLicenseKey;
        }
        private GET_STRING_FUNC LoadLicenseOwnerFunc()
        {
            if (_getLicenseOwner == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getLicenseOwner");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getLicenseOwner = (GET_STRING_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_STRING_FUNC));
            }
            return _getLicenseOwner;
        }
        private GET_INT_FUNC LoadLicenseProdFunc()
        {
            if (_getLicenseProd == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getLicenseProd");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getLicenseProd = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getLicenseProd;
        }
        private GET_INT_FUNC LoadLicenseTypeFunc()
        {
            if (_getLicenseType == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getLicenseType");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getLicenseType = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getLicenseType;
        }
        private GET_INT_FUNC LoadProductCodeFunc()
        {
            if (_getProductCode == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getProductCode");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getProductCode = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getProductCode;
        }
        /// <summary>
        /// Binds "getExpiryDate" through GET_LONG_FUNC, the only export here bound with a long
        /// return type.
        /// </summary>
        private GET_LONG_FUNC LoadExpiryDateFunc()
        {
            if (_getExpiryDate == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getExpiryDate");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getExpiryDate = (GET_LONG_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_LONG_FUNC));
            }
            return _getExpiryDate;
        }
        private GET_STRING_FUNC LoadErrorStringFunc()
        {
            if (_getErrorString == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getErrorString");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getErrorString = (GET_STRING_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_STRING_FUNC));
            }
            return _getErrorString;
        }
        private GET_INT_FUNC LoadLicenseNumberFunc()
        {
            if (_getLicenseNumber == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getLicenseNumber");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getLicenseNumber = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getLicenseNumber;
        }
        private GET_INT_FUNC LoadUsersNumberFunc()
        {
            if (_getUsersNumber == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getUsersNumber");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getUsersNumber = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getUsersNumber;
        }
        private GET_INT_FUNC LoadRemoteUsersNumberFunc()
        {
            if (_getRemoteUsersNumber == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getRemoteUsersNumber");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getRemoteUsersNumber = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getRemoteUsersNumber;
        }
        private GET_INT_FUNC LoadRecipientsNumberFunc()
        {
            if (_getRecipientsNumber == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getRecipientsNumber");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getRecipientsNumber = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getRecipientsNumber;
        }
        private GET_INT_FUNC LoadUnlimitedFunc()
        {
            if (_getUnlimited == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getUnlimited");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getUnlimited = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getUnlimited;
        }
        private GET_INT_FUNC LoadNeedActivationFunc()
        {
            if (_getNeedActivation == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getNeedActivation");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getNeedActivation = (GET_INT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_INT_FUNC));
            }
            return _getNeedActivation;
        }
        /// <summary>
        /// Binds "getFlags" through GET_UINT_FUNC, the only export here bound with an unsigned
        /// return type.
        /// </summary>
        private GET_UINT_FUNC LoadFlagsFunc()
        {
            if (_getFlags == null)
            {
                if (_hKeysLibrary == 0) return null;
                IntPtr lpProcAddress = ResolveProcAddress(_hKeysLibrary, "getFlags");
                if (lpProcAddress == System.IntPtr.Zero) return null;
                _getFlags = (GET_UINT_FUNC)Marshal.GetDelegateForFunctionPointer(lpProcAddress, typeof(GET_UINT_FUNC));
            }
            return _getFlags;
        }

        /// <summary>
        /// Returns the MAC addresses of network adapters that have both a MAC and an IP address,
        /// queried once through WMI and kept in _macAddresses for later calls.
        /// </summary>
        private List<string> LoadMacAddresses()
        {
            // The cache counts as filled only when non-empty, so a machine with no qualifying
            // adapter runs the WMI query again on every call.
            if (_macAddresses.Count == 0)
            {
                ManagementObjectSearcher mgmtObj1;
                ManagementObjectCollection macCollection;
                // Win32_NetworkAdapterConfiguration lists one entry per adapter configuration,
                // including virtual adapters, and each one that passes the filter below is added.
                mgmtObj1 = new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
                macCollection = mgmtObj1.Get();

                string macAddress;
                foreach (ManagementObject objMan in macCollection)
                {
                    // Adapters with no MAC or no IP address, such as disconnected ones, are
                    // skipped so that only active adapters can match a control code.
                    if (!string.IsNullOrEmpty(((object)objMan["MacAddress"]).ToStringNullable())
                        && !string.IsNullOrEmpty(((object)objMan["IPAddress"]).ToStringNullable()))
                    {
                        // Normalises to the form hashed during activation: "00:1a:2b:3c:4d:5e"
                        // becomes "00-1A-2B-3C-4D-5E".
                        macAddress = objMan["MacAddress"].ToString().ToUpper().Replace(':', '-');
                        _macAddresses.Add(macAddress);
                    }
                }
            }

            return _macAddresses;
        }

        /// <summary>
        /// The private Read and Write methods below each get or set a single private field and do
        /// no checks or conversion.
        /// </summary>
        private string ReadErrorString()
        {
            return errorMessage;
        }
        private void WriteErrorString(string value)
        {
            errorMessage = value;
        }
        private void WriteLicenseStatus(LICENSESTATUS value)
        {
            currentLicenseStatus = value;
        }
        private LICENSESTATUS ReadLicenseStatus()
        {
            return currentLicenseStatus;
        }
        private LICENSETYPE ReadLicenseType()
        {
            return currentLicenseType;
        }
        private void WriteLicenseType(LICENSETYPE value)
        {
            currentLicenseType = value;
        }
        private bool ReadNeedActivation()
        {
            return isActivated;
        }
        private void WriteNeedActivation(bool value)
        {
            isActivated = value;
        }
        private DateTime ReadExpiryDate()
        {
            return cachedExpiry;
        }
        private void WriteExpiryDate(DateTime value)
        {
            cachedExpiry = value;
        }
        private int ReadVersion()
        {
            return cachedLicenseNumber;
        }
        private void WriteVersion(int value)
        {
            cachedLicenseNumber = value;
        }
        private void WriteUsersNumber(int value)
        {
            cachedUsersNumber = value;
        }
        private int ReadUsersNumber()
        {
            return cachedUsersNumber;
        }
        private int ReadRecipientsNumber()
        {
            return cachedRemoteUsers;
        }
        private void WriteRecipientsNumber(int value)
        {
            cachedRemoteUsers = value;
        }
        private void WriteUnlimited(bool value)
        {
            cachedUnlimited = value;
        }
        private bool ReadUnlimited()
        {
            return cachedUnlimited;
        }
        private bool ReadIsActivated()
        {
            return cachedNeedActivation;
        }
        private void WriteIsActivated(bool value)
        {
            cachedNeedActivation = value;
        }
        private ACTIVATIONSTATUS ReadActivationStatus()
        {
            return activationStatus2;
        }
        private void WriteActivationStatus(ACTIVATIONSTATUS value)
        {
            activationStatus2 = value;
        }
        private int ReadDaysToActivate()
        {
            return cachedRecipients;
        }
        private void WriteDaysToActivate(int value)
        {
            cachedRecipients = value;
        }
        private PRODUCTCODE ReadProductCode()
        {
            return cachedProductCode;
        }
        private void WriteProductCode(PRODUCTCODE value)
        {
            cachedProductCode = value;
        }

        /// <summary>
        /// DebuggerNonUserCode makes the debugger treat this method as non-user code, so with Just
        /// My Code it is stepped over.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private static int TryLoadLibrary(string lpLibFileName)
        {
            // The handle comes back as an int; the Load*Func methods treat a zero handle as a
            // library that is not loaded.
            return LoadLibrary(lpLibFileName);
        }
    }
}
