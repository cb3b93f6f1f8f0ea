/*
 * Checks that ReflectionHelper resolves a type from its full name and creates it through
 * UnityHelper.Container. Because of that, the constructor's IDependency parameter receives the
 * registered instance. An unknown class name makes TryCreateTypeFromClassName return false.
 */
using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using Unity;

namespace ELVATEC.Tests.Telnorix
{
    /// <summary>J05: menu modules are created through the Unity container, so their constructor dependencies are injected.</summary>
    [TestClass]
    public class ReflectionHelperTest
    {
        public interface IDependency { }

        public class Dependency : IDependency { }

        /// <summary>
        /// Has only a constructor that takes IDependency, so it can be built only when that
        /// parameter is supplied.
        /// </summary>
        public class ModuleWithDependency
        {
            public ModuleWithDependency(IDependency dependency)
            {
                Dependency = dependency;
            }

            public IDependency Dependency { get; private set; }
        }

        [TestMethod]
        public void CreatesObjectsThroughTheContainer()
        {
            var dependency = new Dependency();
            // The registration goes on the shared container and stays there for later tests in the
            // same process.
            UnityHelper.Container.RegisterInstance<IDependency>(dependency);
            Type type = null;

            // For a nested class, FullName has a + between the outer and inner class names, and
            // carries no assembly name.
            Assert.IsTrue(ReflectionHelper.TryCreateTypeFromClassName(ref type, typeof(ModuleWithDependency).FullName));
            var module = (ModuleWithDependency)ReflectionHelper.CreateObjectFromType(type);

            // AreSame shows that the registered instance itself was injected, not a new
            // Dependency.
            Assert.AreSame(dependency, module.Dependency);
            // The ref type is passed again, but only the false result is asserted.
            Assert.IsFalse(ReflectionHelper.TryCreateTypeFromClassName(ref type, "No.Such.Class"));
        }
    }
}
