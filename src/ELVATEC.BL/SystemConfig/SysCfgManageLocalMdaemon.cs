/*
 * Defines a system configuration entry of the ManageLocalMdaemon type whose setting is stored as
 * the inherited integer config value.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;

namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgManageLocalMdaemon : BaseSystemConfig, ISOPCSystemConfig
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public SysCfgManageLocalMdaemon()
            : base()
        {
        }

        /// <summary>
        /// Defines the ConfigType property
        /// </summary>
        public override SysConfigTypes ConfigType
        {
            get { return SysConfigTypes.ManageLocalMdaemon; }
        }

        /// <summary>
        /// Reads and writes ConfigIntegerValue directly with no range check, so any int is accepted
        /// unchanged.
        /// </summary>
        public int ManageLocalMdaemon
        { 
            get { return ConfigIntegerValue; }
            set { ConfigIntegerValue = value; }
        }
    }
}
