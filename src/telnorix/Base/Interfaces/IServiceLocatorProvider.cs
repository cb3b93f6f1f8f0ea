/*
 * Contract for finding the types in the scanned assemblies that implement an interface, named by
 * type argument or by name, and for creating instances of them.
 */
using System;
using System.Collections.Generic;

namespace telnorix.Base.Interfaces
{
    /// <summary>
    /// Finds the classes implementing an interface in the application's assemblies.
    /// </summary>
    public interface IServiceLocatorProvider
    {
        IEnumerable<T> GetClassesImplementingInterface<T>(bool ignoreExceptions);

        IEnumerable<T> GetClassesImplementingInterface<T>(String interfaceName, bool ignoreExceptions);

        IEnumerable<Type> GetTypesImplementingInterface<T>(bool ignoreExceptions);

        IEnumerable<Type> GetTypesImplementingInterface(String interfaceName, bool ignoreExceptions);

        /// <summary>
        /// ServiceLocator passes a comma separated list of application root names here.
        /// </summary>
        void InitProvider(String appDomains);
    }
}
