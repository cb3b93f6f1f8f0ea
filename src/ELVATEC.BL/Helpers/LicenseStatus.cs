/*
 * Builds a license object from encrypted and plain entries in the system configuration table, then
 * turns its activation state into a reminder message. DecryptData decrypts the two stored dates
 * and parses them into the static date fields. InitLicense runs it inside a resolved unit of work
 * and, only on success, reads the ID, agency code and version. It then hands all of these to
 * LicenseHelper. ActivationAlertMsg rebuilds the license on every read and formats the remaining
 * days.
 */
using System;
using Unity;
using PostSharp.Aspects;
using PostSharp.Extensibility;
using Gurock.SmartInspect;
using telnorix.Base;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.GlobalEnums;
using ELVATEC.Data;

namespace ELVATEC.BL.Helpers
{
    public static class LicenseStatus
    {
        /// <summary>
        /// Holds the release date parsed by the latest DecryptData call; InitLicense reads it right
        /// after, so the decrypt must run first.
        /// </summary>
        private static DateTime _decReleaseDateAsDateTime;
        private static DateTime _decActivationDateAsDateTime;

        private static CryptHelper.ERRORCODES DecryptData(UnitOfWork context)
        {
            string releaseDate = string.Empty;
            string activationDate = string.Empty;
            string releaseDateEncrypted = context.SystemConfigRepository.GetByID((int)SysConfigKey.LicenseReleaseDate).cfg_value;
            string lastActivatedDateEncrypted = context.SystemConfigRepository.GetByID((int)SysConfigKey.LicenseLastActivatedDate).cfg_value;
            CryptHelper.ERRORCODES errorcode = CryptHelper.ERRORCODES.ERR_NONE;

            // Uses Chilkat DLL to decryt data
            using (CryptHelper helper = new CryptHelper(DirPathHelper.GetCryptKeysLibPath()))
            {
                errorcode = helper.Initialize();
                if (errorcode == CryptHelper.ERRORCODES.ERR_NONE)
                {
                    errorcode = helper.Decrypt(releaseDateEncrypted, CryptKeyString.GetValue(), ref releaseDate, 0);
                    // The parse result is not checked: an unparsable string leaves
                    // DateTime.MinValue and does not change errorcode.
                    DateTime.TryParse(releaseDate, out _decReleaseDateAsDateTime);
                }
                // Runs only if initialization and the first decrypt succeeded, so the returned
                // code is the first failure.
                if (errorcode == CryptHelper.ERRORCODES.ERR_NONE)
                {
                    errorcode = helper.Decrypt(lastActivatedDateEncrypted, CryptKeyString.GetValue(), ref activationDate, 0);
                    DateTime.TryParse(activationDate, out _decActivationDateAsDateTime);
                }
            }
            return errorcode;
        }

        public static LicenseHelper InitLicense()
        {
            LicenseHelper licenseHelper = null;

            using (UnitOfWork context = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                CryptHelper.ERRORCODES errorcode = DecryptData(context);
                // On any decrypt error no configuration values are read and the method returns
                // null.
                if (errorcode == CryptHelper.ERRORCODES.ERR_NONE)
                {
                    string id = context.SystemConfigRepository.GetByID((int)SysConfigKey.LicenseId).cfg_value;
                    string agencyCode = context.SystemConfigRepository.GetByID((int)SysConfigKey.LicenseAgencyCode).cfg_value;
                    string version = context.SystemConfigRepository.GetByID((int)SysConfigKey.LicenseVersion).cfg_value;

                    licenseHelper = new LicenseHelper(
                        AppNameDefinition.AppCode,
                        agencyCode,
                        id,
                        _decReleaseDateAsDateTime,
                        version,
                        _decActivationDateAsDateTime
                        );
                }
            }
            return licenseHelper;
        }

        public static string ActivationAlertMsg
        {
            get
            {
                string activationAlert = string.Empty;
                LicenseHelper helper = InitLicense();
                KeysHelper.ERRORCODES errorcode = helper.CheckLicense();
                // A message is built only when the check succeeds and activation is still
                // required; otherwise the result stays empty.
                if (errorcode == KeysHelper.ERRORCODES.NO_ERROR && helper.licenseActivationStatus == KeysHelper.ACTIVATIONSTATUS.REQUIRED)
                {
                    if (helper.activationExpiry != null)
                    {
                        DateTime expiry = (DateTime)helper.activationExpiry;
                        // Days truncates toward zero: expiry 3.5 days ahead gives 3, shown as
                        // "within 4 days".
                        int days = expiry.Subtract(DateTime.Now).Days; // 1+days includes both start and end date

                        if (days > 1)
                        {
                            activationAlert = string.Format("This license has to be activated within {0} days.", (1 + days));
                        }
                        else if (days == 1)
                        {
                            // Here expiry is at least one but under two days ahead; at zero or
                            // fewer days the message stays empty.
                            activationAlert = "This license has to be activated today.";
                        }
                    }

                }
                return activationAlert;
            }
        }
    }
}
