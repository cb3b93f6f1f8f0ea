/*
 * Exposes the deactivation-link system setting as a string property that reads and writes the
 * value field of the configuration entity held by the base class.
 */
namespace ELVATEC.BL.SystemConfig
{
    using Base.Enums;
    using Base.Interfaces;

    public class SysCfgDeactivationLink : BaseSystemConfig, ISOPCSystemConfig
    {
        #region Public Constructors and Destructors

        public SysCfgDeactivationLink()
        {
        }

        #endregion Public Constructors and Destructors

        #region Public Properties

        /// <summary>
        /// The fixed CfgDeactivationLink type marks which setting this wrapper represents.
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            get
            {
                return SysConfigTypes.CfgDeactivationLink;
            }
        }

        /// <summary>
        /// Passes the string straight through to cfg_value, with no conversion or validation.
        /// </summary>
        public string DeactivationLink
        {
            get
            {
                return this.SystemConfigEntity.cfg_value;
            }

            set
            {
                this.SystemConfigEntity.cfg_value = value;
            }
        }

        #endregion Public Properties
    }
}
