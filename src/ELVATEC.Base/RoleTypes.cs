namespace ELVATEC.Base
{
    /// <summary>
    /// Tipi Ruoli di accesso
    /// </summary>
    public enum RoleTypes
    {
        /// <summary>
        /// Utente normale
        /// </summary>
        User = 0,
        /// <summary>
        /// Amministratore del sistema (puo tutto)
        /// </summary>
        SystemAdministrator = 1,
        /// <summary>
        /// Amministratore di utenti 
        /// </summary>
        UserManager = 2,
        /// <summary>
        /// Amministratore di funzioni
        /// </summary>
        FunctionManager = 3,
        /// <summary>
        /// Amministratore (come SystemAdministrator)
        /// </summary>
        Administrator = SystemAdministrator,
        /// <summary>
        /// Alias of SystemAdministrator, value 1; with three names on one value ToString may return
        /// any of them, so compare values, not names.
        /// </summary>
        ADMIN = SystemAdministrator,
        /// <summary>
        /// Nessun ruolo
        /// </summary>
        None = 4,
        /// <summary>
        /// These follow None, so None (4) is not the highest value; range checks must not treat it
        /// as the last.
        /// </summary>
        SystemUser = 5,
        Partner = 6,
        Content = 7

    };


    /// <summary>
    /// Tipi di Domini email
    /// </summary>
    public enum DomainTypes
    {
        /// <summary>
        /// Dominio interno per email interne
        /// </summary>
        InternalDoamin = 1,         //dominio interno
        /// <summary>
        /// E' il dominio del mailgateway dal quale riceve le email
        /// </summary>
        GatewayDomain = 2,      //dominio usato per le email di gatewaty
        /// <summary>
        /// Dominio esterno se l'email utilizzata dal mittente non appartiene a uno dei 2 domini precedenti
        /// </summary>
        RemoteDomain = 3,           //dominio di posta esterno
    }
}
