/*
 * Exposes the SMTP sender login setting as a string property that reads and writes the underlying
 * entity's cfg_value directly.
 */
using ELVATEC.Base.Enums;
namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgSmtpLogin : BaseSystemConfig, ELVATEC.Base.Interfaces.ISOPCSystemConfig
    {
        
        /// <summary>
        /// 类型
        /// </summary>
        public override ELVATEC.Base.Enums.SysConfigTypes ConfigType
        {
            // Constant tag, so every instance reports SMTP_SENDER_LOGIN.
            get { return ELVATEC.Base.Enums.SysConfigTypes.SMTP_SENDER_LOGIN; }
        }

        /// <summary>
        /// 值
        /// </summary>
        public string SmtpLogin
        {
            get
            {
                // Passes the stored string through unchanged, with no trimming or validation.
                return SystemConfigEntity.cfg_value;
            }
            set
            {
                SystemConfigEntity.cfg_value = value;
            }
        }
    }
}
