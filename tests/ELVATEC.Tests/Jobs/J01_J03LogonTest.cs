/*
 * Drives the logon screens as a browser would. Browser builds a fresh Context for each simulated
 * visit, installs it as Context.Current and shows Login. Find, TypeAndLogin and Download all act
 * on whatever Context.Current holds, so OpenLogin or LogIn must run before them. Diary checks
 * count t_diary rows written after a key read beforehand, so only rows from the step under test
 * count. The tests cover culture and theme taken from cookies, a successful logon, refusals (two
 * of them with a sys_config row switched on around one attempt and switched off again in finally)
 * and the language combo.
 */
using System.Linq;
using ELVATEC.BL;
using ELVATEC.Modules;
using ELVATEC.Tests.Data;
using ELVATEC.Web.Applications;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Base;
using telnorix.WebGUI.UIPanel;
using Unity;
using Resources = ELVATEC.BL.Resources;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>The browser's part as the host plays it: a new session showing Login, the user typing in LogonModule.</summary>
    internal static class Browser
    {
        /// <summary>
        /// The hard cast throws InvalidCastException if the control found under that name is not a
        /// T.
        /// </summary>
        public static T Find<T>(string name) where T : class
        {
            return (T)Context.Current.Find(name);
        }

        /// <summary>A browser opens the application (with these cookies): the logon form.</summary>
        public static Login OpenLogin(params string[] cookies)
        {
            Context context = new Context();
            // The arguments are read as name, value pairs, so the count must be even:
            // ("USER_CULTURE", "en") sets one cookie, and with no arguments no cookie is set.
            for (int i = 0; i < cookies.Length; i += 2)
                context.Cookies[cookies[i]] = cookies[i + 1];
            // The new context is made current before Login is built and shown, so the form is
            // created within it.
            Context.Current = context;
            Login login = new Login();
            login.Show();
            return login;
        }

        public static void TypeAndLogin(string login, string password)
        {
            Find<TextBox>("txtLoginId").Text = login;
            Find<TextBox>("txtPassword").Text = password;
            Find<Button>("btnLogin").PerformClick();
        }

        /// <summary>Logs in through the logon form; once the session is logged on the host shows Main.</summary>
        public static Main LogIn(string login = "admin", string password = "elvatec")
        {
            Login form = OpenLogin();
            TypeAndLogin(login, password);
            // On failure, the assertion message is the text of lblError, so the test output shows
            // why the login was refused.
            Assert.IsTrue(Context.Current.Session.IsLoggedOn, Find<Label>("lblError").Text);
            // Login is closed and Main is shown by hand, doing what the host does once the session
            // is logged on.
            form.Close();
            Main main = new Main();
            main.Show();
            return main;
        }

        /// <summary>The browser fetches the download the screen last started and saves it in the temp folder under its name.</summary>
        public static string Download()
        {
            // Requests the link opened most recently; Last throws if the screen opened none.
            Context.GatewayResponse response = Context.Current.RequestGateway(Context.Current.OpenedLinks.Last().Key);
            // WriteAllBytes overwrites any file of the same name in the temp folder; deleting the
            // file is left to the caller.
            string saved = System.IO.Path.Combine(System.IO.Path.GetTempPath(), response.FileName);
            System.IO.File.WriteAllBytes(saved, response.Body);
            return saved;
        }

        public static int LastDiaryKey()
        {
            // coalesce returns 0 when t_diary is empty, so the result can always serve as a lower
            // bound for DiaryRows.
            return TestDb.Scalar<int>("SELECT coalesce(max(tdr_key), 0) FROM t_diary");
        }

        public static int DiaryRows(int after, int rowType, string text)
        {
            // Counts only rows with a key strictly greater than after and an exact match on both
            // row type and description.
            return TestDb.Scalar<int>("SELECT count(*)::int FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = @p1 AND tdr_description = @p2",
                after, rowType, text);
        }
    }

    /// <summary>J01 start, J02 log in and its refusals, J03 login language.</summary>
    [TestClass]
    public class J01_J03LogonTest
    {
        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestMethod]
        public void J01_StartShowsLoginInCookieCultureAndTheme()
        {
            // Cookies for both the culture and the theme; the asserts check that the form title,
            // culture, theme and active module all follow from them.
            Login login = Browser.OpenLogin("USER_CULTURE", "en", "USER_THEME", "Default");

            Assert.AreEqual(AppNameDefinition.AppAcronym + " Login", login.Text);
            Assert.AreEqual("en", Context.Current.CurrentUICulture.Name);
            Assert.AreEqual("Default", Context.Current.CurrentTheme);
            Assert.IsInstanceOfType(Browser.Find<BasicWorkplace>("logonWorkplace").ActiveModule, typeof(LogonModule));

            // With no cookie the culture is "it"; the assertion message names the
            // ApplicationCulture appSetting.
            Browser.OpenLogin();
            Assert.AreEqual("it", Context.Current.CurrentUICulture.Name, "appSetting ApplicationCulture");

            Browser.OpenLogin("USER_CULTURE", "zz-?");
            Assert.AreEqual("it", Context.Current.CurrentUICulture.Name, "an unknown cookie culture: the browser's language");
        }

        [TestMethod]
        public void J02_LogInOpensTheSession()
        {
            // The key is read before logging in, so only diary rows written by this login are
            // counted.
            int diary = Browser.LastDiaryKey();
            Browser.OpenLogin();

            Browser.TypeAndLogin("admin", "elvatec");

            Assert.IsTrue(Context.Current.Session.IsLoggedOn);
            ELVATEC.Base.Interfaces.IUser user = UnityHelper.Container.Resolve<ILogonHandler>().CurrentUser;
            Assert.AreEqual("admin", user.Username);
            Assert.IsTrue(Session.GetValidSessionsNumber(user.UserID) > 0);
            // The expected description is the login message formatted with the user's real name,
            // under row type 20000.
            Assert.IsTrue(Browser.DiaryRows(diary, 20000, string.Format(Resources.Login_from_0_login_page, user.UserRealName)) > 0);
        }

        [TestMethod]
        public void J02_LogInRefusals()
        {
            Browser.OpenLogin();
            // Three refused pairs: a wrong password, an unknown user and both fields empty. Each
            // must show the invalid-data message, leave the session logged off and add a row of
            // type 20020.
            foreach (string[] wrong in new[] { new[] { "admin", "wrong" }, new[] { "zzj02_nobody", "elvatec" }, new[] { "", "" } })
            {
                // The key is read anew for each attempt, so each attempt must write its own diary
                // row.
                int diary = Browser.LastDiaryKey();
                Browser.TypeAndLogin(wrong[0], wrong[1]);

                Assert.AreEqual(Resources.Form_login_invalid_data_form_l, Browser.Find<Label>("lblError").Text, wrong[0]);
                Assert.IsTrue(Browser.Find<Panel>("pnlError").Visible);
                Assert.IsFalse(Context.Current.Session.IsLoggedOn);
                Assert.IsTrue(Browser.DiaryRows(diary, 20020, Resources.Form_login_invalid_data_form_l) > 0, wrong[0]);
            }

            int before = Browser.LastDiaryKey();
            // cfg_id 1 is set to '1' only for this attempt; the finally block puts it back to '0'
            // even if the attempt throws, so later tests see the usual setting.
            TestDb.Sql("UPDATE sys_config SET cfg_value = '1' WHERE cfg_id = 1");
            try
            {
                Browser.TypeAndLogin("admin", "elvatec");
            }
            finally
            {
                TestDb.Sql("UPDATE sys_config SET cfg_value = '0' WHERE cfg_id = 1");
            }
            Assert.AreEqual(Resources.Application_Error, Browser.Find<Label>("lblError").Text);
            Assert.IsFalse(Context.Current.Session.IsLoggedOn);
            Assert.IsTrue(Browser.DiaryRows(before, 20020, Resources.mod_msg_LOGONAppError) > 0);

            // An ordinary user is created and cfg_id 54 is switched on only around the attempt;
            // finally restores the setting and removes the user, even when the assertion fails.
            UsersScreens.NewUser("zzj02", "pw02");
            TestDb.Sql("UPDATE sys_config SET cfg_value = '1' WHERE cfg_id = 54");
            try
            {
                Browser.TypeAndLogin("zzj02", "pw02");
                Assert.IsFalse(Context.Current.Session.IsLoggedOn, "test environment: only administrators log in");
            }
            finally
            {
                TestDb.Sql("UPDATE sys_config SET cfg_value = '0' WHERE cfg_id = 54");
                UsersScreens.DeleteUsers(before, "zzj02");
            }
        }

        [TestMethod]
        public void J03_LanguageComboSetsCookieAndCulture()
        {
            Browser.OpenLogin();
            ComboBox combo = Browser.Find<ComboBox>("comboLanguage");
            Assert.IsTrue(combo.Visible);

            foreach (string language in new[] { "de", "it" })
            {
                // Selects the item whose culture name matches; FindIndex gives -1 if the list has
                // no such language.
                combo.SelectedIndex = combo.Items.Cast<telnorix.Application.LanguageOption>().ToList().FindIndex(o => o.Culture.Name == language);

                // Both the response cookie and the current culture must follow each pick; going
                // from "de" back to "it" also covers changing the language a second time.
                Assert.AreEqual(language, Context.Current.HttpContext.Response.Cookies["USER_CULTURE"].Value);
                Assert.AreEqual(language, Context.Current.CurrentUICulture.Name);
            }
        }
    }
}
