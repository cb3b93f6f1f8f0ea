namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Livelli di allerta del pannello a messaggio variabile (tpc_alert_level)
    /// </summary>
    public enum PMVAlertLevel
    {
        [LocalizedDescriptionAttributre("R", typeof(Resources))]
        R,
        [LocalizedDescriptionAttributre("lower_r", typeof(Resources))]
        r,
        [LocalizedDescriptionAttributre("g", typeof(Resources))]
        g,
        [LocalizedDescriptionAttributre("b", typeof(Resources))]
        b,
        [LocalizedDescriptionAttributre("t", typeof(Resources))]
        t
    }
}
