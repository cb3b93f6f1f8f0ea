/*
 * Exposes one system configuration setting, tagged with the Cfg_MdaemonLicenceOwner type, whose
 * string is read from and written to the cfg_value field of the inherited SystemConfigEntity.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Attributes;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgMdaemonLicenceOwner : BaseSystemConfig, ISOPCSystemConfig
    {
        public SysCfgMdaemonLicenceOwner()
            : base()
        {
        }

        [ELVATECTrace]
        public override SysConfigTypes ConfigType
        {
            [ELVATECTrace]
            get
            {
                // A fixed constant, so every instance reports the same configuration kind.
                return SysConfigTypes.Cfg_MdaemonLicenceOwner;
            }
        }

        [ELVATECTrace]
        public string MdaemonLicenceOwner
        {
            [ELVATECTrace]
            get
            {
                // The value passes through unchanged in both directions, with no conversion or
                // validation.
                return this.SystemConfigEntity.cfg_value;
            }
            [ELVATECTrace]
            set
            {
                this.SystemConfigEntity.cfg_value = value;
            }
        }
    }
}
