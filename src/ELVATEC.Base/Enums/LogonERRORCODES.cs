namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Esiti del login
    /// </summary>
    public enum LogonERRORCODES
    {
        /// <summary>
        /// Authenticated is an alias of OK; ExpiredPwd and the later members are 1, 2 and 3.
        /// </summary>
        OK = 0,
        Authenticated = OK,
        ExpiredPwd,
        GENERIC_ERROR,
        isNotAvailable
    }
}
