using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Unità di dimensione dei file
    /// </summary>
    public enum FileSizeUnitTypes
    {
        [Description("Bytes")]
        Bytes,
        [LocalizedDescriptionAttributre("FileSizeUnitTypes_KB", typeof(Resources))]
        KB,
        [LocalizedDescriptionAttributre("FileSizeUnitTypes_MB", typeof(Resources))]
        MB
    }
}
