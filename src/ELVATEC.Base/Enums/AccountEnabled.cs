/*
 * Account enable flag with values 1 and 0, each tagged with an ID_-prefixed Description.
 */
using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    public enum AccountEnabled
    {
        [DescriptionAttribute("ID_AccountEnabled_enabled")]
        ENAB = 1,
        [DescriptionAttribute("ID_AccountEnabled_not_enabled")]
        NOTENAB = 0
    }
}
