namespace ELVATEC.Base.Interfaces
{
    /// <summary>
    /// Una riga della configurazione di sistema
    /// </summary>
    public interface ISystemConfig
    {
        /// <summary>
        /// Only cfg_value can be set; type, default and IsDirty are read-only through this
        /// interface.
        /// </summary>
        string cfg_value { get; set; }
        string cfg_type { get; }
        string cfg_default_value { get; }
        bool IsDirty { get; }
    }
}
