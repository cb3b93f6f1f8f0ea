namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Valori dei campi sì/no
    /// </summary>
    public enum YesNo
    {
        [LocalizedDescriptionAttributre("YesNo_No", typeof(Resources))]
        No = 0,
        [LocalizedDescriptionAttributre("YesNo_Yes", typeof(Resources))]
        Yes = 1
    }
}
