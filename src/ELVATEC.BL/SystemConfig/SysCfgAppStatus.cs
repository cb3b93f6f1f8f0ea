/*
 * A system configuration entry tagged with the AppStatus config type, exposing its stored integer
 * value under the name AppStatus.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgAppStatus : BaseSystemConfig, ISOPCSystemConfig
    {
        public SysCfgAppStatus()
        {
        }

        public override SysConfigTypes ConfigType
        {
            get
            {
                return SysConfigTypes.AppStatus;
            }
        }

        /// <summary>
        /// Has no storage of its own: reads and writes go straight to the inherited
        /// ConfigIntegerValue.
        /// </summary>
        public int AppStatus
        {
            get
            {
                return ConfigIntegerValue;
            }
            set
            {
                ConfigIntegerValue = value;
            }
        }
    }
}
