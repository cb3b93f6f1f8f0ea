/*
 * Exposes system configuration entries as read-only static properties on the partial
 * SysConfigGlobal class, with one property per configuration type. Each getter forwards to the
 * generic GetConfig method with its own type argument, so the type alone decides which entry comes
 * back. The properties hold no state of their own and none has a setter. Any loading, caching or
 * saving is left to GetConfig and the configuration types.
 */
namespace ELVATEC.BL.SystemConfig
{
    public partial class SysConfigGlobal
    {
        /// <summary>
        /// Each read calls GetConfig again. If GetConfig returns a new object per call, two reads
        /// in a row can differ, so read once into a local where one consistent value is needed.
        /// </summary>
        public static SysCfgAppStatus ConfigAppStatus
        {
            get { return GetConfig<SysCfgAppStatus>(); }
        }

        public static SysCfgFileRepository ConfigFileRepository
        {
            get { return GetConfig<SysCfgFileRepository>(); }
        }

        public static SysCfgNewActivitiesCheckInterval ConfigNewActivitiesCheckInterval
        {
            get { return GetConfig<SysCfgNewActivitiesCheckInterval>(); }
        }

        public static SysCfgNewActivitiesPopupTimeout ConfigNewActivitiesPopupTimeout
        {
            get { return GetConfig<SysCfgNewActivitiesPopupTimeout>(); }
        }

        public static SysCfgNumConcurrentLogins ConfigNumConcurrentLogins
        {
            get { return GetConfig<SysCfgNumConcurrentLogins>(); }
        }

        public static SysCfgSessionsTimeout ConfigSessionsTimeout
        {
            get { return GetConfig<SysCfgSessionsTimeout>(); }
        }

        /// <summary>
        /// The getters pass no key or name, only a type argument. Two properties sharing one type
        /// would therefore return the same entry.
        /// </summary>
        public static SysCfgDatabaseType ConfigDatabaseType
        {
            get { return GetConfig<SysCfgDatabaseType>(); }
        }

        public static SysCfgDatabaseStatus ConfigDatabaseStatus
        {
            get { return GetConfig<SysCfgDatabaseStatus>(); }
        }

        public static SysCfgSqlexecTimeout ConfigSqlexecTimeout
        {
            get { return GetConfig<SysCfgSqlexecTimeout>(); }
        }

        public static SysCfgMaxLogSize ConfigMaxLogSize
        {
            get { return GetConfig<SysCfgMaxLogSize>(); }
        }

        public static SysCfgInstLang ConfigInstLang
        {
            get { return GetConfig<SysCfgInstLang>(); }
        }

        public static SysCfgSmtpServer ConfigSmtpServer
        {
            get { return GetConfig<SysCfgSmtpServer>(); }
        }

        public static SysCfgSmtpPort ConfigSmtpPort
        {
            get { return GetConfig<SysCfgSmtpPort>(); }
        }

        public static SysCfgSmtpLogin ConfigSmtpLogin
        {
            get { return GetConfig<SysCfgSmtpLogin>(); }
        }

        /// <summary>
        /// This getter follows the same pattern as the rest: it returns whatever object GetConfig
        /// yields for this type, and nothing here reads or changes its contents.
        /// </summary>
        public static SysCfgSmtpPassword ConfigSmtpPassword
        {
            get { return GetConfig<SysCfgSmtpPassword>(); }
        }

        public static SysCfgSmtpConnectionType ConfigSmtpConnectionType
        {
            get { return GetConfig<SysCfgSmtpConnectionType>(); }
        }

        public static SysCfgMailSubjectPrefix ConfigMailSubjectPrefix
        {
            get { return GetConfig<SysCfgMailSubjectPrefix>(); }
        }

        public static SysCfgManageLocalMdaemon ConfigManageLocalMdaemon
        {
            get { return GetConfig<SysCfgManageLocalMdaemon>(); }
        }

        public static SysCfgProdName ConfigProdName
        {
            get { return GetConfig<SysCfgProdName>(); }
        }

        /// <summary>
        /// None of these getters catches exceptions, so any failure inside GetConfig reaches the
        /// caller unchanged.
        /// </summary>
        public static SysCfgProdLicenceKey ConfigProdLicenceKey
        {
            get { return GetConfig<SysCfgProdLicenceKey>(); }
        }

        public static SysCfgActivationCode ConfigActivationCode
        {
            get { return GetConfig<SysCfgActivationCode>(); }
        }

        public static SysCfgActivationDate ConfigActivationDate
        {
            get { return GetConfig<SysCfgActivationDate>(); }
        }

        public static SysCfgActivationLink ConfigActivationLink
        {
            get { return GetConfig<SysCfgActivationLink>(); }
        }

        public static SysCfgDeactivationLink ConfigDeactivationLink
        {
            get { return GetConfig<SysCfgDeactivationLink>(); }
        }

        public static SysCfgProdLicenceOwner ConfigProdLicenceOwner
        {
            // In every entry here, the property name is the type name with SysCfg swapped for
            // Config.
            get { return GetConfig<SysCfgProdLicenceOwner>(); }
        }
    }
}
