using ELVATEC.Base.Helpers;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Base
{
    /// <summary>J26: row 1 of the PMV sign is centred between stars to 24 characters.</summary>
    [TestClass]
    public class SiicatFormatterTest
    {
        [TestMethod]
        public void FormatCentresCollapsesSpacesAndCuts()
        {
            // Runs of spaces collapse to one, and stars pad both sides so the row is exactly 24
            // characters long.
            Assert.AreEqual("**** ALLERTA METEO **** ", SiicatFormatter.Format("  ALLERTA   METEO ", 24));
            // Text longer than 24 characters is cut, with no stars.
            Assert.AreEqual("CHIUSURA STRADA PROVINCI", SiicatFormatter.Format("CHIUSURA STRADA PROVINCIALE 12", 24));
        }
    }
}
