namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// File o cartella (tff_type)
    /// </summary>
    public enum FileAndFolderTypes
    {
        /// <summary>
        /// No member has 0, so a default-initialized value names neither type.
        /// </summary>
        FILE = 1,
        FOLDER = 2
    }
}
