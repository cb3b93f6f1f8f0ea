/*
 * Wraps a system configuration entry of type ACTIVATION_LINK, and reads and writes its text
 * straight through the cfg_value field of the inherited SystemConfigEntity.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
    /// <summary>
    /// Summary description for SysCfgActivationLink.
    /// </summary>
    public class SysCfgActivationLink : BaseSystemConfig, ISOPCSystemConfig
    {
        #region Constructors

        public SysCfgActivationLink()
        {
        }

        #endregion

        #region ISysConfig implementations

        /// <summary>
        /// Fixes the entry type, so this class always maps to ACTIVATION_LINK.
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.ACTIVATION_LINK; }
        }

        #endregion

        /// <summary>
        /// No conversion or check is applied to the value.
        /// </summary>
        public string ActivationLink
        {
            get { return SystemConfigEntity.cfg_value; }
            set { SystemConfigEntity.cfg_value = value; }
        }
    }
}
