/*
 * Tests IMAP, POP3 and SMTP mail accounts and sends email through the Chilkat mail components,
 * reporting each outcome as an ERRORCODES value plus the component's LastErrorText. Each public
 * static method creates its own Chilkat object, unlocks it, rejects a negative port, maps
 * CONNECTION_TYPE onto the component's STARTTLS and implicit-SSL switches, and then runs its
 * server steps in order, stopping at the first failure. With TLS_IF_AVAIL the server step is first
 * tried with STARTTLS and retried once without it if that fails. No state is shared between calls,
 * and every method closes and disposes its object before returning.
 */
using System.Collections.Generic;
using Chilkat;

namespace ELVATEC.Base.Helpers
{
    public class MailHelper
    {
        /// <summary>
        /// Result codes for every method here. OK is zero, argument checks sit in 1-100 and
        /// protocol-step failures start at 101, so a value above 100 means the server step failed
        /// rather than the arguments.
        /// </summary>
        public enum ERRORCODES
        {
            //----------------------
            // Generic errors
            // positive 1-100
            //----------------------
            WRONG_PORT = 1,
            /// <summary>
            /// Set by the switch default, that is, when the value passed is not one of the four
            /// defined CONNECTION_TYPE members, such as (CONNECTION_TYPE)7.
            /// </summary>
            WRONG_CONNECTION_TYPE = 2,
            WRONG_AUTH_METHOD = 3,
            //----------------------
            // SUCCESS
            //----------------------
            OK = 0,
            //----------------------
            // IMAP ERRORS
            //----------------------
            CANNOT_UNLOCK = 101,
            /// <summary>
            /// With TLS_IF_AVAIL this is returned only after both the STARTTLS attempt and the
            /// plain retry have failed.
            /// </summary>
            CANNOT_CONNECT = 102,
            /// <summary>
            /// Returned by the IMAP Login step and by VerifySmtpLogin in the SMTP test.
            /// </summary>
            CANNOT_LOGIN = 103,
            CANNOT_SELECT_MAILBOX = 104,
            //----------------------
            // POP3 ERRORS
            //----------------------
            CANNOT_COUNT_MSGS = 105,
            //----------------------
            // SMTP ERRORS
            //----------------------
            CANNOT_SEND_EMAIL = 106
        }
        
        /// <summary>
        /// The numeric values 0-3 double as indexes into the connName array in TestSMTPConnection,
        /// so their order must stay aligned with that array.
        /// </summary>
        public enum CONNECTION_TYPE
        {
            PLAIN = 0,
            /// <summary>
            /// Configured exactly like TLS. The only difference is the plain retry each method
            /// makes after a failed first attempt.
            /// </summary>
            TLS_IF_AVAIL = 1,
            TLS = 2,
            SSL = 3
        }

        /// <summary>
        /// Values overlap across protocols: POP3_LOGIN, IMAP_LOGIN, SMTP_LOGIN and LOGIN all equal
        /// 1, and SMTP_NONE equals DEFAULT_CREDENTIALS at 0, so a value alone cannot tell which
        /// protocol's method was meant.
        /// </summary>
        public enum AUTHENTICATION_METHOD
        {
            // POP3
            POP3_LOGIN = 1,
            POP3_APOP = 2,
            POP3_SPA = 3,
            // IMAP
            IMAP_LOGIN = 1,
            IMAP_PLAIN = 2,
            IMAP_NTLM = 3,
            IMAP_CRAM_MD5 = 4,
            // SMTP
            SMTP_NONE = 0,
            SMTP_LOGIN = 1,
            SMTP_PLAIN = 2,
            SMTP_NTLM = 3,
            SMTP_CRAM_MD5 = 4,
            // SMTP (callers)
            DEFAULT_CREDENTIALS = SMTP_NONE,
            LOGIN = SMTP_LOGIN
        }

        /// <summary>
        /// Default values for the connTimeout and readTimeout parameters of all four methods,
        /// copied into the component's ConnectTimeout and ReadTimeout.
        /// </summary>
        private const int DEFAULT_CONN_TIMEOUT = 5; // 5 seconds
        private const int DEFAULT_READ_TIMEOUT = 5; // 5 seconds

        /// <summary>
        /// Test connection to IMAP account
        /// </summary>
        /// <param name="server">Server address</param>
        /// <param name="port">Server port</param>
        /// <param name="username">Username on server</param>
        /// <param name="password">User password</param>
        /// <param name="connectionType">Connection type</param>
        /// <param name="authMethod">Authentication method</param>
        /// <param name="folder">Folder to check</param>
        /// <param name="messagesCount">Count of messages in email folder</param>
        /// <param name="error">Resulted error</param>
        /// <param name="connTimeout">Connection timeout (5 sec default)</param>
        /// <param name="readTimeout">Server response timeout (5 sec default)</param>
        /// <returns>Test result code</returns>
        public static ERRORCODES TestIMAPConnection(string server, int port, string username, string password, CONNECTION_TYPE connectionType, AUTHENTICATION_METHOD authMethod, string folder,
                                                    out int messagesCount, out string error, int connTimeout = DEFAULT_CONN_TIMEOUT, int readTimeout = DEFAULT_READ_TIMEOUT)
        {
            Imap imap;
            bool success;
            ERRORCODES rv;
            CONNECTION_TYPE conn;

            // Created before any check, so the cleanup calls at the end always have an instance,
            // even when unlocking fails.
            imap = new Imap();
            rv = ERRORCODES.OK;
            // Out parameters are set first so they hold defined values on every return path.
            // messagesCount stays 0 unless a mailbox is selected.
            error = string.Empty;
            messagesCount = 0;

            // The component must be unlocked before use. On failure nothing else is configured,
            // and control falls straight through to the error capture and cleanup.
            success = imap.UnlockComponent("IMAP_UNLOCK_CODE_PLACEHOLDER");
            if (!success)
                rv = ERRORCODES.CANNOT_UNLOCK;
            else
            {
                // check port
                if (port < 0)
                    rv = ERRORCODES.WRONG_PORT;
                else
                {
                    // Only negative ports are rejected. A port of 0 or any positive value is
                    // handed to the component as is.
                    imap.Port = port;
                    imap.ConnectTimeout = connTimeout;
                    imap.ReadTimeout = readTimeout;
                    // Keeps the component from adjusting the TLS switches below on its own based
                    // on the port number, so connectionType alone decides them.
                    imap.AutoFix = false;

                    //  check connection type
                    conn = connectionType;
                    // StartTls upgrades a plain connection after it opens, while Ssl uses TLS from
                    // the first byte. No case sets both to true.
                    switch (conn)
                    {
                        case CONNECTION_TYPE.PLAIN:
                            imap.StartTls = false;
                            imap.Ssl = false;
                            break;
                        // if TLS is not available then connect plain
                        case CONNECTION_TYPE.TLS_IF_AVAIL:
                        case CONNECTION_TYPE.TLS:
                            imap.StartTls = true;
                            imap.Ssl = false;
                            break;
                        case CONNECTION_TYPE.SSL:
                            imap.StartTls = false;
                            imap.Ssl = true;
                            break;
                        // Reached only for undefined enum values. Because rv is no longer OK, the
                        // server is never contacted.
                        default:
                            rv = ERRORCODES.WRONG_CONNECTION_TYPE;
                            break;
                    }
                    if (rv == ERRORCODES.OK)
                    {
                        success = imap.Connect(server);
                        // try plain connection
                        if (!success && connectionType == CONNECTION_TYPE.TLS_IF_AVAIL)
                        {
                            // The retry happens only for TLS_IF_AVAIL, so an explicit TLS request
                            // fails at once. Ssl is already false, so this second attempt is fully
                            // plain.
                            imap.StartTls = false;
                            success = imap.Connect(server);
                        }

                        if (!success)
                            rv = ERRORCODES.CANNOT_CONNECT;
                        else
                        {
                            // login on server
                            success = imap.Login(username, password);
                            if (!success)
                                rv = ERRORCODES.CANNOT_LOGIN;
                            else
                            {
                                // select mailbox
                                success = imap.SelectMailbox(folder);
                                // On success the count comes from the selected folder, for example
                                // 42 messages in INBOX gives messagesCount 42 and rv OK.
                                if (!success)
                                    rv = ERRORCODES.CANNOT_SELECT_MAILBOX;
                                else
                                    messagesCount = imap.NumMessages;
                            }
                        }
                    }
                }
            }

            // The component's error text is copied only on failure. On success the caller gets an
            // empty error string.
            if (rv != ERRORCODES.OK)
                error = imap.LastErrorText;

            // Cleanup runs on every path, including when unlock, port or connection checks failed.
            // The results of these calls are not checked.
            imap.Logout();
            imap.Disconnect();
            imap.Dispose();

            return rv;
        }
        
        /// <summary>
        /// Test connection to POP3 account
        /// </summary>
        /// <param name="server">Server address</param>
        /// <param name="port">Server port</param>
        /// <param name="username">Username on server</param>
        /// <param name="password">User password</param>
        /// <param name="connectionType">Connection type</param>
        /// <param name="authMethod">Authentication method</param>
        /// <param name="messagesCount">Count of messages in account</param>
        /// <param name="error">Resulted error</param>
        /// <param name="connTimeout">Connection timeout (5 sec default)</param>
        /// <param name="readTimeout">Server response timeout (5 sec default)</param>
        /// <returns>Test result code</returns>
        public static ERRORCODES TestPOP3Connection(string server, int port, string username, string password, CONNECTION_TYPE connectionType, AUTHENTICATION_METHOD authMethod,
                                                    out int messagesCount, out string error, int connTimeout = DEFAULT_CONN_TIMEOUT, int readTimeout = DEFAULT_READ_TIMEOUT)
        {
            MailMan mailman;
            bool success;
            ERRORCODES rv;
            CONNECTION_TYPE conn;

            // Same structure as the IMAP test, except that connect and login are one session step.
            mailman = new MailMan();
            rv = ERRORCODES.OK;
            error = string.Empty;
            messagesCount = 0;

            // Unlock failure skips all configuration and leads straight to error capture and
            // cleanup.
            success = mailman.UnlockComponent("MAILMAN_UNLOCK_CODE_PLACEHOLDER");
            if (!success)
                rv = ERRORCODES.CANNOT_UNLOCK;
            else
            {
                // Host and credentials are assigned before the port check. They take effect only
                // when the session is begun below.
                mailman.MailHost = server;
                mailman.PopUsername = username;
                mailman.PopPassword = password;
                //  check port
                if (port < 0)
                    rv = ERRORCODES.WRONG_PORT;
                else
                {
                    mailman.MailPort = port;
                    mailman.ConnectTimeout = connTimeout;
                    mailman.ReadTimeout = readTimeout;
                    // Disabled so the component keeps the Pop3Stls and PopSsl values set from
                    // connectionType instead of deriving them from the port.
                    mailman.AutoFix = false;
                
                    //  check connection type
                    conn = connectionType;
                    // Same mapping as the IMAP test, using the POP3 STLS and SSL switches.
                    switch (conn)
                    {
                        case CONNECTION_TYPE.PLAIN:
                            mailman.Pop3Stls = false;
                            mailman.PopSsl = false;
                            break;
                        // if TLS is not available then connect plain
                        case CONNECTION_TYPE.TLS_IF_AVAIL:
                        case CONNECTION_TYPE.TLS:
                            mailman.Pop3Stls = true;
                            mailman.PopSsl = false;
                            break;
                        case CONNECTION_TYPE.SSL:
                            mailman.Pop3Stls = false;
                            mailman.PopSsl = true;
                            break;
                        default:
                            rv = ERRORCODES.WRONG_CONNECTION_TYPE;
                            break;
                    }

                    if (rv == ERRORCODES.OK)
                    {
                        // login on server
                        success = mailman.Pop3BeginSession();
                        // try plain connection
                        if (!success && connectionType == CONNECTION_TYPE.TLS_IF_AVAIL)
                        {
                            // Plain retry for TLS_IF_AVAIL only. PopSsl is already false.
                            mailman.Pop3Stls = false;
                            success = mailman.Pop3BeginSession();
                        }

                        // Beginning the session both connects and logs in, so a rejected password
                        // is also reported as CANNOT_CONNECT here. No separate CANNOT_LOGIN exists
                        // for POP3.
                        if (!success)
                            rv = ERRORCODES.CANNOT_CONNECT;
                        else
                        {
                            // A return of -1 means the count failed. In that case messagesCount is
                            // left at -1 for the caller alongside CANNOT_COUNT_MSGS, while 0 or
                            // more keeps rv at OK.
                            messagesCount = mailman.GetMailboxCount();
                            if (messagesCount == -1)
                                rv = ERRORCODES.CANNOT_COUNT_MSGS;
                        }
                    }
                }
            }

            if (rv != ERRORCODES.OK)
                error = mailman.LastErrorText;

            // Ends the session and releases the object on every path, whether or not a session was
            // begun.
            mailman.Pop3EndSession();
            mailman.Dispose();

            return rv;
        }

        /// <summary>
        /// Test connection to SMTP server
        /// </summary>
        /// <param name="server">Server address</param>
        /// <param name="port">Server port</param>
        /// <param name="username">Username on server (Leave empty to skip authentication)</param>
        /// <param name="password">User password (Leave empty to skip authentication)</param>
        /// <param name="connectionType">Connection type</param>
        /// <param name="authMethod">Authentication method</param>
        /// <param name="error">Resulted error</param>
        /// <param name="connTimeout">Connection timeout (5 sec default)</param>
        /// <param name="readTimeout">Server response timeout (5 sec default)</param>
        /// <param name="sender">From (optionally)</param>
        /// <param name="recipient">To (optionally)</param>
        /// <returns>Test result code</returns>
        public static ERRORCODES TestSMTPConnection(string server, int port, string username, string password, CONNECTION_TYPE connectionType, AUTHENTICATION_METHOD authMethod, 
                                                    string sender, string recipient, out string error, int connTimeout = DEFAULT_CONN_TIMEOUT, int readTimeout = DEFAULT_READ_TIMEOUT)
        {
            MailMan mailman;
            bool success, auth;
            ERRORCODES rv;
            CONNECTION_TYPE conn;
            string[] connName;
            Email email;

            mailman = new MailMan();
            rv = ERRORCODES.OK;
            // auth records whether credentials were applied, which later decides whether a login
            // check is made when no test email is sent.
            auth = false;
            error = string.Empty;
            
            success = mailman.UnlockComponent("MAILMAN_UNLOCK_CODE_PLACEHOLDER");
            if (!success)
                rv = ERRORCODES.CANNOT_UNLOCK;
            else
            {
                // Credentials are applied only when both username and password are non-empty. If
                // either is missing, the auth method is forced to NONE and auth stays false.
                mailman.SmtpHost = server;
                //if authentication required
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    mailman.SmtpUsername = username;
                    mailman.SmtpPassword = password;
                    auth = true;
                }
                else
                    mailman.SmtpAuthMethod = "NONE";
                // check port
                if (port < 0)
                    rv = ERRORCODES.WRONG_PORT;
                else
                {
                    mailman.SmtpPort = port;
                    mailman.ConnectTimeout = connTimeout;
                    mailman.ReadTimeout = readTimeout;

                    // Disabled so StartTLS and SmtpSsl stay exactly as chosen from connectionType.
                    mailman.AutoFix = false;

                    //  check connection type
                    conn = connectionType;
                    // Same mapping as the other methods, using the SMTP STARTTLS and SSL switches.
                    switch (conn)
                    {
                        case CONNECTION_TYPE.PLAIN:
                            mailman.StartTLS = false;
                            mailman.SmtpSsl = false;
                            break;
                        // if TLS is not available then connect plain
                        case CONNECTION_TYPE.TLS_IF_AVAIL:
                        case CONNECTION_TYPE.TLS:
                            mailman.StartTLS = true;
                            mailman.SmtpSsl = false;
                            break;
                        case CONNECTION_TYPE.SSL:
                            mailman.StartTLS = false;
                            mailman.SmtpSsl = true;
                            break;
                        default:
                            rv = ERRORCODES.WRONG_CONNECTION_TYPE;
                            break;
                    }

                    if (rv == ERRORCODES.OK)
                    {
                        // Opens the connection explicitly so a failure to connect is reported
                        // separately from a failure to send or log in.
                        success = mailman.OpenSmtpConnection();
                        // try plain connection
                        if (!success && connectionType == CONNECTION_TYPE.TLS_IF_AVAIL)
                        {
                            // Plain retry for TLS_IF_AVAIL only. SmtpSsl is already false.
                            mailman.StartTLS = false;
                            success = mailman.OpenSmtpConnection();
                        }

                        if (!success)
                            rv = ERRORCODES.CANNOT_CONNECT;
                        // Send test email in case if both sender and recipient are specified
                        else if (!string.IsNullOrEmpty(sender) && !string.IsNullOrEmpty(recipient))
                        {
                            // This branch runs only when both sender and recipient are non-empty.
                            // It sends a real message, and the separate login check below is then
                            // skipped.
                            email = new Email();
                            // Indexed by the numeric connectionType, for example TLS (2) gives
                            // "TLS". The index is always 0-3 because undefined values stopped at
                            // the switch default.
                            connName = new string[4] {"PLAIN", "TLS if available", "TLS", "SSL"};
                            email.From = sender;
                            email.AddTo("", recipient);
                            email.Subject = "SMTP test connection";
                            // The body lists the connection settings that worked. The username
                            // line is empty when no credentials were given.
                            email.Body = string.Format("SMTP test connection: OK\r\n\r\nhostname : {0}\r\nport : {1}\r\nconnection : {2}\r\nusername : {3}\r\n",
                                                       server, port, connName[(int) connectionType], username);
                            success = mailman.SendEmail(email);
                            // Disposing before the check is harmless because the send result is
                            // already held in success.
                            email.Dispose();
                            if (!success)
                                rv = ERRORCODES.CANNOT_SEND_EMAIL;
                        }
                        else
                        {
                            // check connection and auth (authentication is needed)
                            if (auth)
                            {
                                // Reached only when credentials were applied and no test email was
                                // sent. Without credentials, a successful open connection alone
                                // yields OK.
                                success = mailman.VerifySmtpLogin();
                                if (!success)
                                    rv = ERRORCODES.CANNOT_LOGIN;
                            }
                        }
                    }
                }
            }

            if (rv != ERRORCODES.OK)
                error = mailman.LastErrorText;

            // Closes and disposes on every path, even when no connection was opened.
            mailman.CloseSmtpConnection();
            mailman.Dispose();
            
            return rv;
        }

        /// <summary>
        /// Send email
        /// </summary>
        public static ERRORCODES SendEmail(string server, int port, string username, string password, CONNECTION_TYPE connectionType, AUTHENTICATION_METHOD authMethod,
                                           string sender, List<string> recipients, string subject, string body, ref string error,
                                           int connTimeout = DEFAULT_CONN_TIMEOUT, int readTimeout = DEFAULT_READ_TIMEOUT)
        {
            MailMan mailman;
            bool success;
            ERRORCODES rv;
            CONNECTION_TYPE conn;
            Email email;

            rv = ERRORCODES.OK;
            // error is a ref parameter, so any value the caller passed in is overwritten with an
            // empty string at the start.
            error = string.Empty;
            mailman = new MailMan();
            
            // On unlock failure no message is built, and control falls to error capture and
            // cleanup.
            success = mailman.UnlockComponent("MAILMAN_UNLOCK_CODE_PLACEHOLDER");
            if (!success)
                rv = ERRORCODES.CANNOT_UNLOCK;
            else
            {
                mailman.SmtpHost = server;
                //if authentication required
                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                {
                    mailman.SmtpUsername = username;
                    mailman.SmtpPassword = password;
                }
                else
                    mailman.SmtpAuthMethod = "NONE";
                // check port
                if (port < 0)
                    rv = ERRORCODES.WRONG_PORT;
                else
                {
                    mailman.SmtpPort = port;
                    mailman.ConnectTimeout = connTimeout;
                    mailman.ReadTimeout = readTimeout;

                    // Disabled so the port number does not override the TLS switches set from
                    // connectionType.
                    mailman.AutoFix = false;

                    //  check connection type
                    conn = connectionType;
                    // Same STARTTLS and SSL mapping as TestSMTPConnection.
                    switch (conn)
                    {
                        case CONNECTION_TYPE.PLAIN:
                            mailman.StartTLS = false;
                            mailman.SmtpSsl = false;
                            break;
                        // if TLS is not available then connect plain
                        case CONNECTION_TYPE.TLS_IF_AVAIL:
                        case CONNECTION_TYPE.TLS:
                            mailman.StartTLS = true;
                            mailman.SmtpSsl = false;
                            break;
                        case CONNECTION_TYPE.SSL:
                            mailman.StartTLS = false;
                            mailman.SmtpSsl = true;
                            break;
                        default:
                            rv = ERRORCODES.WRONG_CONNECTION_TYPE;
                            break;
                    }

                    if (rv == ERRORCODES.OK)
                    {
                        // The message is built only after the configuration succeeded. Each
                        // recipient is added as a To address with an empty display name, and a
                        // null recipients list throws from the foreach before anything is sent.
                        email = new Email();
                        email.Subject = subject;
                        email.Body = body;
                        email.From = sender;
                        foreach (string recipient in recipients)
                            email.AddTo("", recipient);
                        // No separate connect step is made here, so the send is the only server
                        // call and its failure covers connecting, authenticating and delivering.
                        success = mailman.SendEmail(email);
                        // try plain connection
                        if (!success && connectionType == CONNECTION_TYPE.TLS_IF_AVAIL)
                        {
                            // For TLS_IF_AVAIL the same email object is resent once over a plain
                            // connection.
                            mailman.StartTLS = false;
                            success = mailman.SendEmail(email);
                        }
                        // CANNOT_SEND_EMAIL is the only server-side code this method returns.
                        // Connection and login failures are folded into it.
                        if (!success)
                            rv = ERRORCODES.CANNOT_SEND_EMAIL;
                    }
                }
            }

            // Error text is captured before the connection is closed, so it still describes the
            // failed step.
            if (rv != ERRORCODES.OK)
                error = mailman.LastErrorText;

            // The Email object built above is not passed to these cleanup calls. Only the mail
            // component is closed and disposed.
            mailman.CloseSmtpConnection();
            mailman.Dispose();

            return rv;
        }
    }
}
