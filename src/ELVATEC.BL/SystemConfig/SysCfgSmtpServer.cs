/*
 * Wraps one system configuration entry as a typed SMTP server setting: ConfigType labels the
 * entry, and SmtpServer reads and writes the entry's stored value.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;
using ELVATEC.BL.SystemConfig;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgSmtpServer : BaseSystemConfig, ISOPCSystemConfig
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public SysCfgSmtpServer()
            : base()
        {
        }

        /// <summary>
        /// 存放的類型
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            // Fixed for every instance, so this class always stands for the SmtpServer entry.
            get { return SysConfigTypes.SmtpServer; }
        }

        /// <summary>
        /// SMTP值設定
        /// </summary>
        public string SmtpServer
        {
            // Passes straight through to cfg_value with no conversion or checks.
            get { return SystemConfigEntity.cfg_value; }
            set { SystemConfigEntity.cfg_value = value; }
        }
    }
}
