/*
 * Units carry no explicit values, so Bytes, KB and MB are 0, 1 and 2; reordering them changes
 * their numbers.
 */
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
        [LocalizedDescriptionAttribute("FileSizeUnitTypes_KB", typeof(Resources))]
        KB,
        [LocalizedDescriptionAttribute("FileSizeUnitTypes_MB", typeof(Resources))]
        MB
    }
}
