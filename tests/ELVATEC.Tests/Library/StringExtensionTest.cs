/*
 * Checks each string extension with one example, including edge cases such as a null prefix and a
 * string shorter than the limit.
 */
using System.Linq;
using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J31: the string extensions: truncating, comparing beginnings, clean file names, printable characters.</summary>
    [TestClass]
    public class StringExtensionTest
    {
        [TestMethod]
        public void StringExtensionsDoWhatTheySay()
        {
            // The 21-character input comes back as 15 characters ending in " ...", while the
            // 4-character "Sala" below is returned unchanged.
            Assert.AreEqual("Evacuazione ...", "Evacuazione zona nord".Truncate(15));
            Assert.AreEqual("Sala", "Sala".Truncate(15));
            Assert.IsTrue("Allerta".StartEq("ALL", System.StringComparison.OrdinalIgnoreCase));
            Assert.IsFalse("Allerta".StartEq(null, System.StringComparison.Ordinal));
            // The tab turns into a space, and the / and ? are dropped.
            Assert.AreEqual("Verbale 12.pdf", "Verbale\t1/2?.pdf".CleanFilename());
            Assert.AreEqual("Sal", "Sala".Left(3));
            // Printable yields printable characters as they are and others as hex codes: the
            // newline as 0xA and è as 0xE8.
            CollectionAssert.AreEqual(new[] { "a", "0xA", "0xE8" }, "a\nè".Printable().ToArray());
            // NotPrintable lists each offending character once, so the second newline does not
            // appear again.
            CollectionAssert.AreEqual(new[] { '\n', 'è' }, "a\nè\n".NotPrintable());
            string random = StringExtension.RandomString(12);
            Assert.IsTrue(random.Length == 12 && random.All(c => c >= 'A' && c <= 'Z'));
        }
    }
}
