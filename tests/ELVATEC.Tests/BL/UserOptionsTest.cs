/*
 * Verifies that UserOptions reads and writes the date and number formats through its private
 * _options dictionary of Option rows keyed by OptionTypes. The instance is built without running
 * any constructor, and two rows are injected by reflection, so no database or session is involved.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using ELVATEC.Base.Enums;
using ELVATEC.BL.UserOptionsConfig;
using ELVATEC.Data;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.BL
{
    /// <summary>J24: the number and date formats are read from and written to the user's option rows.</summary>
    [TestClass]
    public class UserOptionsTest
    {
        [TestMethod]
        public void NumberAndDateFormatsAreParsedFromTheOptionRows()
        {
            Option dateRow = new Option { opt_option_id = (int)OptionTypes.LOCAL_DATE_FORMAT, opt_option_value = "dd/MM/yyyy" };
            Option numberRow = new Option { opt_option_id = (int)OptionTypes.ACCOUNTING_LOCAL_NUMBER_FORMAT, opt_option_value = "NF3" };
            // Marking both rows as freshly loaded lets IsDataChanged start out false.
            dateRow.SetInitialObjectState();
            numberRow.SetInitialObjectState();
            UserOptions options = (UserOptions)FormatterServices.GetUninitializedObject(typeof(UserOptions));
            typeof(UserOptions).GetField("_options", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(options,
                new Dictionary<OptionTypes, Option> { { OptionTypes.LOCAL_DATE_FORMAT, dateRow }, { OptionTypes.ACCOUNTING_LOCAL_NUMBER_FORMAT, numberRow } });

            Assert.AreEqual(LocalNumberFormats.NF3, options.AccLocalNumberFormat_Typed);
            Assert.AreEqual(LocalDateFormats.dd_MM_yyyy, Enum<LocalDateFormats>.ParseSafe(options.AccLocalDateFormat));
            Assert.IsFalse(options.IsDataChanged());

            options.AccLocalDateFormat = "d/M/yy";
            // The date string is stored in its row as given, while an unrecognised number format
            // is expected to read back as NF1.
            options.AccLocalNumberFormat = "unknown";
            Assert.AreEqual("d/M/yy", dateRow.opt_option_value);
            Assert.AreEqual(LocalDateFormats.d_M_yy, Enum<LocalDateFormats>.ParseSafe(options.AccLocalDateFormat));
            Assert.AreEqual(LocalNumberFormats.NF1, options.AccLocalNumberFormat_Typed);
            // The setters wrote into the injected rows, so the options now report a change.
            Assert.IsTrue(options.IsDataChanged());
        }
    }
}
