/*
 * Holds the session key of the logged user and two diary row type codes as constants, and exposes
 * the library functions as private properties typed by delegate, each returning whatever its Load
 * method gives. The constant names repeat their values, so a changed value must come with a
 * changed name.
 */
namespace ELVATEC.BL.Helpers
{
    public partial class KeysHelper
    {
        #region constants

        /// <summary>
        /// Session key of the logged user
        /// </summary>
        public const string USER_SESSION_KEY = "ELVATEC_CURRENT_USER";

        /// <summary>
        /// Diary row type: login
        /// </summary>
        public const int DIARY_ROW_TYPE_20000 = 20000;

        /// <summary>
        /// Diary row type: login refused
        /// </summary>
        public const int DIARY_ROW_TYPE_20020 = 20020;

        #endregion

        #region library functions, loaded on first use

        /// <summary>
        /// Each getter calls its Load method on every read and stores nothing itself, so whether a
        /// function is loaded once and what happens when it cannot be loaded depend on those Load
        /// methods.
        /// </summary>
        private INIT_FUNC KeyInit { get { return LoadInitFunc(); } }
        private VERIFY_FUNC KeyVerify { get { return LoadVerifyFunc(); } }
        private FINALIZE_FUNC KeyFinalize { get { return LoadFinalizeFunc(); } }
        /// <summary>
        /// Properties are grouped by delegate type: GET_INT_FUNC for numeric data, GET_STRING_FUNC
        /// for key, owner and error text, GET_LONG_FUNC only for getExpiryDate, GET_UINT_FUNC only
        /// for getFlags.
        /// </summary>
        private GET_INT_FUNC getVersion { get { return LoadVersionFunc(); } }
        private GET_STRING_FUNC getLicenseKey { get { return LoadLicenseKeyFunc(); } }
        private GET_STRING_FUNC getLicenseOwner { get { return LoadLicenseOwnerFunc(); } }
        private GET_INT_FUNC getLicenseProd { get { return LoadLicenseProdFunc(); } }
        private GET_INT_FUNC getLicenseType { get { return LoadLicenseTypeFunc(); } }
        private GET_INT_FUNC getProductCode { get { return LoadProductCodeFunc(); } }
        private GET_LONG_FUNC getExpiryDate { get { return LoadExpiryDateFunc(); } }
        private GET_STRING_FUNC getErrorString { get { return LoadErrorStringFunc(); } }
        private GET_INT_FUNC getLicenseNumber { get { return LoadLicenseNumberFunc(); } }
        private GET_INT_FUNC getUsersNumber { get { return LoadUsersNumberFunc(); } }
        private GET_INT_FUNC getRemoteUsersNumber { get { return LoadRemoteUsersNumberFunc(); } }
        private GET_INT_FUNC getRecipientsNumber { get { return LoadRecipientsNumberFunc(); } }
        private GET_INT_FUNC getUnlimited { get { return LoadUnlimitedFunc(); } }
        private GET_INT_FUNC getNeedActivation { get { return LoadNeedActivationFunc(); } }
        private GET_UINT_FUNC getFlags { get { return LoadFlagsFunc(); } }

        #endregion
    }
}
