using System;

namespace ELVATEC.Base.Logging.BackupDataPreparation
{
    /// <summary>
    /// Marks the primary key property of an entity.
    /// </summary>
    public class PrimaryKeyAttribute : Attribute
    {
    }
}
