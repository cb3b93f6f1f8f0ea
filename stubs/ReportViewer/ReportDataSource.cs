// Stand-in for Microsoft.Reporting.WebForms.ReportDataSource (Microsoft.ReportViewer.WebForms): a named list of row objects.
namespace Microsoft.Reporting.WebForms
{
    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        /// <summary>The name of the report's DataSet it feeds.</summary>
        public string Name { get; set; }

        /// <summary>The rows: an enumerable of objects whose properties are the DataSet's fields.</summary>
        public object Value { get; set; }
    }
}
