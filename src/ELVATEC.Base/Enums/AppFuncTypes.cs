/*
 * Main application function codes spaced by ten; ALL is 0, which is also the default value, and
 * the administration and interfacing codes start at 100.
 */
namespace ELVATEC.Base.Enums
{
    /// <summary>
    /// Tipi di Funzione principale dell'applicativo
    /// </summary>
    public enum AppFuncTypes
    {
        ALL = 0,
        INSERIMENTO_SEGNALAZIONE = 10,
        VALIDAZIONE_SEGNALAZIONE = 20,
        ASSEGNAZIONE_COMPITI = 30,
        GESTIONE_MODELLI = 40,
        AMMINISTRAZIONE_SISTEMA = 100,
        AMMINISTRAZIONE_UTENTI = 110,
        AMMINISTRAZIONE_FUNZIONI = 120,
        INTERFACCIAMENTO_SIICAT = 130

    }

}
