using System;

namespace ELVATEC.Base.Logging.BackupDataPreparation
{
    /// <summary>
    /// Names the group an entity is shown in.
    /// </summary>
    public class DisplayGroupAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayGroupAttribute"/> class.
        /// </summary>
        public DisplayGroupAttribute(string groupName)
        {
            // Stored as given; a null or empty name is not rejected here.
            GroupName = groupName;
        }

        /// <summary>
        /// Gets the group name.
        /// </summary>
        public string GroupName { get; private set; }
    }
}
