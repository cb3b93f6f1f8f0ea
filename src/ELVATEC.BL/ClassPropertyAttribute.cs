using System;

namespace ELVATEC.BL
{
    /// <summary>
    /// Marks a class whose properties describe the columns of a displayed list.
    /// </summary>
    public class ClassPropertyAttribute : Attribute
    {
    }
}
