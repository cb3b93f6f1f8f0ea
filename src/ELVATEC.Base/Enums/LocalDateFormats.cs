using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Formati di data locali: la descrizione è la stringa di formato salvata nelle opzioni utente
    /// </summary>
    public enum LocalDateFormats
    {
        /// <summary>
        /// The member names put underscores where the format has slashes, since names cannot
        /// contain them.
        /// </summary>
        [Description("dd/MM/yyyy")]
        dd_MM_yyyy,
        [Description("d/M/yy")]
        d_M_yy
    }
}
