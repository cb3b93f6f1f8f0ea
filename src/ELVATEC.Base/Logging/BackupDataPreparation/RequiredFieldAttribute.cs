using System;

namespace ELVATEC.Base.Logging.BackupDataPreparation
{
    /// <summary>
    /// Marks a property that must have a value.
    /// </summary>
    public class RequiredFieldAttribute : Attribute
    {
    }
}
