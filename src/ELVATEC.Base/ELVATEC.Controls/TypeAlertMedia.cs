namespace ELVATEC.Controls
{
    /// <summary>
    /// Mezzi di arrivo di una segnalazione: il valore è la chiave sci_key della voce (sys_combo_items, combo 1; AlertManager.cboAlertMedia_SelectedIndexChanged: 2, 6 protocollo mittente, 8 altro)
    /// (Non nel namespace ELVATEC.Type, che nasconderebbe System.Type a tutto il codice ELVATEC.)
    /// </summary>
    public enum TypeAlertMedia
    {
        /// <summary>
        /// The values must stay equal to the sci_key keys of the combo items.
        /// </summary>
        MailElvatec = 2,
        InterProtocol = 6,
        Other = 8
    }
}
