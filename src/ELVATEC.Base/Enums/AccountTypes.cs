/*
 * Kind of account, numbered from 1; no member has value 0, so default(AccountTypes) matches no
 * named type.
 */
using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    public enum AccountTypes
    {

        [DescriptionAttribute("ID_AccountTypes_normal_account")]
        NORMAL = 1,
        [DescriptionAttribute("ID_AccountTypes_list")]
        LIST = 2,
        [DescriptionAttribute("ID_AccountTypes_gateway_account")]
        GATEWAY = 3
    }
}
