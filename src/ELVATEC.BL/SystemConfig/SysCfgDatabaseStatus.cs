/*
 * Exposes a database status setting as an integer, tagged with the DATABASE_STATUS config type and
 * stored in the inherited integer config value.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;
using Gurock.SmartInspect;
using PostSharp.Aspects;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgDatabaseStatus : BaseSystemConfig, ISOPCSystemConfig
    {
        public SysCfgDatabaseStatus()
        {

        }

        public override SysConfigTypes ConfigType
        {
            get
            {
                return SysConfigTypes.DATABASE_STATUS;
            }
        }

         /// <summary>
         /// Reads and writes ConfigIntegerValue directly, so both always hold the same number.
         /// </summary>
         public int DatabaseStatus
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
