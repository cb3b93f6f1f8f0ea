using System;

namespace ELVATEC.BL
{
    /// <summary>
    /// Describes how a property is shown as a list column.
    /// </summary>
    public class FieldPropertyAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets whether showing the field needs a permission check.
        /// </summary>
        public bool NeedCheckPermission { get; set; }

        /// <summary>
        /// Gets or sets the column alignment.
        /// </summary>
        public string DisplayAlign { get; set; }

        /// <summary>
        /// Gets or sets the column width.
        /// </summary>
        public string DisplayWidth { get; set; }

        /// <summary>
        /// Gets or sets the column header.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets whether the field is shown as a link.
        /// </summary>
        public bool IsLinkField { get; set; }
    }
}
