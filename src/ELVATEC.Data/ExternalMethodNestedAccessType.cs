namespace ELVATEC.Data
{
    /// <summary>
    /// How an aspect reaches the members of the unit of work.
    /// </summary>
    public enum ExternalMethodNestedAccessType
    {
        /// <summary>
        /// The only member; no other access mode is defined.
        /// </summary>
        FullAccess
    }
}
