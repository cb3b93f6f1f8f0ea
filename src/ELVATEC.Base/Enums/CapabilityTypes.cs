namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Capacità di amministrazione controllate su un utente (Users.CheckCapability)
    /// </summary>
    public enum CapabilityTypes
    {
        /// <summary>
        /// Any is 0, the value of an unset CapabilityTypes field.
        /// </summary>
        Any = 0,
        Administrator = 1,
        UserManager = 2
    }
}
