/*
 * Wraps a single ISystemConfig record whose setting is stored as text in cfg_value, and exposes
 * that text as an integer, boolean or string. Derived types must override ConfigType, because the
 * base getter throws. SystemConfigEntity must be assigned before any typed property is read or
 * written. Validate reports success by default.
 */
using System;
using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Enums;
using telnorix.EntityBase.Common;
namespace ELVATEC.BL.SystemConfig
{
    public abstract class BaseSystemConfig : ISysCfg
    {
        private ISystemConfig _systemConfigEntity;
        /// <summary>
        /// The configuration type.
        /// </summary>
        public virtual SysConfigTypes ConfigType
        {
            get
            {
                throw new NotImplementedException("Must be defined in derived type");
            }
        }

        public virtual ISystemConfig SystemConfigEntity
        {
            get
            {
                return _systemConfigEntity;
            }

            set
            {
                _systemConfigEntity = value;
            }
        }

        protected int ConfigIntegerValue
        {
            get
            {
                // Only a record whose cfg_type is exactly "integer" may be read as an integer; any
                // other type throws.
                if (SystemConfigEntity.cfg_type != "integer")
                {
                    throw new NotSupportedException("The setting is not of type integer");
                }
                int result = 0;

                // If cfg_value does not parse, cfg_default_value is tried instead, and 0 is
                // returned if that also fails. For example, cfg_value "abc" with default "5" gives
                // 5.
                if(!Int32.TryParse(SystemConfigEntity.cfg_value, out result))
                {
                    Int32.TryParse(SystemConfigEntity.cfg_default_value, out result);
                }

                return result;
            }
            set
            {
                SystemConfigEntity.cfg_value = value.ToString();
            }
        }

        protected bool ConfigBooleanValue
        {
            get
            {
                bool boolValue = false;
                int intValue = 0;
                // Only text that parses to exactly 1 is true, so "2" or "true" read as false. The
                // default value is never consulted here.
                if (Int32.TryParse(SystemConfigEntity.cfg_value, out intValue) && intValue == 1)
                {
                    boolValue = true;
                }

                return boolValue;
            }
            set
            {
                SystemConfigEntity.cfg_value = value ? "1" : "0";
            }
        }

        protected string ConfigStringValue
        {
            get
            {
                return SystemConfigEntity.cfg_value;
            }
            set
            {
                SystemConfigEntity.cfg_value = value.ToString();
            }
        }

        public virtual void Validate(Action<bool, string> feedbackDelegate)
        {
            // Reports the setting as valid with an empty message through the caller's delegate.
            EntityValidationHandler.HandleValidation(true, String.Empty, feedbackDelegate);
        }
    }
}
