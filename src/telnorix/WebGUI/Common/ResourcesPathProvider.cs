using telnorix.Base.Interfaces;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// The web application's <see cref="IResourcesPathProvider"/>.
    /// </summary>
    public class ResourcesPathProvider : IResourcesPathProvider
    {
    }
}
