namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Tipi di accesso al sistema
    /// </summary>
    public enum LoginTypes
    {
        /// <summary>
        /// The members after Local take the implicit values 1, 2 and 3.
        /// </summary>
        Local = 0,
        ADMINDOMAIN,
        CONSULTANT,
        Ruolo
    }
}
