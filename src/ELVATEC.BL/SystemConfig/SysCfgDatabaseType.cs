/*
 * Represents the database-type system setting, reporting its config type as DatabaseType and
 * storing its value in the inherited ConfigIntegerValue.
 */
namespace ELVATEC.BL.SystemConfig
{
    using ELVATEC.Base.Interfaces;
    using ELVATEC.Base.Enums;
    using BL;

    public class SysCfgDatabaseType : BaseSystemConfig, ISOPCSystemConfig
    {
        public SysCfgDatabaseType()
        {

        }

        public override SysConfigTypes ConfigType
        {
            get
            {
                return SysConfigTypes.DatabaseType;
            }
        }

        /// <summary>
        /// Any integer is passed through unchecked, so reading back returns exactly what was last
        /// stored.
        /// </summary>
        public int DatabaseType 
        {
            get
            {
                return this.ConfigIntegerValue;
            }
            set
            {
                this.ConfigIntegerValue = value;
            }
        }

    }
}
