using System;
using System.Collections.Generic;
using System.Linq;
using ELVATEC.Base.Interfaces;
using ELVATEC.BL.SystemConfig;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.ServLocator;

namespace ELVATEC.Tests.Library
{
    /// <summary>J30: with the program's roots ("ELVATEC,telnorix", as the Bootstrapper sets them) the repository finds the ELVATEC classes implementing an ELVATEC interface.</summary>
    [TestClass]
    public class ClassLocatorTest
    {
        [TestMethod]
        public void FindsTheProgramsClassesImplementingAnInterface()
        {
            var locator = new ClassLocator();
            // The same roots string the Bootstrapper gives the program.
            locator.InitProvider("ELVATEC,telnorix");

            List<Type> types = locator.GetTypesImplementingInterface<ISOPCSystemConfig>(true).ToList();

            CollectionAssert.Contains(types, typeof(SysCfgMaxLogSize));
            // Every type returned implements the interface, not just the one looked for.
            Assert.IsTrue(types.All(t => typeof(ISOPCSystemConfig).IsAssignableFrom(t)));
        }
    }
}
