// Stand-in for Microsoft.Reporting.WebForms.ReportParameter (Microsoft.ReportViewer.WebForms).
namespace Microsoft.Reporting.WebForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        /// <summary>
        /// The real class keeps its values in a Values list; this stub holds a single Value.
        /// </summary>
        public string Value { get; set; }
    }
}
