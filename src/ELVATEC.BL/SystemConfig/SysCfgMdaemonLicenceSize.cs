/*
 * Maps one stored system setting, the licensed user capacity of the MDaemon mail service, to a
 * typed property. The fixed ConfigType tells which setting this is, and the property reads and
 * writes the value on the entity inherited from BaseSystemConfig.
 */
namespace ELVATEC.BL.SystemConfig
{
    using System;
    using ELVATEC.Base.Interfaces;
    using ELVATEC.Base.Enums;
    /// <summary>
    /// 邮件系统 : mdaemon 授权用户容量
    /// </summary>
    public class SysCfgMdaemonLicenceSize : BaseSystemConfig, ISOPCSystemConfig
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public SysCfgMdaemonLicenceSize()
        {

        }

        /// <summary>
        /// 系统配置项的业务类型
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            // A constant, so every instance identifies the same setting.
            get { return SysConfigTypes.SYS_CONFIG_CLASS_EMAIL_SERVICE_MDAEMON_LICENSESIZE; }
        }

        /// <summary>
        /// 授权用户容量
        /// </summary>
        public String MdaemonLicenceSize
        {
            // The capacity is kept as raw text with no numeric parsing or range check. Reading or
            // writing throws if SystemConfigEntity is null.
            get { return this.SystemConfigEntity.cfg_value; }
            set { this.SystemConfigEntity.cfg_value = value; }
        }
    }
}
