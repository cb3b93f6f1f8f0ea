using System;
using System.Globalization;
using Gizmox.WebGUI.Forms;

namespace ELVATEC.Controls
{
    /// <summary>
    /// Campo data che può restare vuoto: il testo è la data nel formato scelto, Value è null se il testo non è una data
    /// </summary>
    public class DatePicker : TextBox
    {
        public DatePicker()
        {
            Format = DateTimePickerFormat.Short;
        }

        public DateTimePickerFormat Format { get; set; }

        public string CustomFormat { get; set; }

        /// <summary>
        /// Solo la data, senza ora
        /// </summary>
        public bool IsDate { get; set; }

        public bool ShowCheckBox { get; set; }

        private string Pattern
        {
            // Every format except Custom with a non-empty CustomFormat falls back to "d", the
            // culture's short date pattern.
            get { return Format == DateTimePickerFormat.Custom && !string.IsNullOrEmpty(CustomFormat) ? CustomFormat : "d"; }
        }

        public DateTime? Value
        {
            get
            {
                DateTime date;
                // The exact pattern is tried first; free parsing in the current culture then
                // accepts text typed in another recognisable form.
                if (DateTime.TryParseExact(Text, Pattern, CultureInfo.CurrentCulture, DateTimeStyles.None, out date)
                    || DateTime.TryParse(Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                {
                    // With IsDate the time of day is dropped, leaving midnight of the same day.
                    return IsDate ? date.Date : date;
                }
                return null;
            }
            set
            {
                // Null clears the text, so the getter then returns null again.
                Text = value.HasValue ? value.Value.ToString(Pattern, CultureInfo.CurrentCulture) : string.Empty;
            }
        }
    }
}
