using ELVATEC.Base.Enums;

namespace ELVATEC.Base.Interfaces
{
    /// <summary>
    /// Una voce tipizzata della configurazione di sistema
    /// </summary>
    public interface ISysCfg
    {
        /// <summary>
        /// Read-only: each implementation fixes its own kind of entry.
        /// </summary>
        SysConfigTypes ConfigType { get; }
    }
}
