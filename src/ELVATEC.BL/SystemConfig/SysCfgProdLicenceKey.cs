/*
 * Exposes the product licence key setting, whose value is read and written directly as the
 * underlying system configuration entity's cfg_value string.
 */
using ELVATEC.BL.SystemConfig;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;


namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgProdLicenceKey : BaseSystemConfig, ISOPCSystemConfig
    {

        [ReturnValue_MonitorHelper("Return_<#=KeyWord#>_Msg")]
        public override SysConfigTypes ConfigType
        {
            get
            {
                return SysConfigTypes.ProdLicenceKey;
            }
        }

        [ReturnValue_MonitorHelper("Return_<#=KeyWord#>_Msg")]
        public string ProdLicenceKey
        {
            // No conversion or check is applied, so null or empty values pass through unchanged.
            get { return this.SystemConfigEntity.cfg_value; }
            set { this.SystemConfigEntity.cfg_value = value; }
        }

        
    }
}
