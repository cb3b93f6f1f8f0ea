using System;

namespace ELVATEC.Base.Logging.BackupDataPreparation
{
    /// <summary>
    /// Marks a key property that other entities refer back to.
    /// </summary>
    public class InverseKeyAttribute : Attribute
    {
    }
}
