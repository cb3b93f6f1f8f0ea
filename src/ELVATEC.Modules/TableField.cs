namespace ELVATEC.Modules
{
    /// <summary>
    /// Indici delle colonne della griglia di FilesManager
    /// </summary>
    public enum TableField
    {
        /// <summary>
        /// Values are zero-based and contiguous, so they must follow the grid's column order.
        /// </summary>
        ID = 0,
        TypeId = 1,
        ParentID = 2,
        Type = 3
    }
}
