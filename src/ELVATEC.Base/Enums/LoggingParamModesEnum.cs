namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Parametri registrati dall'attributo di log
    /// </summary>
    public enum LoggingParamModesEnum
    {
        /// <summary>
        /// As the only member, its value 0 is also the default.
        /// </summary>
        InputAndOutput
    }
}
