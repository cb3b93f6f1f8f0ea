namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// No member is 0; CLOSED sits at 10, apart from 1 to 4.
    /// </summary>
    public enum AlertStatus
    {
        OPENED = 1,         //1 = aperto
        IN_CHARGE = 2,         //2 = aperto ad altro utente
        VALIDATED = 3,       //3 = validato
        REJECTED = 4,      //4 = rigettato
        CLOSED = 10       //10 = chiuso
    }
}
