namespace ELVATEC.Base.Interfaces
{
    /// <summary>
    /// Conteggio dei record di un'entità
    /// </summary>
    public interface IEntityCount
    {
        string Name { get; set; }
        int Count { get; set; }
        /// <summary>
        /// Extra data carried along with the count; the interface puts no type on it.
        /// </summary>
        object CustomData { get; set; }
    }
}
