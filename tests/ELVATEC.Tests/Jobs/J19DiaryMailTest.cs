/*
 * Tests that writing certain diary rows sends mail over SMTP and records the outcome, using a
 * one-session SMTP responder on a loopback port. Setup saves the six sys_config values 20 to 25
 * and starts the listener and its Receive task before pointing the config at it. It then creates a
 * user holding function 1 and an open alert. Cleanup locks Chilkat again, restores the config and
 * deletes the data. The first test reads the captured session; the second checks cases where no
 * mail leaves and no success row is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ELVATEC.Data;
using ELVATEC.Tests.Data;
using Gizmox.WebGUI.Forms;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Diary = ELVATEC.BL.Diary;

namespace ELVATEC.Tests.Jobs
{
    /// <summary>J19: a diary row of a type with sdr_send_mail mails the function's users (MailHelper, Chilkat) through the
    /// SMTP server of SystemConfig rows 20–25, here one on 127.0.0.1 that this test starts.</summary>
    [TestClass]
    public class J19DiaryMailTest
    {
        /// <summary>
        /// Original config values by id, so Cleanup can put back whatever the database held.
        /// </summary>
        private Dictionary<int, string> _config;
        private User _user;
        private int _alertId;
        private TcpListener _listener;
        /// <summary>
        /// Completes with the text of the single SMTP session once the client sends QUIT or closes
        /// the connection.
        /// </summary>
        private Task<string> _session;

        [ClassInitialize]
        public static void Init(TestContext testContext)
        {
            TestSession.Start();
        }

        [TestInitialize]
        public void Setup()
        {
            _config = Enumerable.Range(20, 6).ToDictionary(id => id, id => TestDb.Scalar<string>("SELECT cfg_value FROM sys_config WHERE cfg_id = @p0", id));
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint after
            // Start.
            _listener = new TcpListener(IPAddress.Loopback, 0);
            _listener.Start();
            // Started before the config points at the listener, so the server is already accepting
            // when the first mail goes out.
            _session = System.Threading.Tasks.Task.Run(() => Receive(_listener));
            // Values go in order to config ids 20 to 25, host and port first; the last one is the
            // prefix the mail subject carries in the assertion below.
            SetConfig("127.0.0.1", ((IPEndPoint)_listener.LocalEndpoint).Port.ToString(), "elvatec@localhost", "", "0", "[ELVATEC]");
            _user = TestDb.NewUser("zzmail");
            // Function 1 makes the new user a recipient of the alert mail.
            TestDb.Sql("INSERT INTO t_user_functions (ufn_assegnee_id, ufn_ppc_function_id, ufn_date_insert, ufn_manager_id) VALUES (@p0, 1, now(), @p0)", _user.usr_key);
            _alertId = TestDb.Scalar<int>("INSERT INTO t_alerts (tal_date_insert, tal_owner_id, tal_subject, tal_event_location, tal_description, tal_is_draft, tal_status) VALUES (now(), @p0, 'Zz allagamento', 'Via Roma', 'Acqua in strada', 0, 1) RETURNING tal_key", _user.usr_key);
            Chilkat.StandIn.UnlockForTests();
        }

        [TestCleanup]
        public void Cleanup()
        {
            Chilkat.StandIn.LockForTests();
            // Restores all six saved values, empty ones included.
            SetConfig(_config[20], _config[21], _config[22], _config[23], _config[24], _config[25]);
            // Stopping the listener also releases a Receive task still blocked in AcceptTcpClient,
            // as in the test where no mail is sent.
            _listener.Stop();
            // Rows that point at the user go first and the user row last.
            TestDb.Sql("DELETE FROM t_diary WHERE tdr_user_id = @p0", _user.usr_key);
            TestDb.Sql("DELETE FROM t_alerts WHERE tal_key = @p0", _alertId);
            TestDb.Sql("DELETE FROM t_user_functions WHERE ufn_assegnee_id = @p0", _user.usr_key);
            TestDb.Sql("DELETE FROM t_users WHERE usr_key = @p0", _user.usr_key);
        }

        [TestMethod]
        public void ANewAlertRowMailsTheUsersOfTheFunctionAndIsNoted()
        {
            TestSession.LogOn();

            Diary.WriteDiaryLog(2000, DateTime.Now, _user.usr_key, null, _alertId, null, "Nuovo alert");

            // Waits up to ten seconds for the session to end; a timeout means the mail never got
            // through.
            Assert.IsTrue(_session.Wait(10000), "no mail reached the SMTP server");
            string mail = _session.Result;
            // The recipient is the address TestDb.NewUser gave the user with login zzmail.
            StringAssert.Contains(mail, "RCPT TO:<zzmail@example.org>");
            StringAssert.Contains(mail, "Subject: [ELVATEC]Nuova segnalazione");
            StringAssert.Contains(mail, "Oggetto:Zz allagamento");
            // A row of type 100 records the successful send.
            StringAssert.StartsWith(TestDb.Scalar<string>("SELECT tdr_description FROM t_diary WHERE tdr_user_id = @p0 AND tdr_row_type_id = 100", _user.usr_key),
                "Mail inviata con successo");
        }

        [TestMethod]
        public void NoMailForARowTypeWithoutMailWithoutAServerOrWithoutTheChilkatUnlock()
        {
            TestSession.LogOn();
            // This row type sends nothing: the listener still has no session at the end of the
            // test.
            Diary.WriteDiaryLog(2010, DateTime.Now, _user.usr_key, null, _alertId, null, "Alert assegnato");
            // Only config 20, the host, is blanked; with no server the write sends nothing and
            // shows no message.
            SetConfig("");
            Diary.WriteDiaryLog(2000, DateTime.Now, _user.usr_key, null, _alertId, null, "Nuovo alert");
            Assert.AreEqual(0, Context.Current.MessageBoxes.Count);

            // The host is restored; the port set in Setup was never touched.
            SetConfig("127.0.0.1");

            // With Chilkat locked the send fails: one message box, no session within half a second
            // and no type-100 row.
            Chilkat.StandIn.LockForTests();
            Diary.WriteDiaryLog(2000, DateTime.Now, _user.usr_key, null, _alertId, null, "Nuovo alert");

            Assert.AreEqual("Non è stato possibile inviare la mail.", Context.Current.MessageBoxes.Single().Message);
            Assert.IsFalse(_session.Wait(500));
            Assert.AreEqual(0L, TestDb.Scalar<long>("SELECT count(*) FROM t_diary WHERE tdr_user_id = @p0 AND tdr_row_type_id = 100", _user.usr_key));
        }

        private static void SetConfig(params string[] values)
        {
            // Writes values[i] to config id 20 + i, so a shorter list updates only the first ids;
            // SetConfig("") touches id 20 alone.
            for (int i = 0; i < values.Length; i++)
                TestDb.Sql("UPDATE sys_config SET cfg_value = @p0 WHERE cfg_id = @p1", values[i], 20 + i);
        }

        /// <summary>One SMTP session: answers every command, returns the commands and the message text.</summary>
        private static string Receive(TcpListener listener)
        {
            // Serves a single client and returns; the using blocks close the connection.
            using (TcpClient client = listener.AcceptTcpClient())
            using (var reader = new StreamReader(client.GetStream()))
            using (var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
            {
                var received = new System.Text.StringBuilder();
                // The 220 greeting must come first, since an SMTP client waits for it before
                // sending EHLO or HELO.
                writer.WriteLine("220 localhost");
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    received.AppendLine(line);
                    string command = line.ToUpperInvariant();
                    // QUIT gets 221 and ends the session without the 250 below.
                    if (command.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    if (command.StartsWith("DATA"))
                    {
                        // After 354, every line up to the lone dot is message text and is kept in
                        // the result; the 250 below then acknowledges the whole message.
                        writer.WriteLine("354 go on");
                        while ((line = reader.ReadLine()) != null && line != ".") received.AppendLine(line);
                    }
                    // Every other command, EHLO, MAIL FROM and RCPT TO included, is accepted with
                    // 250.
                    writer.WriteLine("250 ok");
                }
                return received.ToString();
            }
        }
    }
}
