/*
 * Exposes six settings as static properties of the partial SysConfigGlobal class. Each getter
 * calls the shared generic GetConfig afresh on every read, so callers use these properties instead
 * of naming the setting types themselves.
 */
using PostSharp.Aspects;
using telnorix.Application;
using ELVATEC;

namespace ELVATEC.BL.SystemConfig
{
    public partial class SysConfigGlobal
    {
        /// <summary>
        /// The type argument is the only input passed to GetConfig, so each setting here is told
        /// apart solely by its type.
        /// </summary>
        public static SysCfgActivationDate ActivationDate
        {
            get { return GetConfig<SysCfgActivationDate>(); }
        }

        public static SysCfgActivationLink ActivationLink
        {
            get { return GetConfig<SysCfgActivationLink>(); }
        }

        public static SysCfgDeactivationLink DeactivationLink
        {
            get { return GetConfig<SysCfgDeactivationLink>(); }
        }

        public static SysCfgProdLicenceOwner ProdLicenceOwner
        {
            get { return GetConfig<SysCfgProdLicenceOwner>(); }
        }

        public static SysCfgMdaemonLicenceSize MdaemonLicenceSize
        {
            get { return GetConfig<SysCfgMdaemonLicenceSize>(); }
        }

        public static SysCfgMdaemonLicenceType MdaemonLicenceType
        {
            get { return GetConfig<SysCfgMdaemonLicenceType>(); }
        }
    }
}
