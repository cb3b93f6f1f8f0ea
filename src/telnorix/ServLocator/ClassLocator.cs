/*
 * Answers service-locator queries from the class list that InitProvider has ClassRepository build
 * by scanning the application's DLLs; nothing else fills that list, so lookups made before
 * InitProvider find nothing. Entries match on the interface's short name, each is resolved to a
 * Type and, for the class overloads, instantiated, and entries that fail either step are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using telnorix.Base.Interfaces;
using Gurock.SmartInspect;
using telnorix.Base;

namespace telnorix.ServLocator
{

    public class ClassLocator : IServiceLocatorProvider
    {
        #region Constructors

        public ClassLocator()
        {
        }

        #endregion

        #region IServiceLocatorProvider Members

        public IEnumerable<T> GetClassesImplementingInterface<T>(bool ignoreExceptions)
        {
            // Name is the short name without namespace, which is how ClassRepository stores
            // InterfaceName, so same-named interfaces in different namespaces match alike.
            String interfaceName = typeof(T).Name.ToString();
            return this.GetClassesImplementingInterface<T>(interfaceName, ignoreExceptions);
        }

        public IEnumerable<T> GetClassesImplementingInterface<T>(String interfaceName, bool ignoreExceptions)
        {
            IEnumerable<Type> types = GetTypesImplementingInterface(interfaceName, ignoreExceptions);
            List<T> _classes = types.ToList().ConvertAll(_t => 
                {
                    object o; 
                    ReflectionHelper.TryCreateObjectFromType(out o, _t);
                    // When no object comes back, the entry becomes default(T) and is removed by
                    // the filter below.
                    if (o != null)
                    {
                        return (T)o;
                    }
                    return default(T);
                });
            // Logging the count before and after removing nulls shows how many types could not be
            // instantiated, e.g. 3 converted and 2 remaining means one failed.
            SiAuto.Main.LogDebug("telnorix.ServLocator.ClassLocator.GetClassesImplementingInterface: converted {0} types implementing {1} interface", _classes.Count, interfaceName);
            _classes = _classes.Where(x => !(x == null)).ToList();
            SiAuto.Main.LogDebug("telnorix.ServLocator.ClassLocator.GetClassesImplementingInterface: remaining {0} types implementing {1} interface", _classes.Count, interfaceName);
            return _classes;
        }

        public System.Collections.Generic.IEnumerable<System.Type> GetTypesImplementingInterface<T>(bool ignoreExceptions)
        {
            String interfaceName = typeof(T).Name.ToString();
            return GetTypesImplementingInterface(interfaceName, ignoreExceptions);
        }


        public System.Collections.Generic.IEnumerable<System.Type> GetTypesImplementingInterface(String interfaceName, bool ignoreExceptions)
        {
            if (ClassRepository.Current == null)
            {
                SiAuto.Main.LogDebug("telnorix.ServLocator.ClassLocator.GetTypesImplementingInterface(): null ClassRepository");
                return null;
            }

            IEnumerable<ClassMetadata> _c = ClassRepository.Current.Where(o => o.InterfaceName == interfaceName);
            SiAuto.Main.LogDebug("telnorix.ServLocator.ClassLocator.GetTypesImplementingInterface: found {0} classes in ClassRepository, implementing {1} interface", _c.ToList().Count, interfaceName);
            // Each GetClassType call caches its resolved Type in the metadata entry, so later
            // lookups reuse it; unresolved entries return null and are filtered out next.
            List<Type> types = _c.ToList().ConvertAll(_c2 => _c2.GetClassType(ignoreExceptions));
            SiAuto.Main.LogDebug("telnorix.ServLocator.ClassLocator.GetTypesImplementingInterface: converted {0} classes implementing {1} interface", types.Count, interfaceName);
            types = types.Where(x => x != default(Type)).ToList();
            SiAuto.Main.LogDebug("telnorix.ServLocator.ClassLocator.GetTypesImplementingInterface(): remaining {0} classes implementing {1} interface", types.Count, interfaceName);
            return types;

        }

        /// <summary>
        /// Takes a comma-separated list of root names; only DLLs and interfaces whose names start
        /// with one of them, ignoring case, get registered.
        /// </summary>
        public void InitProvider(String appDomains)
        {
            ClassRepository.InitRepository(appDomains);
        }

        #endregion

    }
}
