using System;

namespace telnorix.Base.Interfaces
{
    /// <summary>
    /// An entity identified by a number.
    /// </summary>
    public interface IUniqueNumericEntity
    {
        int ID { get; }
    }

    /// <summary>
    /// An entity identified by a string.
    /// </summary>
    public interface IUniqueStringEntity
    {
        string ID { get; }
    }

    /// <summary>
    /// An entity identified by a Guid.
    /// </summary>
    public interface IUniqueGuidEntity
    {
        Guid ID { get; }
    }
}
