using Unity;

namespace telnorix.Base
{
    /// <summary>
    /// Holds the application's Unity container.
    /// </summary>
    public static class UnityHelper
    {
        private static IUnityContainer m_container;

        /// <summary>
        /// Creates a new, empty container for the application.
        /// </summary>
        public static void Initialize()
        {
            m_container = new UnityContainer();
        }

        /// <summary>
        /// Gets the application's container (created on first use).
        /// </summary>
        public static IUnityContainer Container
        {
            get
            {
                if (m_container == null)
                {
                    Initialize();
                }
                return m_container;
            }
        }
    }
}
