/*
 * Holds one integer system setting, tagged with the SysCfgMaxLogSize config type and stored in the
 * inherited ConfigIntegerValue.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
    /// <summary>
    ///  Maximal Anzahl der Log-Zeilen im abzuspeichernden Log
    /// </summary>
    public class SysCfgMaxLogSize : BaseSystemConfig, ISOPCSystemConfig
    {
        public SysCfgMaxLogSize()
        {
        }

        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.SysCfgMaxLogSize; }
        }

        /// <summary>
        /// Reads and writes pass straight through to ConfigIntegerValue, with no conversion or
        /// range check here.
        /// </summary>
        public int MaxLogSize
        {
            get { return ConfigIntegerValue; }
            set { ConfigIntegerValue = value; }
        }
    }
}
