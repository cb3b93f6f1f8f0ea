namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Lingue dell'applicazione
    /// </summary>
    public enum Languages
    {
        /// <summary>
        /// LocalLanguage.GetLangID compares these names with upper-cased culture names.
        /// </summary>
        IT,
        FR,
        DE
    }
}
