/*
 * Exposes one system configuration setting as an int, kept in the inherited ConfigIntegerValue and
 * tagged with the SysCfgInstLang config type.
 */
using PostSharp.Aspects;
using ELVATEC.Base.Enums;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgInstLang : BaseSystemConfig, Base.Interfaces.ISOPCSystemConfig
    {
        public SysCfgInstLang()
        {
        }

        /// <summary>
        /// Always reports SysCfgInstLang, whatever value is stored.
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            get
            {
                return SysConfigTypes.SysCfgInstLang;
            }
        }


        /// <summary>
        /// Passes any int straight to ConfigIntegerValue without range checking.
        /// </summary>
        public int InstLang
        {
            get
            {
                return ConfigIntegerValue;
            }
            set
            {
                ConfigIntegerValue = value;
            }
        }
    }
}
