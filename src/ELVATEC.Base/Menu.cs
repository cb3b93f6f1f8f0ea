namespace ELVATEC.Base
{
    /// <summary>
    /// Voci di menu trattate a parte: il valore è la chiave smi_key (come Enums.MenuIDS)
    /// </summary>
    public enum Menu
    {
        /// <summary>
        /// Values must match smi_key of the menu rows, so they cannot be renumbered freely.
        /// </summary>
        AtividadesPendentes = 10,
        BackOffice = 50
    }
}
