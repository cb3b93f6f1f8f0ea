namespace ELVATEC.Base.GlobalEnums
{
    /// <summary>
    /// Voci della configurazione di sistema per la licenza (come Enums.SysConfigTypes)
    /// </summary>
    public enum SysConfigKey
    {
        /// <summary>
        /// These are the same cfg_id values as the license entries of Enums.SysConfigTypes; change
        /// both together.
        /// </summary>
        LicenseAgencyCode = 10000,
        LicenseVersion = 10001,
        LicenseLastActivatedDate = 10002,
        LicenseId = 10010,
        LicenseReleaseDate = 10051
    }
}
