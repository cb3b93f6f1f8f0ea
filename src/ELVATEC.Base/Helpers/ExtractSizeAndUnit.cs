/*
 * Picks a display unit for a byte count and scales the count to it. The constructor tests MB
 * before KB, so the largest unit whose multiplier the size reaches wins. It stores the scaled size
 * and the unit's description for the read-only Size and Unit properties.
 */
using ELVATEC.Base.Aspects;
using ELVATEC.Base.Enums;
using System;
using telnorix.Base;

namespace ELVATEC.Base.Helpers
{
    /// <summary>
    /// Determinazione grandezza e unità di dimensione di un file dalla sua grandezza
    /// </summary>
    [Verbose, MethodLog]
    public class ExtractSizeAndUnit
    {
        private decimal _size;
        private string _units;

        public decimal Size
        {
            get { return _size; }
        }

        public string Unit
        {
            get { return _units; }
        }

        public ExtractSizeAndUnit(Int64 fileSize)
        {
            FileSizeUnitTypes? unit;

            if (fileSize >= FileSizeUnitTypes.MB.Multiplier())
                unit = FileSizeUnitTypes.MB;
            else if (fileSize >= FileSizeUnitTypes.KB.Multiplier())
                unit = FileSizeUnitTypes.KB;
            else
            {
                // Sizes below the KB multiplier stay in Bytes, including zero and negative values.
                unit = FileSizeUnitTypes.Bytes;
            }

            _size = fileSize / unit.Value.Multiplier();
            _units = unit.GetDescription();
        }
    }
}
