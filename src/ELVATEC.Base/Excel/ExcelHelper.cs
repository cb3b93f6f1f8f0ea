/*
 * Obtains an xlsgen engine from the native library's Start export and exposes it through a
 * read-only property.
 */
namespace ELVATEC.Base.Excel
{
    using System.Runtime.InteropServices;
    using Interop.xlsgen;

    public class ExcelHelper : IExcelHelper
    {
        private IXlsEngine _engine;

        /// <summary>
        /// Returns null until Initialize has run.
        /// </summary>
        public IXlsEngine engine
        {
            get
            {
                return this._engine;
            }
        }

        [DllImport("xlsgen.dll", EntryPoint = "Start")]
        private static extern IXlsEngine Start();

        public void Initialize()
        {
            this._engine = Start();
        }
    }
}
