namespace telnorix.EntityBase.Interfaces
{
    /// <summary>
    /// An entity that validates itself before it is saved.
    /// </summary>
    public interface IValidatingEntity
    {
        /// <summary>
        /// Throws an EntityValidationException when the entity is not valid.
        /// </summary>
        void ValidateEntity();
    }
}
