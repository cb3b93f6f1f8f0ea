namespace ELVATEC.Base
{
    /// <summary>
    /// Stati di un compito, come Enums.TaskStatus Open, Assigned, Closed
    /// </summary>
    public enum enTaskStatus
    {
        /// <summary>
        /// Starts at 1, so the default value 0 matches no member.
        /// </summary>
        INSERTED = 1,
        TAKING_CHARGE = 2,
        CLOSED = 3
    }
}
