/*
 * Single-member enum whose only value, EMPTY at 0, marks the not-configured case.
 */
using System.ComponentModel;

namespace ELVATEC.Base.Enums
{
    public enum AdminRealname
    {
        [DescriptionAttribute("ID_AdminRealname_not_configured")]
        EMPTY = 0
    }
}
