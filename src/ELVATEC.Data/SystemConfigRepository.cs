/*
 * Turns a stored settings row into a typed configuration object. GetConfiguration finds the
 * SystemConfig row for an enum value, or builds a default row, and creates a new instance of the
 * class whose ConfigType matches. It then links the row and the object to each other. The generic
 * overload reads the enum value from T and delegates.
 */
using System.Collections.Generic;
using System.Linq;
using ELVATEC.Base.Interfaces;
using ELVATEC.Base.Enums;
using telnorix.Base;

namespace ELVATEC.Data
{
    public class SystemConfigRepository : GenericRepository<SystemConfig>
    {
        /// <summary>
        /// Static, so it is filled on first access and shared by all repository instances.
        /// </summary>
        private static IEnumerable<ISOPCSystemConfig> _sysConfigTypes;

        public SystemConfigRepository(Entities context) : base(context) { }

        protected static IEnumerable<ISOPCSystemConfig> SysConfigTypesRepository
        {
            get
            {
                if (_sysConfigTypes == null)
                {
                    _sysConfigTypes = ServiceLocator.GetClassesImplementingInterface<ISOPCSystemConfig>(true);
                }
                return _sysConfigTypes;
            }
        }

        public ISOPCSystemConfig GetConfiguration(SysConfigTypes configEntry)
        {
            SystemConfig configDbEntry = _context.SystemConfigs.FirstOrDefault(x => x.ConfigId == (int)configEntry);

            if (configDbEntry == null)
            {
                // Missing rows get an entity built from the enum name and description; it is not
                // added to the context here.
                configDbEntry = new SystemConfig()
                {
                    ConfigId = (int)configEntry,
                    cfg_description = configEntry.GetDescription(),
                    cfg_name = configEntry.ToString()
                };
                
            }
            
            // The cached instance supplies only its runtime type, so each call returns a new
            // object.
            ISOPCSystemConfig sysconfigdef = (ISOPCSystemConfig) ReflectionHelper.CreateObjectFromType
                (SysConfigTypesRepository.FirstOrDefault(x => x.ConfigType == configEntry).GetType(), new object[0]);

            configDbEntry.Config = sysconfigdef;
            sysconfigdef.SystemConfigEntity = configDbEntry;

            return sysconfigdef;
        }

        public T GetConfiguration<T>() where T : ISysCfg, new()
        {
            T ret;

            // Value types use their default and reference types a new instance, only to read
            // ConfigType.
            if (default(T) != null)
            {
                ret = default(T);
            }
            else
            {
                ret = new T();
            }

            ret = (T)GetConfiguration(ret.ConfigType);
            return ret;
        }
    }
}
