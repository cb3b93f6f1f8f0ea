/*
 * Checks TranslationHelper.GetDescription against the Resources type under an Italian culture,
 * expecting a resource text where one exists and otherwise a text derived from the key.
 */
using System.Globalization;
using ELVATEC.BL;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.BL
{
    /// <summary>J20: status texts come from the business layer's resources, else from the key itself.</summary>
    [TestClass]
    public class TranslationHelperTest
    {
        [TestMethod]
        public void TextsComeFromResourcesElseFromTheKey()
        {
            CultureInfo italian = new CultureInfo("it-IT");

            Assert.AreEqual("Absent", TranslationHelper.GetDescription("Unavailable", italian, typeof(Resources)));
            // The expected text is the key with its underscore replaced by a space.
            Assert.AreEqual("IN CHARGE", TranslationHelper.GetDescription("IN_CHARGE", italian, typeof(Resources)));
            Assert.AreEqual("Nessun evento", TranslationHelper.GetDescription("Nessun_evento", italian, typeof(Resources)));
        }
    }
}
