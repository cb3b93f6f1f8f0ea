/*
 * Represents the SMTP password system setting: it reports its setting type and reads and writes
 * the password directly through the shared entity's cfg_value field.
 */
using ELVATEC.Base.Enums;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgSmtpPassword : BaseSystemConfig, Base.Interfaces.ISOPCSystemConfig
    {
        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.SYS_CFG_SMTP_PASSWORD; }
        }

        /// <summary>
        /// Gets or sets the SMTP password.
        /// </summary>
        public string SmtpPassword
        {
            // Returns the stored text unchanged, with no conversion or validation.
            get { return SystemConfigEntity.cfg_value; }
            set { SystemConfigEntity.cfg_value = value; }
        }
    }
}
