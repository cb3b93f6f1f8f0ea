using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Enums;

namespace ELVATEC.BL.SystemConfig
{
	public class SysCfgFileRepository: BaseSystemConfig, ISOPCSystemConfig
	{
	   /// <summary>
       /// 构造方法
       /// </summary>
        public SysCfgFileRepository()
        {
        }

		/// <summary>
        /// 获取配置类型
        /// </summary>
        /// <value>The type of the config.</value>
        public override SysConfigTypes ConfigType
        {
			get { return SysConfigTypes.FileRepository; }
        }

		/// <summary>
        /// 获取或设置FileRepository。  
        /// </summary>
		public string FileRepository
        {
            // FileRepository is raw cfg_value text with no validation here. Whatever string is
            // assigned comes back unchanged.
            get { return SystemConfigEntity.cfg_value; }
			set { SystemConfigEntity.cfg_value = value; }
    	}
	}
}
