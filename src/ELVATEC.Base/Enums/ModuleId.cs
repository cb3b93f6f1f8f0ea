namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Aree file del gestore file: il valore è la chiave smi_key della voce di menu (sys_menu_items)
    /// </summary>
    public enum ModuleId
    {
        /// <summary>
        /// 30 and 31 are used by no MenuIDS member, so the two enums do not overlap.
        /// </summary>
        MODELLI = 30,
        PIANOPROTEZIONECIVILE = 31
    }
}
