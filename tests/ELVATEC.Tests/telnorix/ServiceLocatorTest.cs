/*
 * Registers ClassLocator as the service-locator provider and initialises it with the "telnorix"
 * prefix. It then asks for every class implementing IResourcesPathProvider. The test expects at
 * least one result, and every result must be a ResourcesPathProvider.
 */
using System.Linq;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using telnorix.Base.Interfaces;
using telnorix.ServLocator;
using telnorix.WebGUI.Common;
using Unity;

namespace ELVATEC.Tests.Telnorix
{
    /// <summary>J30: the service locator scans the telnorix*.dll files for the classes implementing an interface.</summary>
    [TestClass]
    public class ServiceLocatorTest
    {
        [TestMethod]
        public void ScanFindsAndCreatesImplementingClasses()
        {
            // Registered before InitProvider, so the provider type is in the container when the
            // locator is set up.
            UnityHelper.Container.RegisterType<IServiceLocatorProvider, ClassLocator>();
            ServiceLocator.InitProvider("telnorix");

            // ToList runs the scan once, so the Count and All checks below look at the same
            // results.
            var found = ServiceLocator.GetClassesImplementingInterface<IResourcesPathProvider>(true).ToList();

            Assert.IsTrue(found.Count > 0 && found.All(c => c is ResourcesPathProvider));
        }
    }
}
