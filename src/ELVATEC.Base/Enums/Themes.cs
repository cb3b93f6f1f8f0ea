using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Temi dell'interfaccia: il nome è il nome del tema Visual WebGui
    /// </summary>
    public enum Themes
    {
        /// <summary>
        /// Default is 0, so an unset theme field means Default.
        /// </summary>
        [Description("Default")]
        Default,
        [Description("ELVATEC Vista")]
        ELVATECVista
    }
}
