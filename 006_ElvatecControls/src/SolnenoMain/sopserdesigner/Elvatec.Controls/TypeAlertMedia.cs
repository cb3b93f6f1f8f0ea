namespace ELVATEC.Controls
{
    /// <summary>
    /// Mezzi di arrivo di una segnalazione: il valore è la chiave sci_key della voce (sys_combo_items, combo 1)
    /// (Non nel namespace ELVATEC.Type, che nasconderebbe System.Type a tutto il codice ELVATEC.)
    /// </summary>
    public enum TypeAlertMedia
    {
        MailElvatec = 1,
        InterProtocol = 2,
        Other = 9
    }
}
