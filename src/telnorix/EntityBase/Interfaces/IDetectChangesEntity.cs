namespace telnorix.EntityBase.Interfaces
{
    /// <summary>
    /// An entity that knows whether it was changed since its initial state was taken.
    /// </summary>
    public interface IDetectChangesEntity
    {
        /// <summary>
        /// Stores the current property values as the baseline for change detection.
        /// </summary>
        void SetInitialObjectState();

        /// <summary>
        /// Gets a value indicating whether entity properties have been modified.
        /// </summary>
        bool IsDirty { get; }
    }
}
