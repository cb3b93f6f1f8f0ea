/*
 * Represents the mail subject prefix setting, storing its text straight in the configuration
 * entity shared through the base class.
 */
using ELVATEC.Base.Enums;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgMailSubjectPrefix : BaseSystemConfig, Base.Interfaces.ISOPCSystemConfig
    {
        public SysCfgMailSubjectPrefix()
        { }

        public override SysConfigTypes ConfigType
        {
            get { return (SysConfigTypes.MailSubjectPrefix); }
        }

        public string MailSubjectPrefix
        {
            // The raw text in cfg_value is passed through unchanged in both directions.
            get { return SystemConfigEntity.cfg_value; }
            set { SystemConfigEntity.cfg_value = value; }
        }

    }
}
