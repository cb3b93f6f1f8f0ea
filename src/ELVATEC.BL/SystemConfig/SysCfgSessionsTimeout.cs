/*
 * Presents one system setting, tagged SysCfgSessionsTimeout, as an integer held in the base
 * class's ConfigIntegerValue.
 */
namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgSessionsTimeout : BaseSystemConfig, ELVATEC.Base.Interfaces.ISOPCSystemConfig
    {
        public SysCfgSessionsTimeout()
        {
        }

        public override Base.Enums.SysConfigTypes ConfigType
        {
            get { return Base.Enums.SysConfigTypes.SysCfgSessionsTimeout; }
        }

        /// <summary>
        /// Passes values straight through to ConfigIntegerValue, with no range check here.
        /// </summary>
        public int SessionsTimeout
        {
            get { return ConfigIntegerValue; }
            set { ConfigIntegerValue = value; }
        }
    }
}
