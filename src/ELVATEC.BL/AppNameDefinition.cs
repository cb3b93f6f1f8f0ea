/*
 * Works out the running application's identity once and caches it in static fields. AppAcronym
 * reads config entry 9000 through a container-resolved unit of work, and AppName and AppCode are
 * derived from that acronym.
 */
using Unity;

namespace ELVATEC.BL
{
    public static class AppNameDefinition
    {
        #region private fields
        /// <summary>
        /// Null means not yet loaded. After any non-null value is read, including an empty one, the
        /// database is not queried again.
        /// </summary>
        private static string _appAcronym = null;
        private static string _appName = null;
        private static Helpers.KeysHelper.APPLICATION _appCode = Helpers.KeysHelper.APPLICATION.UNSUPPORTED;
        #endregion
        #region properties
        public static string AppAcronym
        {
            get
            {
                if (_appAcronym == null)
                {
                    // The unit of work is disposed right after the single lookup.
                    using (var unitOfwork = telnorix.Base.UnityHelper.Container.Resolve<Data.UnitOfWork>())
                    {
                        _appAcronym = unitOfwork.SystemConfigRepository.GetByID(9000).cfg_value;
                    }
                }
                return _appAcronym;
            }
        }
        public static string AppName
        {
            get
            {
                if (_appName == null)
                {
                    // Any other acronym yields string.Empty, which is cached because it is not
                    // null.
                    if (AppAcronym == "ELVATEC")
                        _appName = Resources.Sala_Operativa_di_Protezione_C;
                    else
                        _appName = string.Empty;
                }
                return _appName;
            }
        }

        public static Helpers.KeysHelper.APPLICATION AppCode
        {
            get
            {
                // For other acronyms the value stays UNSUPPORTED, so this check runs again on each
                // call, using the cached acronym.
                if (_appCode == Helpers.KeysHelper.APPLICATION.UNSUPPORTED && AppAcronym == "ELVATEC")
                    _appCode = Helpers.KeysHelper.APPLICATION.ELVATEC;
                return _appCode;
            }
        }


        #endregion

    }
}
