using ELVATEC.BL.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.BL
{
    /// <summary>J33: the licence library's codes map to enum members by name or number, else to the default.</summary>
    [TestClass]
    public class EnumExtTest
    {
        [TestMethod]
        public void ParsesByNameOrNumberElseDefault()
        {
            // A name is matched against the enum's member names.
            Assert.AreEqual(KeysHelper.LICENSETYPE.REGISTERED, "REGISTERED".ParseToEnum(KeysHelper.LICENSETYPE.UNKNOWN));
            // A numeric string is matched by value: "0" gives EVALUATION.
            Assert.AreEqual(KeysHelper.LICENSETYPE.EVALUATION, "0".ParseToEnum(KeysHelper.LICENSETYPE.UNKNOWN));
            // A number that is no member of the enum gives the default passed in.
            Assert.AreEqual(KeysHelper.LICENSETYPE.UNKNOWN, "7".ParseToEnum(KeysHelper.LICENSETYPE.UNKNOWN));
            Assert.AreEqual(KeysHelper.PRODUCTCODE.SUBSCRIPTION, 2.ParseToEnum(KeysHelper.PRODUCTCODE.UNKNOWN));
            // An int with no matching member also gives the default.
            Assert.AreEqual(KeysHelper.PRODUCTCODE.UNKNOWN, 9.ParseToEnum(KeysHelper.PRODUCTCODE.UNKNOWN));
        }
    }
}
