namespace ELVATEC.BL.SystemConfig
{
    [AttCfg]
    public class SysCfgSqlexecTimeout : BaseSystemConfig, Base.Interfaces.ISOPCSystemConfig
    {
        public SysCfgSqlexecTimeout()
        {
        }

        #region//属性

        /// <summary>
        /// The type is fixed and has no setter, so every instance reports the same configuration
        /// kind however it was created.
        /// </summary>
        [AttCfg]
        public override Base.Enums.SysConfigTypes ConfigType
        {
            get
            {
                // SqlexecTimeout below keeps no field of its own: it reads and writes the base
                // ConfigIntegerValue.
                return Base.Enums.SysConfigTypes.SqlexecTimeout;
            }
        }

        /// <summary>
        /// 配置的整数值
        /// //时间单位，单位秒数
        /// </summary>
        [AttCfg]
        public int SqlexecTimeout { get { return base.ConfigIntegerValue; } set { base.ConfigIntegerValue = value; } }
        #endregion
    }
}
