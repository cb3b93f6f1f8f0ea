/*
 * Drives the mail server screen against a small SMTP server started inside the test process. Setup
 * logs on, keeps the five sys_config values with ids 20 to 24, records the last diary key, and
 * opens the screen through the main form and a menu load event. Cleanup locks Chilkat.StandIn
 * again, writes the five values back and deletes the diary 6000 rows added since. The first test
 * saves valid settings, checks what is stored and written to the diary, and confirms that saving
 * again without changes adds no diary row. It then shows the connection test failing until
 * UnlockForTests is called and logging in after it. The second test checks the field errors and a
 * refused login.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J25: the mail server screen (menu "Server di posta") saves the SMTP settings, the password encrypted by the
    /// Crypt stand-in, writes diary 6000 and tests the connection through MailHelper (behind the Chilkat unlock).</summary>
    [TestClass]
    public class J25MailServerTest
    {
        /// <summary>
        /// _saved[i] holds cfg_id 20 + i; the tests compare index 0 with the server and index 1
        /// with the port.
        /// </summary>
        private string[] _saved;
        private int _lastDiary;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            TestSession.LogOn();
            _saved = new string[5];
            for (int i = 0; i < 5; i++)
                _saved[i] = TestDb.Scalar<string>("SELECT cfg_value FROM sys_config WHERE cfg_id = @p0", 20 + i);
            _lastDiary = Browser.LastDiaryKey();
            new ELVATEC.Web.Applications.Main().Show();
            GlobalEvents.FireLoadMenuItemByID(null, new LoadMenuParams((MenuIDS)56));
        }

        [TestCleanup]
        public void Cleanup()
        {
            // The first test expects the connection test to fail with CANNOT_UNLOCK at the start,
            // so an unlock left over from an earlier test has to be undone.
            Chilkat.StandIn.LockForTests();
            for (int i = 0; i < 5; i++)
                TestDb.Sql("UPDATE sys_config SET cfg_value = @p1 WHERE cfg_id = @p0", 20 + i, _saved[i]);
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = 6000", _lastDiary);
        }

        [TestMethod]
        public void SavesSettingsAndPasswordWritesDiaryAndTestsTheConnection()
        {
            // The server accepts only this login and password; disposing it stops the listener.
            using (var smtp = new SmtpServer("ops@example.org", "S3greta!"))
            {
                Type("txtServer", "127.0.0.1");
                Type("txtPortNumber", smtp.Port.ToString());
                Type("txtLogin", "ops@example.org");
                Type("txtPassword", "S3greta!");
                Browser.Find<ComboBox>("cboConnection").SelectedIndex = 0;
                Browser.Find<Button>("btnSave").PerformClick();

                Assert.AreEqual("127.0.0.1", Cfg(20));
                Assert.AreEqual(smtp.Port.ToString(), Cfg(21));
                // Picking index 0 in cboConnection is expected to store "0" under id 24.
                Assert.AreEqual("0", Cfg(24));
                // Id 23 must hold something, but not the plain password.
                Assert.IsTrue(Cfg(23).Length > 0 && !Cfg(23).Contains("S3greta"), "stored encrypted");
                string diary = TestDb.Scalar<string>("SELECT tdr_description FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = 6000", _lastDiary);
                // The diary records the old server value ==> the new one, along with a note that
                // the password was changed.
                StringAssert.Contains(diary, "Server:" + _saved[0] + "==>127.0.0.1");
                StringAssert.Contains(diary, "Password modificata");

                // Cancel reloads the fields from storage, so the password box shows the stored
                // value decrypted.
                Browser.Find<Button>("btnCancel").PerformClick();
                Assert.AreEqual("S3greta!", Browser.Find<TextBox>("txtPassword").Text, "read back decrypted");
                Browser.Find<Button>("btnSave").PerformClick();
                // Saving unchanged values adds no diary row, so the count stays at the single row
                // from the first save.
                Assert.AreEqual(1, TestDb.Scalar<int>("SELECT count(*)::int FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = 6000", _lastDiary), "nothing changed, no diary");

                Browser.Find<Button>("btnTestConnection").PerformClick();
                // Before the unlock, the result shows the CANNOT_UNLOCK code followed by
                // "MailMan.UnlockComponent".
                StringAssert.Contains(Browser.Find<HtmlBox>("htmbConnectionResult").Html,
                    string.Format("Test connection error {0}: {1}", (int)MailHelper.ERRORCODES.CANNOT_UNLOCK, "MailMan.UnlockComponent"));

                Chilkat.StandIn.UnlockForTests();
                Browser.Find<Button>("btnTestConnection").PerformClick();
                Assert.AreEqual("Test connection successfull", Context.Current.MessageBoxes[0].Message);
                // On success the server records the login as "user/password".
                Assert.AreEqual("ops@example.org/S3greta!", smtp.LoggedIn);
            }
        }

        [TestMethod]
        public void RefusesMissingServerBadPortsAndWrongCredentials()
        {
            Type("txtServer", string.Empty);
            // An empty server and a non-numeric port are both reported by the same save.
            Type("txtPortNumber", "abc");
            Browser.Find<Button>("btnSave").PerformClick();
            Assert.AreEqual("Error: field SERVER is required", Browser.Find<Label>("txtServerError").Text);
            Assert.AreEqual("Error: PORT NUMBER must be an integer", Browser.Find<Label>("txtPortNumberError").Text);

            // "-5" parses as an integer but is refused with the resource message; the stored
            // server and port stay as saved.
            Type("txtPortNumber", "-5");
            Browser.Find<Button>("btnSave").PerformClick();
            Assert.AreEqual(ELVATEC.BL.Resources.PORT_NUMBER_must_be_greater_th, Browser.Find<Label>("txtPortNumberError").Text);
            Assert.AreEqual(_saved[0], Cfg(20));
            Assert.AreEqual(_saved[1], Cfg(21));

            using (var smtp = new SmtpServer("ops@example.org", "S3greta!"))
            {
                Chilkat.StandIn.UnlockForTests();
                Type("txtServer", "127.0.0.1");
                Type("txtPortNumber", smtp.Port.ToString());
                Type("txtLogin", "ops@example.org");
                // With the wrong password the server answers 535, the screen shows CANNOT_LOGIN
                // with empty detail text, and LoggedIn stays null.
                Type("txtPassword", "sbagliata");
                Browser.Find<ComboBox>("cboConnection").SelectedIndex = 0;
                Browser.Find<Button>("btnTestConnection").PerformClick();
                StringAssert.Contains(Browser.Find<HtmlBox>("htmbConnectionResult").Html,
                    string.Format("Test connection error {0}: {1}", (int)MailHelper.ERRORCODES.CANNOT_LOGIN, string.Empty));
                Assert.IsNull(smtp.LoggedIn);
            }
            // Nothing was saved in this test, so there is no diary 6000 row.
            Assert.AreEqual(0, TestDb.Scalar<int>("SELECT count(*)::int FROM t_diary WHERE tdr_key > @p0 AND tdr_row_type_id = 6000", _lastDiary));
        }

        private static void Type(string name, string text)
        {
            Browser.Find<TextBox>(name).Text = text;
        }

        private static string Cfg(int id)
        {
            // Each call reads the current value again from the database.
            return TestDb.Scalar<string>("SELECT cfg_value FROM sys_config WHERE cfg_id = @p0", id);
        }

        /// <summary>A minimal SMTP server on 127.0.0.1 that accepts AUTH PLAIN with one user.</summary>
        private sealed class SmtpServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system choose a free port; Port reads the chosen one from
            /// LocalEndpoint after Start.
            /// </summary>
            private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly string _credentials;

            public SmtpServer(string user, string password)
            {
                // The expected AUTH PLAIN payload: an empty authorization id, NUL, user, NUL,
                // password. It is compared whole against the decoded payload.
                _credentials = "\0" + user + "\0" + password;
                _listener.Start();
                // A background thread does not keep the test process alive while it is blocked in
                // AcceptTcpClient.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

            /// <summary>
            /// Set on the serve thread when a login succeeds and read by the test thread; null
            /// until then.
            /// </summary>
            public string LoggedIn { get; private set; }

            private void Serve()
            {
                try
                {
                    // Serves one client at a time; after QUIT or a closed connection the loop goes
                    // back to accepting.
                    while (true)
                        using (TcpClient client = _listener.AcceptTcpClient())
                        using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                        using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                        {
                            writer.WriteLine("220 localhost ESMTP");
                            for (string line; (line = reader.ReadLine()) != null;)
                            {
                                string[] words = line.Split(' ');
                                string verb = words[0].ToUpperInvariant();
                                // The EHLO reply has two lines, "250-" to continue and "250 AUTH
                                // PLAIN" to end, and advertises only PLAIN.
                                if (verb == "EHLO") writer.Write("250-localhost\r\n250 AUTH PLAIN\r\n");
                                else if (verb == "AUTH")
                                {
                                    // With just "AUTH PLAIN" the payload comes on the next line
                                    // after a "334 " prompt; with "AUTH PLAIN <base64>" the third
                                    // word is the payload.
                                    if (words.Length < 3) writer.WriteLine("334 ");
                                    string given = Encoding.UTF8.GetString(Convert.FromBase64String(words.Length < 3 ? reader.ReadLine() : words[2]));
                                    bool ok = given == _credentials;
                                    if (ok) LoggedIn = given.Substring(1).Replace('\0', '/');
                                    writer.WriteLine(ok ? "235 2.7.0 Authentication successful" : "535 5.7.8 Authentication failed");
                                }
                                else if (verb == "QUIT")
                                {
                                    writer.WriteLine("221 Bye");
                                    break;
                                }
                                else writer.WriteLine("250 OK");
                            }
                        }
                }
                catch (Exception)
                {
                    // the listener was stopped
                }
            }

            public void Dispose()
            {
                // Stopping the listener makes the blocked AcceptTcpClient throw, which ends Serve
                // in its catch.
                _listener.Stop();
            }
        }
    }
}
