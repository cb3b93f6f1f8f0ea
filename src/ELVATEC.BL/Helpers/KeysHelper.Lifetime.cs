/*
 * Loads a native license-key library, checks that the function members it needs are present, and
 * then uses them to read and store license details. The constructor only records the path and
 * resets state; Initialize loads the library, checks each function member it lists for null, and
 * sets _initialized only when all of them pass. _CheckLicense refuses to run until that flag is
 * set. It opens a native handle with KeyInit, verifies it with KeyVerify, and copies either the
 * error text or the license fields into this object before closing the handle with KeyFinalize.
 * Dispose unloads the library, and does so only once.
 */
using PostSharp.Aspects;
using ELVATEC.Base.Common;
using ELVATEC.Data;
using System;  
using System.Runtime.InteropServices;

namespace ELVATEC.BL.Helpers
{
    public partial class KeysHelper : IDisposable
    {
        // ------------------------------------------------------------------------
        #region public functions

        public KeysHelper(string keysDllPath)
        {
            this._initialized = false;
            this._disposed = false;
            // A handle of 0 means no library is loaded, and Dispose relies on this to skip
            // unloading.
            this._hKeysLibrary = 0;
            this._KeyInit = null;
            this._KeyVerify = null;
            this._KeyFinalize = null;
            this._keysDllPath = keysDllPath;

            // These fields stay UNKNOWN or empty until _CheckLicense writes them.
            this.errorString = string.Empty;
            this.licenseType = LICENSETYPE.UNKNOWN;
            this.licenseStatus = LICENSESTATUS.UNKNOWN;
        }

        public ERRORCODES Initialize()
        {
            ERRORCODES result = ERRORCODES.UNKNOWN;

            try
            {
                // A null path is reported as a return code, whereas a failed load below throws
                // instead.
                if (this._keysDllPath == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_DLL;
                    goto Cleanup;
                }

                // Load the DLL
                this._hKeysLibrary = TryLoadLibrary(this._keysDllPath);
                // TryLoadLibrary returns 0 on failure, and that ends Initialize with an exception
                // rather than an error code.
                if (this._hKeysLibrary == 0)
                {
                    throw new ELVATEC.Base.Common.Exception(string.Format("Cannot load {0}",
                        this._keysDllPath));
                }

                // get the functions

                if (this.KeyInit == null)
                {
                    // Each missing function returns CANNOT_LOAD_FUNCTION and jumps past the flag.
                    // The library stays loaded but unusable, and Dispose still unloads it.
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.KeyVerify == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.KeyFinalize == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getVersion == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getLicenseKey == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getLicenseOwner == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getLicenseProd == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getLicenseType == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getProductCode == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getExpiryDate == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getErrorString == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getLicenseNumber == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getUsersNumber == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getRecipientsNumber == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getUnlimited == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getNeedActivation == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }
                if (this.getFlags == null)
                {
                    result = ERRORCODES.CANNOT_LOAD_FUNCTION;
                    goto Cleanup;
                }

                // This is the only place the flag is set, so _CheckLicense returns NOT_INITIALIZED
                // unless every check above passed.
                this._initialized = true; // this is very important
                result = ERRORCODES.OK;

                // Early exits arrive here with result already set; the lone semicolon is needed
                // because a label must precede a statement.
                Cleanup:

                ;
            }
            catch
            {
                // The exception is rethrown unchanged, so load failures reach the caller with
                // their original stack.
                throw;
            }

            return result;
        }

        public void Dispose()
        {
            try
            {
                this.Dispose(true);
                // Tells the runtime it need not finalize this object, since the library has
                // already been released.
                GC.SuppressFinalize(this); // required for good implementation
            }
            catch
            {
                throw;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                // The _disposed guard makes a second Dispose call do nothing. The disposing
                // argument is not read, so the library is unloaded on either path.
                if (!this._disposed)
                {
                    if (this._hKeysLibrary != 0)
                    {
                        UnloadLibrary(this._hKeysLibrary);
                        // Zeroing the handle keeps it from being passed to UnloadLibrary again.
                        this._hKeysLibrary = 0;
                    }

                    this._disposed = true;
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion // -----------------------------------------------------------
        #region private methods

        private ERRORCODES _CheckLicense(APPLICATION app, string key, string owner)
        {
            ERRORCODES result = ERRORCODES.UNKNOWN;

            try
            {
                ERRORCODES finalResult = ERRORCODES.OK;

                // Initialize must have returned OK before any check can run.
                if (!this._initialized)
                {
                    result = ERRORCODES.NOT_INITIALIZED;
                    goto Cleanup;
                }

                // Only the ELVATEC application value is accepted; any other value returns without
                // touching the native library.
                if (app != APPLICATION.ELVATEC)
                {
                    result = ERRORCODES.INVALID_APPLICATION;
                    goto Cleanup;
                }

                // This is the actual license check

                // Initialize the control
                IntPtr Ptr = this.KeyInit(key, owner, (int)app);

                // Verify the key
                int ProdCode = this.KeyVerify(Ptr);

                // Error code?
                if (ProdCode != 0)
                {
                    // Retrieve the error string
                    IntPtr ErrPtr = this.getErrorString(Ptr);
                    // Reads a null-terminated ANSI string from native memory. A later successful
                    // check leaves this text in place.
                    this.errorString = Marshal.PtrToStringAnsi(ErrPtr);

                    this.licenseStatus = LICENSESTATUS.INVALID;
                    this.licenseType = LICENSETYPE.INVALID;

                    // KeyVerify returns 0 for a valid key, and any other value is cast directly
                    // into the returned error code.
                    finalResult = (ERRORCODES)ProdCode;
                }
                else
                {
                    this.licenseStatus = LICENSESTATUS.VALID;
                    this.licenseType = this.getLicenseType(Ptr).ParseToEnum<LICENSETYPE>(LICENSETYPE.UNKNOWN);
                    this.productCode = this.getProductCode(Ptr).ParseToEnum<PRODUCTCODE>(PRODUCTCODE.UNKNOWN);
                    // Only a native value of exactly 1 counts as true; 0 or any other value gives
                    // false.
                    this.timeUnlimited = this.getUnlimited(Ptr) == 1;
                    // long seconds since January 1, 1970 
                    long ExpirationDate = this.getExpiryDate(Ptr);
                    DateTime baseDate = new DateTime(1970, 1, 1);
                    // The native value counts seconds from the 1970 base date, so 86400 yields
                    // exactly one day after it. The result carries no time zone kind.
                    this.expiryDate = baseDate.AddSeconds((double)ExpirationDate);
                    this.licenseNumber = this.getLicenseNumber(Ptr);
                    this.licensedLocalUsers = this.getUsersNumber(Ptr);
                    this.licensedRemoteUsers = this.getRemoteUsersNumber(Ptr);
                    this.needActivation = this.getNeedActivation(Ptr) == 1;

                    // This is set to false on every valid check, whatever the key contains.
                    this.remoteDomainsEnabled = false;
                }

                // Finalize
                this.KeyFinalize(ref Ptr);

                // The result is assigned only after KeyFinalize has released the handle. The early
                // exits skip KeyFinalize because they return before any handle is created.
                result = finalResult;

                Cleanup:

                ;
            }
            catch
            {
                throw;
            }

            return result;
        }

        #endregion
    }
}
