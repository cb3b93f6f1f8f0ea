/*
 * Declares the private storage of LicenseHelper's accessors: license data typed by KeysHelper
 * enumerations, strings and dates. Nothing here assigns them.
 */
using System;

namespace ELVATEC.BL.Helpers
{
    public partial class LicenseHelper
    {
        #region fields of the private accessors

        private KeysHelper.APPLICATION application;
        private string key2;
        private string owner2;
        private DateTime startDate;
        private string controlCodeText;
        /// <summary>
        /// The only nullable date; the other DateTime fields read as DateTime.MinValue until
        /// assigned.
        /// </summary>
        private DateTime? activationExpiryDate;
        private DateTime lastCheckDate;
        private KeysHelper.ACTIVATIONSTATUS activationStatus;
        private KeysHelper.LICENSETYPE licenseKind;
        private DateTime expiryDateValue;
        private KeysHelper.LICENSESIZE licenseSize;
        private string errorText;
        private KeysHelper.PRODUCTCODE product;

        #endregion
    }
}
