using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Base
{
    /// <summary>J31: dotted addresses to hexadecimal and back; invalid input gives an empty string.</summary>
    [TestClass]
    public class IPConversionHelperTest
    {
        [TestMethod]
        public void DottedAndHexRoundTrip()
        {
            // Each octet becomes two upper-case hex digits: 192=C0, 168=A8, 1=01, 10=0A.
            Assert.AreEqual("C0A8010A", IPConversionHelper.DottedtoHex("192.168.1.10"));
            Assert.AreEqual("192.168.1.10", IPConversionHelper.HexToDotted("C0A8010A"));
            // Unparseable input gives an empty string instead of an exception.
            Assert.AreEqual(string.Empty, IPConversionHelper.DottedtoHex("not an address"));
        }
    }
}
