/*
 * Represents the activation-date system setting: it reports its configuration type and reads and
 * writes the date as text in the configuration entity's value field.
 */
using ELVATEC.Base.Attributors;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgActivationDate : BaseSystemConfig, ISOPCSystemConfig
    {
		
        public SysCfgActivationDate() : base()
        {
        }

		
		[LoggingC(ELVATEC.Base.Enums.LoggingParamModesEnum.InputAndOutput)]
        public override SysConfigTypes ConfigType
        {						
			get { return SysConfigTypes.SysCfgActivationDate; }
        }
		
        /// <summary>
        /// The date is stored and returned as a raw string, and set does not check its format.
        /// </summary>
        [LoggingC(ELVATEC.Base.Enums.LoggingParamModesEnum.InputAndOutput)]
        public string ActivationDate
        {
            get { return SystemConfigEntity.cfg_value; }
            set { SystemConfigEntity.cfg_value = value; }
        }
    }


}
