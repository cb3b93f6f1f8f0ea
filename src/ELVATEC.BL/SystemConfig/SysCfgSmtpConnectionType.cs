/*
 * Stores the SMTP connection type setting under the SYS_CONF_SMTP_PORT_TYPE config kind, exposing
 * the one inherited integer value both as a raw int and as a ConnectionTypes enum.
 */
using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Attributes;
using ELVATEC.Base.Enums;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgSmtpConnectionType : BaseSystemConfig, ISOPCSystemConfig
    {
        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.SYS_CONF_SMTP_PORT_TYPE; }
        }

        /// <summary>
        /// Raw view of the shared integer; writing here also changes what ConnectionType reads.
        /// </summary>
        public int SmtpConnectionType
        {
            get { return ConfigIntegerValue; }
            set { ConfigIntegerValue = value; }
        }

        /// <summary>
        /// 邮件连接类型
        /// </summary>
        public ConnectionTypes ConnectionType
        {
            get 
            {
                ConnectionTypes connType =  ConnectionTypes.SMTP;

                try
                {
                    // The enum cast does not check range, so an integer with no named member comes
                    // back as an unnamed enum value.
                    connType = (ConnectionTypes)ConfigIntegerValue;
                }
                catch
                {
                }
                return connType;
            }
            set
            {
                ConfigIntegerValue = (int)value;
            }
        }


    }
}
