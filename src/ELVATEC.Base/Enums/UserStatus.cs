namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Presenza di un utente (usr_is_present)
    /// </summary>
    public enum UserStatus
    {
        /// <summary>
        /// Stored as 0 or 1; a default value means Unavailable.
        /// </summary>
        Unavailable = 0,
        Available = 1
    }
}
