namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Origine di un file (tff_file_type)
    /// </summary>
    public enum UrlTypes
    {
        /// <summary>
        /// These are the same numbers as FileType: UPLOADED pairs with LocalFile and WEBTOINTERNAL
        /// with RemoteFile.
        /// </summary>
        UPLOADED = 0,
        WEBTOINTERNAL = 1
    }
}
