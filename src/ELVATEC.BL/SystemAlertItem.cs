/*
 * Holds one monitoring alert as plain data: an ID, a description, a date and a link target. Each
 * property wraps a private field with no checks, and its FieldProperty attribute carries column
 * display settings.
 */
using System;
using telnorix.Base;

namespace ELVATEC.BL
{
    [ClassProperty]
    public class SystemAlertItem
    {
        int id;
        /// <summary>
        /// Every property here turns NeedCheckPermission off and centers its column, with widths in
        /// em running from 2em for ID to 30em for Description.
        /// </summary>
        [FieldProperty(NeedCheckPermission = false, DisplayAlign = "center", DisplayWidth = "2em", DisplayName = "序号")]
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        string description;
        [FieldProperty(NeedCheckPermission = false, DisplayAlign = "center", DisplayWidth = "30em", DisplayName = "监控预警")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        /// <summary>
        /// Left unset, Date stays at DateTime.MinValue, while the string fields stay null.
        /// </summary>
        System.DateTime date;
        [FieldProperty(NeedCheckPermission = false, DisplayAlign = "center", DisplayWidth = "4em", DisplayName = "日期")]
        public System.DateTime Date
        {
            get
            {
                return this.date;
            }
            set
            {
                this.date = value;
            }
        }
        string linkTo;
        /// <summary>
        /// LinkTo is the only property marked IsLinkField.
        /// </summary>
        [FieldProperty(NeedCheckPermission = false, DisplayAlign = "center", IsLinkField= true, DisplayWidth = "8em", DisplayName = "详细")]
        public string LinkTo
        {
            get
            {
                return this.linkTo;
            }
            set
            {
                this.linkTo = value;
            }
        }
    }
}
