/*
 * Each format value picks a culture through GetFormatCulture and a standard numeric format string
 * through GetFormat. Used together with ToString, they give all four pairings of Italian or
 * English culture with fixed-point or group-separated output.
 */
using ELVATEC.Base.Aspects;
using System.Globalization;
using System.Threading;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Enumerazione per i formati di numeri locali per le rappresentazioni in stringa
    /// </summary>
    public enum LocalNumberFormats
    {
        NF1,
        NF2,
        NF3,
        NF4
    };

    /// <summary>
    /// Determinazione della cultura e della stringa di formato per un formato di numeri locale
    /// </summary>
    [Verbose, MethodLog]
    public static class LocalNumberFormatsExtension
    {
        public static CultureInfo GetFormatCulture(this LocalNumberFormats value)
        {
            // Starts from the current thread culture, so any value outside the four named members
            // comes back in that culture unchanged.
            var cult = Thread.CurrentThread.CurrentCulture;
            switch (value)
            {
                case LocalNumberFormats.NF1:
                case LocalNumberFormats.NF2:
                    cult = new CultureInfo("it");
                    break;
                case LocalNumberFormats.NF3:
                case LocalNumberFormats.NF4:
                    cult = new CultureInfo("en");
                    break;
            }

            return cult;
        }

        public static string GetFormat(this LocalNumberFormats value, int decimalPlaces = 0)
        {
            // Fallback for unmatched values; it ignores decimalPlaces.
            var format = "F2";
            switch (value)
            {
                case LocalNumberFormats.NF1:
                case LocalNumberFormats.NF4:
                    // For example, NF4 with decimalPlaces 3 yields "F3", which prints fixed-point
                    // digits with no group separators, while NF2 with 3 yields "N3", which adds
                    // them.
                    format = string.Format("F{0}", decimalPlaces);
                    break;
                case LocalNumberFormats.NF2:
                case LocalNumberFormats.NF3:
                    format = string.Format("N{0}", decimalPlaces);
                    break;
            }

            return format;
        }
    }
}
