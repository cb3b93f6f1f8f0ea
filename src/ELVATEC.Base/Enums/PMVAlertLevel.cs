namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Livelli di allerta del pannello a messaggio variabile (tpc_alert_level)
    /// </summary>
    public enum PMVAlertLevel
    {
        /// <summary>
        /// Implicit values 0 to 4; the key lower_r keeps the resource for r apart from the one for
        /// R.
        /// </summary>
        [LocalizedDescriptionAttribute("R", typeof(Resources))]
        R,
        [LocalizedDescriptionAttribute("lower_r", typeof(Resources))]
        r,
        [LocalizedDescriptionAttribute("g", typeof(Resources))]
        g,
        [LocalizedDescriptionAttribute("b", typeof(Resources))]
        b,
        [LocalizedDescriptionAttribute("t", typeof(Resources))]
        t
    }
}
