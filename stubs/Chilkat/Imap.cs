// Stand-in for Chilkat.Imap (ChilkatDotNet45): an IMAP session through MailKit (timeouts in seconds).
namespace Chilkat
{
    using System;
    using MailKit;
    using MailKit.Net.Imap;

    public class Imap : IDisposable
    {
        private readonly ImapClient _client = new ImapClient();
        private IMailFolder _folder;

        public string LastErrorText { get; private set; } = string.Empty;

        public int Port { get; set; } = 143;

        public int ConnectTimeout { get; set; } = 30;

        public int ReadTimeout { get; set; } = 30;

        /// <summary>
        /// AutoFix is stored but never read in this stub; in Chilkat it sets Ssl for port 993 and
        /// clears it for port 143 when connecting.
        /// </summary>
        public bool AutoFix { get; set; }

        public bool StartTls { get; set; }

        public bool Ssl { get; set; }

        public int NumMessages
        {
            get { return _folder == null ? 0 : _folder.Count; }
        }

        public bool UnlockComponent(string unlockCode)
        {
            string error;
            bool ok = StandIn.Unlock("Imap", out error);
            LastErrorText = error;
            return ok;
        }

        private bool Run(Action action)
        {
            try
            {
                action();
                LastErrorText = string.Empty;
                return true;
            }
            catch (Exception e)
            {
                LastErrorText = e.Message;
                return false;
            }
        }

        public bool Connect(string hostname)
        {
            return Run(() =>
            {
                if (_client.IsConnected)
                    _client.Disconnect(false);
                _client.Timeout = ConnectTimeout * 1000;
                _client.Connect(hostname, Port, MailMan.Security(StartTls, Ssl));
                _client.Timeout = ReadTimeout * 1000;
            });
        }

        public bool Login(string login, string password)
        {
            return Run(() => _client.Authenticate(login, password));
        }

        public bool SelectMailbox(string mailbox)
        {
            return Run(() =>
            {
                var folder = string.Equals(mailbox, "INBOX", StringComparison.OrdinalIgnoreCase) ? _client.Inbox : _client.GetFolder(mailbox);
                // The folder is opened read-only in this stub; Chilkat's SelectMailbox selects it
                // read-write, ExamineMailbox being its read-only call.
                folder.Open(FolderAccess.ReadOnly);
                _folder = folder;
            });
        }

        public bool Logout()
        {
            return Run(() =>
            {
                if (_client.IsConnected)
                    _client.Disconnect(true);
            });
        }

        public bool Disconnect()
        {
            return Run(() =>
            {
                if (_client.IsConnected)
                    _client.Disconnect(false);
            });
        }

        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
