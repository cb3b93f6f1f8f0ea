namespace telnorix.Application.Interfaces
{
    /// <summary>
    /// Edits an entity, or adds a new one.
    /// </summary>
    public interface IAppEditor
    {
        void AddEntity();

        void EditEntity(object entity);

        /// <summary>
        /// The entity being edited.
        /// </summary>
        object Entity { get; }
    }

    /// <summary>
    /// Shows an entity.
    /// </summary>
    public interface IAppViewer
    {
        void ViewEntity(object entity);
    }
}
