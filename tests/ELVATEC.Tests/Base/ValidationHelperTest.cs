/*
 * Tests ValidationHelper's form-field checks: each case wraps a string in a bare TextBox built by
 * Box, then asserts the verdict or the integer returned. The cases cover numbers, integers with
 * and without the flag that rejects negatives, the two integer getters, empty text and e-mail
 * addresses.
 */
using ELVATEC.Base.Helpers;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Base
{
    /// <summary>J20/J25/J27: the field checks of the forms (numbers, positive integers, non-empty, e-mail).</summary>
    [TestClass]
    public class ValidationHelperTest
    {
        /// <summary>
        /// A TextBox with only Text set, so each check sees nothing but that text.
        /// </summary>
        private static TextBox Box(string text)
        {
            return new TextBox { Text = text };
        }

        [TestMethod]
        public void NumbersAndIntegers()
        {
            Assert.IsTrue(ValidationHelper.CheckNumber(Box("2.5")));
            Assert.IsFalse(ValidationHelper.CheckNumber(Box("due")));
            Assert.IsTrue(ValidationHelper.CheckInteger(Box("25")));
            Assert.IsFalse(ValidationHelper.CheckInteger(Box("2.5")));
            // With the second argument true, "0" passes and "-1" fails, so negatives are rejected
            // and zero is admitted.
            Assert.IsTrue(ValidationHelper.CheckInteger(Box("0"), true));
            Assert.IsFalse(ValidationHelper.CheckInteger(Box("-1"), true));
            Assert.AreEqual(587, ValidationHelper.CheckAndGetInteger(Box("587")));
            // The two getters differ on zero: CheckAndGetInteger gives -1 for "0", while
            // CheckAndGetIntegerValue gives 0 for "0" and -1 for text that is not a number.
            Assert.AreEqual(-1, ValidationHelper.CheckAndGetInteger(Box("0")));
            Assert.AreEqual(0, ValidationHelper.CheckAndGetIntegerValue(Box("0")));
            Assert.AreEqual(-1, ValidationHelper.CheckAndGetIntegerValue(Box("due")));
            // A Label whose text is a valid number still fails, so the verdict depends on the
            // control's type as well as its text.
            Assert.IsFalse(ValidationHelper.CheckNumber(new Label { Text = "1" }));
        }

        [TestMethod]
        public void NotEmptyAndEmail()
        {
            Assert.IsTrue(ValidationHelper.CheckNotEmpty(Box("x")));
            Assert.IsFalse(ValidationHelper.CheckNotEmpty(Box("")));
            Assert.IsTrue(ValidationHelper.CheckEmail("sala.operativa@comune.it"));
            // A domain with no dot is refused.
            Assert.IsFalse(ValidationHelper.CheckEmail("sala.operativa@comune"));
        }
    }
}
