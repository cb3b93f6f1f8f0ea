/*
 * Exposes the product licence owner setting as a typed system-config entry. ConfigType tags it as
 * ProductLicenceOwner, and ProdLicenceOwner reads and writes the entity's cfg_value directly, so
 * the class keeps no state of its own.
 */
using System;
using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Enums;
using ELVATEC.Data;
using telnorix.Base;
using PostSharp.Aspects;
using System.Xml.Serialization;
using PostSharp.Log;
using Gurock.SmartInspect;

namespace ELVATEC.BL.SystemConfig
{
    /// <summary>
    /// 产品授权持有人。
    /// </summary>
    public class SysCfgProdLicenceOwner : BaseSystemConfig, ISOPCSystemConfig
    {
        public SysCfgProdLicenceOwner()
            : base()
        {
        }

        [Type]
        public override SysConfigTypes ConfigType
        {
            get
            {
                return SysConfigTypes.ProductLicenceOwner;
            }
        }

        /// <summary>
        /// 产品授权持有人。
        /// </summary>
        [Value]
        public string ProdLicenceOwner
        {
            get
            {
                // Returns the stored string as is, with no conversion.
                return SystemConfigEntity.cfg_value;
            }
            set
            {
                // Writes straight through to the entity without validation.
                SystemConfigEntity.cfg_value = value;
            }
        }
    }
}
