/*
 * Contract for user logon: Logon reports failure as a LogonERRORCODES value plus an out message,
 * and LogOff takes an optional numeric type.
 */
using ELVATEC.Base.Enums;
using ELVATEC.Base.Interfaces;
using ELVATEC.Base;

namespace ELVATEC.BL
{
    public interface ILogonHandler
    {
        IUser CurrentUser { get; }

        void LogOff(int type = 20010);

        void CheckSession();

        IUser RefreshCurrentUserData(object userData);

        LogonERRORCODES Logon( string userName, string password, LoginTypes loginType, out string logonErrorMSG);
    }
}
