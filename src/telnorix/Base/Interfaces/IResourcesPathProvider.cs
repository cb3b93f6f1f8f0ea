namespace telnorix.Base.Interfaces
{
    /// <summary>
    /// Locates the application's resources (registered at start-up).
    /// </summary>
    public interface IResourcesPathProvider
    {
    }
}
