/*
 * Source of an audited action (preview, open or print); NONE is 0, the default value, and has an
 * empty Description.
 */
using System.ComponentModel;
using System.Net.Mail;

namespace ELVATEC.Base.Enums
{
    public enum AuditingSource
    {
        [DescriptionAttribute("ID_AuditingSource_preview")]
        PREVIEW = 1,
        [DescriptionAttribute("ID_AuditingSource_open")]
        OPEN = 2,
        [DescriptionAttribute("ID_AuditingSource_print")]
        PRINT = 3,
        [DescriptionAttribute("")]
        NONE = 0
    }
}
