namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Stati di un compito (tta_status, ttd_taskstatus_id); il nome è la chiave della risorsa
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// The name is the resource key, so renaming a member loses its label.
        /// </summary>
        Open = 1,
        Assigned = 2,
        Archived = 3,
        Closed = 4
    }
}
