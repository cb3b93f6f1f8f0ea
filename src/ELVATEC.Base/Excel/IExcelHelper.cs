namespace ELVATEC.Base.Excel
{
    /// <summary>
    /// Avvio del motore Excel
    /// </summary>
    public interface IExcelHelper
    {
        void Initialize();
    }
}
