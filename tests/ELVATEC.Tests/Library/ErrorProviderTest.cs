using System.Drawing;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Library
{
    /// <summary>J32: ELVATEC's error provider marks a control red with a label of the message on its owner form, and clears both.</summary>
    [TestClass]
    public class ErrorProviderTest
    {
        [TestMethod]
        public void SetsAndClearsTheError()
        {
            var form = new Form();
            var phone = new TextBox { Name = "txtPhone" };
            form.Controls.Add(phone);
            var errors = new ELVATEC.Controls.ErrorProvider();
            // The error label is added to this form and named after the control plus "Error", e.g.
            // "txtPhoneError".
            errors.SetOwnerForm(form);

            errors.SetError(phone, "Numero non valido");
            Assert.AreEqual(Color.Red, (Color)phone.BorderColor);
            Assert.AreEqual("Numero non valido", form.Controls[form.Controls.IndexOfKey("txtPhoneError")].Text);

            // An empty message clears the error: the label is removed and the border goes back to
            // RGB(101, 147, 207).
            errors.SetError(phone, string.Empty);
            Assert.IsFalse(form.Controls.ContainsKey("txtPhoneError"));
            Assert.AreEqual(Color.FromArgb(101, 147, 207), (Color)phone.BorderColor);
        }
    }
}
