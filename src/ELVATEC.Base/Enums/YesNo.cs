namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Valori dei campi sì/no
    /// </summary>
    public enum YesNo
    {
        /// <summary>
        /// No is 0, so an unset YesNo field reads as No.
        /// </summary>
        [LocalizedDescriptionAttribute("YesNo_No", typeof(Resources))]
        No = 0,
        [LocalizedDescriptionAttribute("YesNo_Yes", typeof(Resources))]
        Yes = 1
    }
}
