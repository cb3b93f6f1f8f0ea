/*
 * Defines a system configuration entry of type SysCfgNumConcurrentLogins whose only value lives in
 * the inherited ConfigIntegerValue.
 */
using ELVATEC.Base.Interfaces;
using Gurock.SmartInspect;
using System;
using System.Data.Entity;
using ELVATEC.Base.Enums;
namespace ELVATEC.BL.SystemConfig
{
    public class SysCfgNumConcurrentLogins : BaseSystemConfig, ISOPCSystemConfig
    {
        [Interceptor]
        public SysCfgNumConcurrentLogins()
        {

        }
        public override SysConfigTypes ConfigType { [Interceptor] get { return SysConfigTypes.SysCfgNumConcurrentLogins; } }

        /// <summary>
        /// Has no field of its own, so reads and writes always match ConfigIntegerValue.
        /// </summary>
        public Int32 NumConcurrentLogins { [Interceptor]get { return this.ConfigIntegerValue; } [Interceptor]set { this.ConfigIntegerValue = value; } }
    }
}
