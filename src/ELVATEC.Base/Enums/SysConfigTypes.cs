/*
 * Maps configuration entries to their cfg_id keys, with several names often sharing one value.
 * Every member sets its value, so reordering is harmless; a new member must also set one.
 */
using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Voci della configurazione di sistema: il valore è la chiave cfg_id della riga di configurazione.
    /// I nomi diversi usati dal codice per la stessa voce condividono lo stesso valore.
    /// Valori fissati dal codice: 1 disponibilità applicazione, 15/16 controllo nuove attività e popup,
    /// 53 tipo database, 54 ambiente di test, 9000 nome applicazione, 10000-10051 licenza.
    /// </summary>
    public enum SysConfigTypes
    {
        [Description("Applicazione disponibile (0) o non disponibile (altro valore)")]
        AppStatus = 1,
        [Description("Intervallo in secondi per il controllo delle nuove attività")]
        NewActivitiesCheckInterval = 15,
        [Description("Durata in secondi del messaggio nuove attività")]
        PopupReminderTimeout = 16,

        [Description("Server SMTP")]
        SmtpServer = 20,
        /// <summary>
        /// Aliases carry no Description, so a description looked up through an alias field is null.
        /// Enum.ToString on a shared value may return any of its names; compare by value, never by
        /// name.
        /// </summary>
        SMTPServerAddress = SmtpServer,
        [Description("Porta del server SMTP")]
        SmtpPort = 21,
        /// <summary>
        /// Enum&lt;T&gt;.ParseSafe("smtp_port") gives 21: TryParse ignores case and matches the
        /// alias, and IsDefined accepts 21 because SmtpPort defines it.
        /// </summary>
        SMTP_PORT = SmtpPort,
        SMTPServerPort = SmtpPort,
        [Description("Login e indirizzo mittente SMTP")]
        SmtpLogin = 22,
        SMTP_SENDER_LOGIN = SmtpLogin,
        SMTPSenderAddress = SmtpLogin,
        [Description("Password SMTP (cifrata)")]
        SmtpPassword = 23,
        SYS_CFG_SMTP_PASSWORD = SmtpPassword,
        SMTPSenderPassword = SmtpPassword,
        [Description("Tipo di connessione SMTP")]
        SmtpConnectionType = 24,
        SYS_CONF_SMTP_PORT_TYPE = SmtpConnectionType,
        /// <summary>
        /// A member added after this alias with no value would take 24 + 1 = 25 and collide with
        /// MailSubjectPrefix.
        /// </summary>
        SMTPConnectionType = SmtpConnectionType,
        [Description("Prefisso dell'oggetto delle mail")]
        MailSubjectPrefix = 25,

        /// <summary>
        /// Seconds, not minutes: a stored 1800 is a 30 minute session.
        /// </summary>
        [Description("Durata della sessione in secondi")]
        SysCfgSessionsTimeout = 30,
        SESSION_TIMEOUT_IN_SEC = SysCfgSessionsTimeout,
        [Description("Numero di login contemporanei")]
        SysCfgNumConcurrentLogins = 31,
        NUM_CONCURRENT_LOGINS = SysCfgNumConcurrentLogins,
        /// <summary>
        /// Five names resolve to 32, so a search by one name misses code that uses another.
        /// </summary>
        [Description("Timeout dei comandi SQL in secondi")]
        SqlexecTimeout = 32,
        SQLEXEC_TIMEOUT_IN_SEC = SqlexecTimeout,
        DBCommandTimeout = SqlexecTimeout,
        SQL_TIMEOUT_PARAMETER = SqlexecTimeout,
        ConnTimeout = SqlexecTimeout,
        /// <summary>
        /// A separate key from 32, so long-running commands can be given a different timeout from
        /// ordinary ones.
        /// </summary>
        [Description("Timeout dei comandi SQL lunghi in secondi")]
        SQL_ExecuteLongTime = 33,
        [Description("Timeout dei comandi Entity SQL in secondi")]
        EntitySQLCommandTimeout = 34,

        [Description("Percorso dell'area file")]
        PATH_FILES_AREA = 40,
        [Description("Percorso dei modelli")]
        ELENCO_MODELLI = 41,
        [Description("Archivio file")]
        FileRepository = 42,

        [Description("Lingua di installazione")]
        SysCfgInstLang = 50,
        [Description("Numero massimo di righe di log")]
        SysCfgMaxLogSize = 51,
        [Description("Tipo di database")]
        DatabaseType = 53,
        [Description("Ambiente di test (1)")]
        DATABASE_STATUS = 54,

        [Description("Gestione MDaemon locale")]
        ManageLocalMdaemon = 60,
        [Description("Tipo licenza MDaemon")]
        MdaemonLicenceType = 61,
        [Description("Intestatario licenza MDaemon")]
        Cfg_MdaemonLicenceOwner = 62,
        [Description("Utenti della licenza MDaemon")]
        SYS_CONFIG_CLASS_EMAIL_SERVICE_MDAEMON_LICENSESIZE = 63,

        /// <summary>
        /// Keys jump from 63 to 9000 and then to the 10000 range; the numbers must match the cfg_id
        /// rows, not a sequence.
        /// </summary>
        [Description("Nome dell'applicazione")]
        Proc_Name = 9000,
        /// <summary>
        /// 10000, 10001, 10002, 10010 and 10051 are also the values of GlobalEnums.SysConfigKey
        /// under different names (10001 is LicenseVersion there), so a change here must be mirrored
        /// in that enumeration.
        /// </summary>
        [Description("Chiave di licenza")]
        ProdLicenceKey = 10000,
        [Description("Codice di attivazione")]
        CfgActivationCode = 10001,
        [Description("Data di attivazione (cifrata)")]
        SysCfgActivationDate = 10002,
        [Description("Indirizzo di attivazione")]
        ACTIVATION_LINK = 10003,
        [Description("Indirizzo di disattivazione")]
        CfgDeactivationLink = 10005,
        [Description("Intestatario della licenza")]
        ProductLicenceOwner = 10010,
        [Description("Data di rilascio (cifrata)")]
        AsmReleaseDate = 10051
    }
}
