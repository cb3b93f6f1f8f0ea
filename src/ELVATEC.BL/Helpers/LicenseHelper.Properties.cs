/*
 * Holds the state of the partial LicenseHelper class. It exposes license details that any caller
 * can read but only the class's own code can set, because every property has a private setter. It
 * also keeps private fields for URLs, host details, a licensed flag and two counters.
 */
#region - using

using System;
using System.Data.Entity.Validation;
using System.Management;

#endregion

namespace ELVATEC.BL.Helpers
{
    public partial class LicenseHelper
    {
        [AspectProfile]
        public KeysHelper.APPLICATION app { get; private set; }

        [AspectProfile]
        public string key { get; private set; }

        [AspectProfile]
        public string owner { get; private set; }

        [AspectProfile]
        public DateTime upgradeExpiry { get; private set; }

        [AspectProfile]
        public string controlCode { get; private set; }

        /// <summary>
        /// Unlike the other dates, this one is nullable, so an unset activation expiry stays
        /// distinct from DateTime.MinValue, which the non-nullable dates hold until they are
        /// assigned.
        /// </summary>
        [AspectProfile]
        public DateTime? activationExpiry { get; private set; }

        [AspectProfile]
        public DateTime releaseDate { get; private set; }

        [AspectProfile]
        public KeysHelper.ACTIVATIONSTATUS licenseActivationStatus { get; private set; }

        [AspectProfile]
        public KeysHelper.LICENSETYPE licenseType { get; private set; }

        [AspectProfile]
        public DateTime expiryDate { get; private set; }

        [AspectProfile]
        public KeysHelper.LICENSESIZE usersNumber { get; private set; }

        [AspectProfile]
        public string errorString { get; private set; }

        [AspectProfile]
        public KeysHelper.PRODUCTCODE productCode { get; private set; }

        private string keysLibPath;
        private string _activationURL;
        private string _deactivationURL;
        private string _hostname;
        private string _ip;
        private string _mac;
        private string _os;
        private string _database;
        private string _webserver;
        /// <summary>
        /// None of these fields has an initializer, so this flag starts false and the counters
        /// below start at zero.
        /// </summary>
        private bool isLicensed;
        private int attemptCount;
        private int retryCount;
    }
}
