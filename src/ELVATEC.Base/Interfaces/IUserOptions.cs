/*
 * A user's date and number format strings, the number format also as a LocalNumberFormats value,
 * with Load by user id, Save and a change check.
 */
using ELVATEC.Base.Enums;

namespace ELVATEC.Base.Interfaces
{
    /// <summary>
    /// Le opzioni di un utente
    /// </summary>
    public interface IUserOptions
    {
        string AccLocalDateFormat { get; set; }
        string AccLocalNumberFormat { get; set; }
        LocalNumberFormats AccLocalNumberFormat_Typed { get; }
        void Load(int userID, bool admin, bool externalUser);
        void Save();
        bool IsDataChanged();
    }
}
