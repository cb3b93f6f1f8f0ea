namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// File o cartella (tff_type), come FileAndFolderTypes
    /// </summary>
    public enum EntityType
    {
        /// <summary>
        /// The values must stay equal to FileAndFolderTypes, which uses the same tff_type codes.
        /// </summary>
        File = 1,
        Folder = 2
    }
}
