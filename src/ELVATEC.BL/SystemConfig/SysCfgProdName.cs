/*
 * Wraps one system configuration record as a typed setting: ConfigType names its kind, and
 * ProdName maps straight onto the entity's cfg_value.
 */
using PostSharp.Aspects;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgProdName : BaseSystemConfig,  ISOPCSystemConfig
    {


        public SysCfgProdName()

        {
        }

        #region properties

        /// <summary>
        /// very simple
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.Proc_Name; }
        }

        [IncludeSysFieldCache]
        public string ProdName
        {
            // No copy is kept, so reads and writes go directly to the inherited entity.
            get { return this.SystemConfigEntity.cfg_value; }
            set { this.SystemConfigEntity.cfg_value = value; }
        }
        #endregion
    }
}
