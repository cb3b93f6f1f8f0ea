/*
 * Read-only description of a user: id, names, access type, role, function ids and a
 * functions-manager flag, plus GetUserOptions to obtain that user's options.
 */
using System.Collections.Generic;

namespace ELVATEC.Base.Interfaces
{
    /// <summary>
    /// L'utente collegato
    /// </summary>
    public interface IUser
    {
        int UserID { get; }
        string Username { get; }
        string UserRealName { get; }
        string AccessType { get; }
        RoleTypes Role { get; }
        List<int> UserFunctions { get; }
        bool IsFunctionsManager { get; }
        IUserOptions GetUserOptions();
    }
}
