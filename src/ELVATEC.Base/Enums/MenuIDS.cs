namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Voci di menu: il valore è la chiave smi_key della riga in sys_menu_items.
    /// 0 nessuna voce; 1 Home; 10 attività da fare; 20 SIICAT, 21 configurazione SIICAT;
    /// 50 amministrazione, 51 gestione utenti, 52 modifica utente, 53 utenti e funzioni; 90/91 budget.
    /// </summary>
    public enum MenuIDS
    {
        /// <summary>
        /// NONE and UsersFunctions are aliases, so Enum.ToString may return either name for those
        /// values.
        /// </summary>
        NULL = 0,
        NONE = NULL,
        Home = 1,
        ToDoList = 10,
        SIICAT = 20,
        SIICAT_ConfigurazioneCU = 21,
        ADMIN_CONFIGURATIONS_USERS = 51,
        ADMIN_CONFIGURATIONS_USERMODIFY = 52,
        USERS_FUNCTIONS = 53,
        UsersFunctions = USERS_FUNCTIONS,
        Budget = 90,
        BudgetPages_Budget = 91
    }
}
