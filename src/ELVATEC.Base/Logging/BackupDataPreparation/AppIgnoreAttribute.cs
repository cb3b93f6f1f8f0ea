using System;

namespace ELVATEC.Base.Logging.BackupDataPreparation
{
    /// <summary>
    /// Marks an entity the application does not list among its data.
    /// </summary>
    public class AppIgnoreAttribute : Attribute
    {
    }
}
