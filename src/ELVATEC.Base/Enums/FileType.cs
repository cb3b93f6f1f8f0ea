using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Tipo di file (tff_file_type), come UrlTypes
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// The values must stay equal to UrlTypes for the same tff_file_type column.
        /// </summary>
        [Description("File locale")]
        LocalFile = 0,
        [Description("File remoto")]
        RemoteFile = 1
    }
}
