/*
 * Account status stored as 0 to 3, with ARCH at 0, so a default-initialised field reads as
 * archived.
 */
using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    public enum AccountStatus
    {
        [DescriptionAttribute("ID_AccountStatus_archived")]
        ARCH = 0,
        [DescriptionAttribute("ID_AccountStatus_not_archived")]
        NOARCH = 1,
        [DescriptionAttribute("ID_AccountStatus_active")]
        ACT = 2,
        [DescriptionAttribute("ID_AccountStatus_deleted")]
        DEL = 3,
    }
}
