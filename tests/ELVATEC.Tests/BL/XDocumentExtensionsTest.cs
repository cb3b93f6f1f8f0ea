/*
 * Checks FirstElementCaseInsensitive and ElementsCaseInsensitive on a small parsed document.
 */
using System.Linq;
using System.Xml.Linq;
using ELVATEC.BL.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.BL
{
    /// <summary>J33: the activation server's answer is read whatever the case of its element names.</summary>
    [TestClass]
    public class XDocumentExtensionsTest
    {
        [TestMethod]
        public void ElementsAreFoundIgnoringCase()
        {
            XDocument doc = XDocument.Parse("<Activation><Result>1</Result><date>2026-01-31</date><DATE>x</DATE></Activation>");

            Assert.AreEqual("1", doc.FirstElementCaseInsensitive("ACTIVATION").FirstElementCaseInsensitive("RESULT").Value);
            // Both date and DATE match Date, so the lookup yields every case variant, not just the
            // first.
            Assert.AreEqual(2, doc.Root.ElementsCaseInsensitive("Date").Count());
            // A name with no matching child gives null instead of throwing.
            Assert.IsNull(doc.Root.FirstElementCaseInsensitive("DEACTIVATION"));
        }
    }
}
