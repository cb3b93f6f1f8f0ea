using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Base
{
    /// <summary>J27: a file size is shown in bytes, KB or MB, whichever is the largest unit reached.</summary>
    [TestClass]
    public class ExtractSizeAndUnitTest
    {
        [TestMethod]
        public void PicksLargestUnit()
        {
            var bytes = new ExtractSizeAndUnit(512);
            Assert.AreEqual(512m, bytes.Size);
            Assert.AreEqual("Bytes", bytes.Unit);
            // 1536 / 1024 = 1.5: the size is a decimal and is not rounded to whole units.
            var kb = new ExtractSizeAndUnit(1536);
            Assert.AreEqual(1.5m, kb.Size);
            Assert.AreEqual("KB", kb.Unit);
            // 3 * 1048576 bytes is exactly 3 MB; each unit is 1024 times the one below it.
            var mb = new ExtractSizeAndUnit(3 * 1048576);
            Assert.AreEqual(3m, mb.Size);
            Assert.AreEqual("MB", mb.Unit);
        }
    }
}
