/*
 * Exposes seven global settings as static read-only properties: log size limit, instance language,
 * and the SMTP server, port, login, password and connection type. Each one is fetched through the
 * shared generic GetConfig, using its own settings type as the key.
 */
using ELVATEC.Data;

namespace ELVATEC.BL.SystemConfig
{
    public partial class SysConfigGlobal
    {
        #region 最大日志空间
        
        public static SysCfgMaxLogSize MaxLogSize
        {
            // Every read calls GetConfig again and stores nothing here, so callers get whatever
            // GetConfig returns at that moment.
            get { return GetConfig<SysCfgMaxLogSize>(); }
        }
        
        #endregion
        
        #region 实例语言
        
        public static SysCfgInstLang InstLang
        {
            get { return GetConfig<SysCfgInstLang>(); }
        }
        
        #endregion 
        
        #region SMTP服务器
        
        public static SysCfgSmtpServer SmtpServer
        {
            get { return GetConfig<SysCfgSmtpServer>(); }
        }
        
        #endregion
        
        #region SMTP服务器端口
        
        /// <summary>
        /// Server and port are separate settings types, so building a connection needs both reads.
        /// </summary>
        public static SysCfgSmtpPort SmtpPort
        {
            get { return GetConfig<SysCfgSmtpPort>(); }
        }

        #endregion 

        #region SMTP登录用户名
        
        public static SysCfgSmtpLogin SmtpLogin
        {
            get { return GetConfig<SysCfgSmtpLogin>(); }
        }

        #endregion 

        #region SMTP登录密码
        
        public static SysCfgSmtpPassword SmtpPassword
        {
            get { return GetConfig<SysCfgSmtpPassword>(); }
        }

        #endregion

        #region SMTP连接类型
        
        public static SysCfgSmtpConnectionType SmtpConnectionType
        {
            get { return GetConfig<SysCfgSmtpConnectionType>(); }
        }

        #endregion         
    }
}
