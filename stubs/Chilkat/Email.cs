// Stand-in for Chilkat.Email (ChilkatDotNet45): a plain-text message, sent by MailMan through MailKit.
namespace Chilkat
{
    using MimeKit;

    public class Email : System.IDisposable
    {
        private readonly MimeMessage _message = new MimeMessage();

        public string From { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// This stub always returns true, while Chilkat's AddTo returns false when adding the
        /// recipient fails.
        /// </summary>
        public bool AddTo(string friendlyName, string emailAddress)
        {
            _message.To.Add(new MailboxAddress(friendlyName ?? string.Empty, emailAddress));
            return true;
        }

        internal MimeMessage ToMime()
        {
            _message.From.Clear();
            _message.From.Add(MailboxAddress.Parse(From));
            _message.Subject = Subject ?? string.Empty;
            _message.Body = new TextPart("plain") { Text = Body ?? string.Empty };
            return _message;
        }

        public void Dispose()
        {
            _message.Dispose();
        }
    }
}
