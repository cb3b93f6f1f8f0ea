/*
 * Stores an activation code as a system configuration entry tagged with the CfgActivationCode
 * type.
 */
using ELVATEC.Base.Enums;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgActivationCode : BaseSystemConfig, Base.Interfaces.ISOPCSystemConfig
    {
        public SysCfgActivationCode()
        {

        }

        public override SysConfigTypes ConfigType { get { return SysConfigTypes.CfgActivationCode; } }

        /// <summary>
        /// Reads and writes cfg_value on SystemConfigEntity directly, so this class keeps no
        /// separate copy.
        /// </summary>
        public string ActivationCode { get { return SystemConfigEntity.cfg_value; } set { SystemConfigEntity.cfg_value = value; } }
    }
}
