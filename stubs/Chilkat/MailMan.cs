// Stand-in for Chilkat.MailMan (ChilkatDotNet45): SMTP and POP3 sessions through MailKit.
// Timeouts are in seconds; StartTLS / Pop3Stls ask for STARTTLS, SmtpSsl / PopSsl for TLS on connect.
namespace Chilkat
{
    using System;
    using MailKit.Net.Pop3;
    using MailKit.Net.Smtp;
    using MailKit.Security;

    public class MailMan : IDisposable
    {
        private readonly SmtpClient _smtp = new SmtpClient();
        private readonly Pop3Client _pop3 = new Pop3Client();

        public string LastErrorText { get; private set; } = string.Empty;

        /// <summary>
        /// AutoFix is stored but never read in this stub; in Chilkat it sets SmtpSsl or StartTLS
        /// from the SMTP port (465, 587) and PopSsl from the POP3 port (995).
        /// </summary>
        public bool AutoFix { get; set; }

        public int ConnectTimeout { get; set; } = 30;

        public int ReadTimeout { get; set; } = 30;

        public string SmtpHost { get; set; }

        public int SmtpPort { get; set; } = 25;

        public string SmtpUsername { get; set; }

        public string SmtpPassword { get; set; }

        /// <summary>
        /// Here only the value NONE has an effect, by skipping login; Chilkat also uses this
        /// property to pick a mechanism such as LOGIN, PLAIN or CRAM-MD5.
        /// </summary>
        public string SmtpAuthMethod { get; set; } = string.Empty;

        public bool StartTLS { get; set; }

        public bool SmtpSsl { get; set; }

        public string MailHost { get; set; }

        public int MailPort { get; set; } = 110;

        public string PopUsername { get; set; }

        public string PopPassword { get; set; }

        public bool Pop3Stls { get; set; }

        public bool PopSsl { get; set; }

        public bool UnlockComponent(string unlockCode)
        {
            string error;
            bool ok = StandIn.Unlock("MailMan", out error);
            LastErrorText = error;
            return ok;
        }

        internal static SecureSocketOptions Security(bool startTls, bool ssl)
        {
            return ssl ? SecureSocketOptions.SslOnConnect : startTls ? SecureSocketOptions.StartTls : SecureSocketOptions.None;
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

        private void Connect()
        {
            if (_smtp.IsConnected)
                return;
            _smtp.Timeout = ConnectTimeout * 1000;
            _smtp.Connect(SmtpHost, SmtpPort, Security(StartTLS, SmtpSsl));
            _smtp.Timeout = ReadTimeout * 1000;
        }

        private void Login()
        {
            Connect();
            if (!_smtp.IsAuthenticated && !string.IsNullOrEmpty(SmtpUsername) && !string.Equals(SmtpAuthMethod, "NONE", StringComparison.OrdinalIgnoreCase))
                _smtp.Authenticate(SmtpUsername, SmtpPassword ?? string.Empty);
        }

        public bool OpenSmtpConnection()
        {
            return Run(Connect);
        }

        public bool VerifySmtpLogin()
        {
            return Run(Login);
        }

        public bool SendEmail(Email email)
        {
            return Run(() =>
            {
                Login();
                _smtp.Send(email.ToMime());
            });
        }

        public bool CloseSmtpConnection()
        {
            return Run(() =>
            {
                if (_smtp.IsConnected)
                    _smtp.Disconnect(true);
            });
        }

        public bool Pop3BeginSession()
        {
            return Run(() =>
            {
                if (_pop3.IsConnected)
                    _pop3.Disconnect(false);
                _pop3.Timeout = ConnectTimeout * 1000;
                _pop3.Connect(MailHost, MailPort, Security(Pop3Stls, PopSsl));
                _pop3.Timeout = ReadTimeout * 1000;
                _pop3.Authenticate(PopUsername ?? string.Empty, PopPassword ?? string.Empty);
            });
        }

        public int GetMailboxCount()
        {
            int count = -1;
            Run(() => count = _pop3.GetMessageCount());
            return count;
        }

        public bool Pop3EndSession()
        {
            return Run(() =>
            {
                if (_pop3.IsConnected)
                    _pop3.Disconnect(true);
            });
        }

        public void Dispose()
        {
            _smtp.Dispose();
            _pop3.Dispose();
        }
    }
}
