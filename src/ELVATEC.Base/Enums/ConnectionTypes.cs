using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Tipi di connessione al server SMTP, con gli stessi valori di MailHelper.CONNECTION_TYPE
    /// </summary>
    public enum ConnectionTypes
    {
        /// <summary>
        /// Only the first two descriptions are localized; TLS and SSL show the same text in every
        /// language.
        /// </summary>
        [LocalizedDescriptionAttribute("ConnectionTypes_Unsafe", typeof(Resources))]
        SMTP = 0,
        [LocalizedDescriptionAttribute("ConnectionTypes_TLS_if_available", typeof(Resources))]
        TLS_IF_AVAILABLE = 1,
        [Description("TLS")]
        TLS = 2,
        [Description("SSL")]
        SSL = 3
    }
}
