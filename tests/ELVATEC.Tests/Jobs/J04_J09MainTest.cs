/*
 * Tests the main workplace after logon: which menu entries each user sees, leaving a changed
 * module, the new-activity popup timers, log off and session expiry, the About box and the theme
 * menu. Class setup creates three users whose logins end in a random suffix and gives each a known
 * password. Each run therefore has its own users, and diary counts of exactly one can hold.
 * Helpers read the left menu by walking its controls and tree nodes. They move between modules
 * either by clicking a node or by firing the global load-menu event with a menu id. Cleanup
 * deletes the run's rows through a subquery on those users.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Modules;
using ELVATEC.Tests.Data;
using ELVATEC.Web.Workplaces;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.WebGUI.UIPanel;
using MenuItem = ELVATEC.Data.MenuItem;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J04 main workplace, J05 menu navigation, J06 new-activity polling, J07 log off and expiry, J08 About, J09 theme.</summary>
    [TestClass]
    public class J04_J09MainTest
    {
        private const string Password = "elvatec";
        /// <summary>
        /// Six hex digits of a Guid in N format, which has no hyphens. For example "a1b2c3" gives
        /// the logins zzj04a1b2c3, zzj06a1b2c3 and zzj07a1b2c3.
        /// </summary>
        private static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 6);

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
            foreach (string login in new[] { "zzj04", "zzj06", "zzj07" })
                TestDb.Sql("UPDATE t_users SET usr_password = @p0 WHERE usr_key = @p1", PasswordHelper.GenerateSaltPW(Password), TestDb.NewUser(login + Run).usr_key);
        }

        [ClassCleanup]
        public static void Cleanup()
        {
            // '_' is the LIKE single-character wildcard, so 'zzj0_' plus Run matches this run's
            // three logins and none from other runs.
            string users = "(SELECT usr_key FROM t_users WHERE usr_login LIKE 'zzj0_" + Run + "')";
            // J06's alert is found by its subject, which holds the login.
            TestDb.Sql("DELETE FROM t_alerts WHERE tal_subject = @p0", "zzj06" + Run);
            TestDb.Sql("DELETE FROM t_user_functions WHERE ufn_assegnee_id IN " + users);
            TestDb.Sql("DELETE FROM t_sessions WHERE ses_user_id IN " + users);
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_user_id IN " + users);
            // Users go last. Every delete before this one except the alert delete finds its rows
            // through the users subquery, which would be empty once t_users is cleared.
            TestDb.Sql("DELETE FROM t_users WHERE usr_key IN " + users);
        }

        private static IAppModuleVisual ActiveModule
        {
            // The module shown in the main workplace panel. It changes after each navigation.
            get { return Browser.Find<IAppWorkplace>("panelWorkplace").ActiveModule; }
        }

        /// <summary>The left menu's entries: its tabs and the nodes of their trees.</summary>
        private static List<IAppMenuItem> MenuEntries()
        {
            var found = new List<IAppMenuItem>();
            // Both lambdas are declared null first, so each can call itself and the other
            // recursively.
            Action<Control> walk = null;
            Action<TreeNodeCollection> nodes = null;
            // Each tree node is cast to IAppMenuItem and added before its children, so a parent
            // comes before its subtree in the list.
            nodes = c => { foreach (TreeNode n in c) { found.Add((IAppMenuItem)n); nodes(n.Nodes); } };
            walk = c =>
            {
                if (c is IAppMenuItem) found.Add((IAppMenuItem)c);
                if (c is TreeView) nodes(((TreeView)c).Nodes);
                // ToArray copies the child list before the recursion walks it.
                foreach (Control child in c.Controls.ToArray()) walk(child);
            };
            walk(Browser.Find<Control>("treeMenu1"));
            return found;
        }

        private static int MenuKey(object entry)
        {
            // as gives null for entries whose CustomData is not a MenuItem. Those entries report
            // key 0.
            MenuItem item = ((IAppMenuItem)entry).MenuEntryDefinition.CustomData as MenuItem;
            return item == null ? 0 : item.smi_key;
        }

        private static int[] MenuKeys()
        {
            return MenuEntries().Select(MenuKey).ToArray();
        }

        private static void ClickMenu(string id)
        {
            // Single throws if no node, or more than one node, has that ID.
            TreeNode node = MenuEntries().OfType<TreeNode>().Single(n => ((IAppMenuItem)n).MenuEntryDefinition.ID == id);
            node.TreeView.PerformNodeClick(node);
        }

        private static void Navigate(int menuId)
        {
            // The id is cast to MenuIDS and loaded through the global event, without touching the
            // tree.
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)menuId));
        }

        private static Timer Timer(string name)
        {
            // Looked up by timer name with Single, so a missing or duplicated timer fails the
            // test.
            return Context.Current.FindTimers().Single(t => t.Key == name).Value;
        }

        [TestMethod]
        public void J04_MainWorkplaceMenuUserAndToDoList()
        {
            // This user must see menu keys 10, 40, 52 and 60 but none of 20, 21, 51, 53 and 56.
            Browser.LogIn("zzj04" + Run, Password);

            Assert.IsInstanceOfType(Browser.Find<BasicWorkplace>("workplace").ActiveModule, typeof(MainWorkplace));
            StringAssert.EndsWith(Browser.Find<Label>("labelLogon").Text, "zzj04" + Run);
            Assert.IsInstanceOfType(ActiveModule, typeof(ToDoList));
            CollectionAssert.IsSubsetOf(new[] { 10, 40, 52, 60 }, MenuKeys());
            Assert.IsFalse(MenuKeys().Intersect(new[] { 20, 21, 51, 53, 56 }).Any(), "capabilities 10, 20, 30 refused");

            // A new logon as admin in a new Context. Its menu must show the entries refused above.
            Browser.LogIn();
            CollectionAssert.IsSubsetOf(new[] { 20, 21, 51, 53, 56 }, MenuKeys());
        }

        [TestMethod]
        public void J05_LeavingChangedModuleAsksSaveDiscardCancel()
        {
            Browser.LogIn();
            Navigate(52);
            Assert.IsInstanceOfType(ActiveModule, typeof(MyAccountGeneral));
            // Kept so that, after the change is discarded, the stored number can be checked as
            // unchanged.
            string mobile = Browser.Find<TextBox>("txtMobileNumber").Text;
            Browser.Find<TextBox>("txtMobileNumber").Text = "zzj05";

            // Moving to menu 42 while MyAccountGeneral holds an unsaved change must ask before
            // leaving.
            Navigate(42);
            MessageBoxWindow question = Context.Current.MessageBoxes.Last();
            Assert.AreEqual(MessageBoxButtons.YesNoCancel, question.Buttons);
            question.Answer(DialogResult.Cancel);
            Assert.IsInstanceOfType(ActiveModule, typeof(MyAccountGeneral));
            // After Cancel, the tree's selected node must again be the entry with key 52, not the
            // one that was requested.
            Assert.AreEqual(52, MenuKey(MenuEntries().OfType<TreeNode>().First(n => MenuKey(n) == 52).TreeView.SelectedNode), "menu back on the module");

            Navigate(42);
            Context.Current.MessageBoxes.Last().Answer(DialogResult.No);
            Assert.IsInstanceOfType(ActiveModule, typeof(MyAccountOptions));
            // coalesce maps a NULL column to '', so a null text box value is compared as empty.
            Assert.AreEqual(mobile ?? string.Empty, TestDb.Scalar<string>("SELECT coalesce(usr_mobile_number, '') FROM t_users WHERE usr_login = 'admin'"));
        }

        [TestMethod]
        public void J06_TickShowsNewActivities()
        {
            int user = TestDb.Scalar<int>("SELECT usr_key FROM t_users WHERE usr_login = @p0", "zzj06" + Run);
            // Function 1 for the user and one alert with status 1 that he owns give the poll
            // something new to report.
            TestDb.Sql("INSERT INTO t_user_functions (ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id) VALUES (@p0, 1, now(), @p0)", user);
            TestDb.Sql("INSERT INTO t_alerts (tal_date_insert, tal_owner_id, tal_status, tal_subject, tal_is_draft) VALUES (now(), @p0, 1, @p1, 0)", user, "zzj06" + Run);
            Browser.LogIn("zzj06" + Run, Password);
            Navigate(52);

            // The tick is fired by hand instead of waiting for the timer's interval.
            Assert.IsTrue(Timer("tmrGetToDo").PerformTick());

            Panel popup = Browser.Find<Panel>("pnlNewActivitiesDiv");
            Assert.IsTrue(popup.Visible);
            // Accepts either the one-activity sentence or the sentence with a number, so the exact
            // count is not fixed.
            StringAssert.Matches(Browser.Find<Label>("lblWarningDivText").Text, new Regex("^(C'è una nuova attività|Ci sono \\d+ nuove attività)$"));
            StringAssert.Matches(MenuEntries().First(e => MenuKey(e) == 10).MenuEntryDefinition.Name,
                new Regex("^Attività pendenti \\d+$"));
            // The close timer must hide the popup on its own tick.
            Assert.IsTrue(Timer("tmrCloseAlertDiv").PerformTick());
            Assert.IsFalse(popup.Visible, "closes itself");

            // A second poll before the close button is clicked. The click must hide the popup and
            // stop the close timer.
            Timer("tmrGetToDo").PerformTick();
            Browser.Find<PictureBox>("pbxNewActivitiesClose").PerformClick();
            Assert.IsFalse(popup.Visible, "closes on click");
            Assert.IsFalse(Timer("tmrCloseAlertDiv").Enabled);
        }

        [TestMethod]
        public void J07_LogOffAndSessionExpiry()
        {
            int user = TestDb.Scalar<int>("SELECT usr_key FROM t_users WHERE usr_login = @p0", "zzj07" + Run);
            Browser.LogIn("zzj07" + Run, Password);

            // Logs off through the menu node, as a user does.
            ClickMenu("mnu_Logout");

            Assert.IsFalse(Context.Current.Session.IsLoggedOn);
            Assert.IsTrue(Context.Current.IsAbandoned && Context.Current.RedirectUrl != null, "the browser opens Login again");
            // Logging off must leave no t_sessions rows for the user and exactly one diary row of
            // type 20010.
            Assert.AreEqual(0, TestDb.Scalar<int>("SELECT count(*)::int FROM t_sessions WHERE ses_user_id = @p0", user));
            Assert.AreEqual(1, TestDb.Scalar<int>("SELECT count(*)::int FROM t_diary WHERE tdr_user_id = @p0 AND tdr_row_type_id = 20010", user));

            Browser.LogIn("zzj07" + Run, Password);
            // The session rows are deleted behind the application's back, so the next navigation
            // must notice the expiry.
            TestDb.Sql("DELETE FROM t_sessions WHERE ses_user_id = @p0", user);
            Navigate(52);
            MessageBoxWindow warning = Context.Current.MessageBoxes.Last();
            Assert.AreEqual("Sessione scaduta", warning.Text);
            // After OK, the session must be logged off, with one diary row of type 20030.
            warning.Answer(DialogResult.OK);

            Assert.IsFalse(Context.Current.Session.IsLoggedOn);
            Assert.AreEqual(1, TestDb.Scalar<int>("SELECT count(*)::int FROM t_diary WHERE tdr_user_id = @p0 AND tdr_row_type_id = 20030", user));
        }

        [TestMethod]
        public void J08_AboutShowsNameAndVersion()
        {
            Browser.LogIn();

            ClickMenu("mnu_About");

            // Single: exactly one About form must be open.
            AboutGeneral about = Context.Current.OpenForms.OfType<AboutGeneral>().Single();
            Assert.AreEqual(ELVATEC.BL.AppNameDefinition.AppName, Browser.Find<Label>("lblApplicationName").Text);
            Assert.AreEqual("1.0.5661.10689", Browser.Find<Label>("lblAppVersion").Text);
            Assert.AreEqual("Informazioni su " + ELVATEC.BL.AppNameDefinition.AppName, about.Text);
            Browser.Find<Button>("btnClose").PerformClick();
            // Close must remove the form from the context's open forms.
            Assert.IsFalse(Context.Current.OpenForms.Contains(about));
        }

        [TestMethod]
        public void J09_ThemeMenuSetsThemeAndCookie()
        {
            Browser.LogIn();

            // The theme entry must set both the current theme and the USER_THEME cookie that a
            // later OpenLogin can pass back.
            ClickMenu("mnu_Default");

            Assert.AreEqual("Default", Context.Current.CurrentTheme);
            Assert.AreEqual("Default", Context.Current.HttpContext.Response.Cookies["USER_THEME"].Value);
        }
    }
}
