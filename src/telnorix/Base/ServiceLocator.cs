using System;
using System.Collections.Generic;
using telnorix.Base.Interfaces;
using Unity;

namespace telnorix.Base
{
    /// <summary>
    /// Finds the classes of the application implementing an interface, through the
    /// <see cref="IServiceLocatorProvider"/> registered in the Unity container.
    /// </summary>
    public static class ServiceLocator
    {
        private static IServiceLocatorProvider m_provider;

        private static IServiceLocatorProvider Provider
        {
            get
            {
                if (m_provider == null)
                {
                    m_provider = UnityHelper.Container.Resolve<IServiceLocatorProvider>();
                }
                return m_provider;
            }
        }

        /// <summary>
        /// Resolves the provider and lets it scan the assemblies whose names start with one of the roots.
        /// </summary>
        /// <param name="appRootNames">Comma separated list of application root names</param>
        public static void InitProvider(string appRootNames)
        {
            m_provider = UnityHelper.Container.Resolve<IServiceLocatorProvider>();
            m_provider.InitProvider(appRootNames);
        }

        public static IEnumerable<T> GetClassesImplementingInterface<T>(bool ignoreExceptions)
        {
            return Provider.GetClassesImplementingInterface<T>(ignoreExceptions);
        }

        public static IEnumerable<T> GetClassesImplementingInterface<T>(String interfaceName, bool ignoreExceptions)
        {
            return Provider.GetClassesImplementingInterface<T>(interfaceName, ignoreExceptions);
        }
    }
}
