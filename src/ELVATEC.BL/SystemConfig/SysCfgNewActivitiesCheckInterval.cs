using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;

namespace ELVATEC.BL.SystemConfig
{
    /// <summary>
    /// The indicator of the time interval where ELVATEC will check new activites are created.
    /// </summary>
    public class SysCfgNewActivitiesCheckInterval : BaseSystemConfig, ISOPCSystemConfig
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SysCfgNewActivitiesCheckInterval"/> class.
        /// </summary>
        public SysCfgNewActivitiesCheckInterval()
        {
        }

        /// <summary>
        /// Gets the type of the configuration.
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            // The type is constant, so every instance of this class identifies the same
            // configuration kind.
            get { return SysConfigTypes.NewActivitiesCheckInterval; }
        }

        /// <summary>
        /// Gets or sets the new activities check interval.
        /// </summary>
        public int NewActivitiesCheckInterval
        {
            // The interval has no storage of its own; it reads and writes the integer value held
            // by the base configuration.
            get { return ConfigIntegerValue; }
            set
            {
                // Any int, including zero or negative, is stored as given.
                ConfigIntegerValue = value;
            }
        }
    }
}
