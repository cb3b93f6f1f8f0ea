/*
 * Exposes six session and database settings as static read-only properties of the partial
 * SysConfigGlobal class, each getter passing its own setting type to the generic GetConfig and
 * returning that result.
 */
namespace ELVATEC.BL.SystemConfig
{
    using ELVATEC.Data;
    using System.Data.Entity;

    public partial class SysConfigGlobal
    {
        public static SysCfgNewActivitiesPopupTimeout NewActivitiesPopupTimeout
        {
            // No value is held here; every read of this or any sibling property calls GetConfig
            // again.
            get { return GetConfig<SysCfgNewActivitiesPopupTimeout>(); }
        }

        public static SysCfgNumConcurrentLogins NumConcurrentLogins
        {
            get { return GetConfig<SysCfgNumConcurrentLogins>(); }
        }

        public static SysCfgSessionsTimeout SessionsTimeout
        {
            get { return GetConfig<SysCfgSessionsTimeout>(); }
        }

        public static SysCfgDatabaseType DatabaseType
        {
            get { return GetConfig<SysCfgDatabaseType>(); }
        }

        public static SysCfgDatabaseStatus DatabaseStatus
        {
            get { return GetConfig<SysCfgDatabaseStatus>(); }
        }

        public static SysCfgSqlexecTimeout SqlexecTimeout
        {
            get { return GetConfig<SysCfgSqlexecTimeout>(); }
        }
    }
}
