/*
 * Exposes a system configuration entry, reported as the popup reminder timeout type, whose integer
 * setting is stored in the inherited integer value.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgNewActivitiesPopupTimeout : BaseSystemConfig, ISOPCSystemConfig
    {
        public SysCfgNewActivitiesPopupTimeout()
            : base()
        {
        }

        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.PopupReminderTimeout; }
        }

        /// <summary>
        /// This is only a view over ConfigIntegerValue with no separate field, so a write through
        /// either name changes what both read.
        /// </summary>
        public int NewActivitiesPopupTimeout
        {
            get { return ConfigIntegerValue; }
            set { ConfigIntegerValue = value; }
        }
    }
}
