/*
 * Tests the personal data, password and options screens for user zzj24, who is created with
 * password "vecchia" and logged on with it. The first test saves e-mail and mobile and checks
 * t_users and diary 5010. It then changes the password through the dialog and logs on with the new
 * one. Finally it picks the second date format, logs on again and checks the format used in the
 * report date. The second test checks that each invalid input gets its own error and changes
 * nothing stored. Cleanup deletes the user and the diary rows after the recorded key.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ELVATEC.Data;
using ELVATEC.Modules;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J24: MyAccountGeneral (menu Il mio account / Dati personali) saves e-mail and mobile (diary 5010) and opens
    /// MyAccountPassword; the new password is the one of the next login; MyAccountOptions (Opzioni) saves the date format
    /// in t_options and the screens use it.</summary>
    [TestClass]
    public class J24MyAccountTest
    {
        private int _diary;
        private User _user;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            _diary = Browser.LastDiaryKey();
            _user = UsersScreens.NewUser("zzj24", "vecchia", userManager: 1);
            TestSession.LogOn("zzj24", "vecchia");
        }

        [TestCleanup]
        public void Cleanup()
        {
            UsersScreens.DeleteUsers(_diary, "zzj24");
        }

        /// <summary>
        /// Needs the MyAccountPassword dialog to be open already, by clicking btnChangePW; it finds
        /// that dialog by name and clicks its own save button.
        /// </summary>
        private static void ChangePassword(string oldPassword, string newPassword, string confirm)
        {
            UsersScreens.Type("txtOldPassword", oldPassword);
            UsersScreens.Type("txtNewPassword", newPassword);
            UsersScreens.Type("txtConfirmPassword", confirm);
            Browser.Find<MyAccountPassword>("MyAccountPassword").Controls["btnSave"].PerformClick();
        }

        [TestMethod]
        public void J24_SaveContactsChangePasswordAndDateFormat()
        {
            UsersScreens.Open(52);
            UsersScreens.Type("txtEmailAddress", "mario.rossi@example.org");
            UsersScreens.Type("txtMobileNumber", "3339998877");
            UsersScreens.Click("btnSave");
            Assert.AreEqual("mario.rossi@example.org|3339998877", TestDb.Scalar<string>("SELECT usr_email || '|' || usr_mobile_number FROM t_users WHERE usr_key = @p0", _user.usr_key));
            // The diary text holds each change as old==>new: the e-mail given at creation and an
            // empty old mobile number.
            Assert.AreEqual(1, UsersScreens.DiaryRows(_diary, 5010, "%(login: zzj24) ha cambiato i propri dati personali.%Email:zzj24@example.org==>mario.rossi@example.org%Cellulare:==>3339998877%"));

            UsersScreens.Click("btnChangePW");
            ChangePassword("vecchia", "nuova", "nuova");
            // A valid change closes the dialog, so no MyAccountPassword form is left open.
            Assert.IsFalse(Context.Current.OpenForms.OfType<MyAccountPassword>().Any(), "the dialog closes");
            // Logging on with "nuova" is what shows that the new password was stored.
            TestSession.LogOn("zzj24", "nuova");

            UsersScreens.Open(42);
            Browser.Find<ComboBox>("cboDateFormat").SelectedIndex = 1;
            UsersScreens.Click("btnSave");
            // The second entry of the combo is stored as "d/M/yy" under option id 4 for this user.
            Assert.AreEqual("d/M/yy", TestDb.Scalar<string>("SELECT opt_option_value FROM t_options WHERE opt_user_id = @p0 AND opt_option_id = 4", _user.usr_key));
            // The test logs on again before opening the report, so the screen reads the saved
            // option; the pattern then expects day and month of one or two digits and a two-digit
            // year.
            TestSession.LogOn("zzj24", "nuova");
            UsersScreens.Open(54);
            StringAssert.Matches(Browser.Find<Label>("lblReportDate").Text, new Regex(@"^Data generazione: \d{1,2}/\d{1,2}/\d\d \d\d:\d\d:\d\d$"));
        }

        [TestMethod]
        public void J24_InvalidEmailAndWrongOrUnconfirmedPasswordsAreRefused()
        {
            UsersScreens.Open(52);
            UsersScreens.Type("txtEmailAddress", "non-una-mail");
            UsersScreens.Click("btnSave");
            // The bad address is refused, and the next line shows that the stored e-mail is still
            // the one given at creation.
            Assert.AreEqual("Error: field EMAIL is incorrect", UsersScreens.Error("txtEmailAddress"));
            Assert.AreEqual("zzj24@example.org", TestDb.Scalar<string>("SELECT usr_email FROM t_users WHERE usr_key = @p0", _user.usr_key));

            UsersScreens.Click("btnChangePW");
            ChangePassword("sbagliata", "nuova", "nuova");
            Assert.AreEqual("Error: field Old Password is incorrect", UsersScreens.Error("txtOldPassword"));
            ChangePassword("vecchia", "", "");
            Assert.AreEqual("Error: field New Password is required", UsersScreens.Error("txtNewPassword"));
            // After this mismatch the old-password error is gone (next lines), so the errors are
            // worked out again on every save.
            ChangePassword("vecchia", "nuova", "nuovo");
            Assert.AreEqual("Error: you haven't correctly CONFIRMED the new password", UsersScreens.Error("txtConfirmPassword"));
            Assert.IsNull(UsersScreens.Error("txtOldPassword"));
            // Logging on with the old password at the end shows that none of the refused attempts
            // changed it.
            TestSession.LogOn("zzj24", "vecchia");
        }
    }
}
