// Stand-in for Visual WebGui (Gizmox.WebGUI.Common.*): the interfaces of the session context, the gateways and the resource handles.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Web;

namespace Gizmox.WebGUI.Common
{
    internal static class NamespaceMarker { }
}

namespace Gizmox.WebGUI.Common.Interfaces
{
    /// <summary>The per-session context (VWGContext.Current, Control.Context).</summary>
    public interface IContext
    {
        CultureInfo CurrentUICulture { get; set; }
        Gizmox.WebGUI.Forms.SessionHandle Session { get; }
        object this[string name] { get; set; }
        NameValueCollection Arguments { get; }
        string CurrentTheme { get; set; }
        HttpContext HttpContext { get; }
        HttpContext HostContext { get; }
        string Referrer { get; }
        IForm ActiveForm { get; }
        void Redirect(string url);
        void Terminate(bool force);
    }

    /// <summary>A component that answers the browser's requests to its gateway URL (see GatewayReference).</summary>
    public interface IGatewayComponent
    {
        /// <summary>Writes the answer to the action to objContext.HttpContext.Response.</summary>
        void ProcessRequest(IContext objContext, string strAction);
    }

    public interface IControl
    {
        IEnumerable Controls { get; }
    }

    public interface IForm
    {
        IEnumerable Forms { get; }
    }
}

namespace Gizmox.WebGUI.Common.Gateways
{
    using Gizmox.WebGUI.Common.Interfaces;

    /// <summary>The URL, in the current session, of a gateway component's action (Gateways/&lt;n&gt;/&lt;action&gt;.wgx).</summary>
    public class GatewayReference
    {
        private readonly string _url;

        public GatewayReference(IGatewayComponent component, string action)
        {
            var gateways = Gizmox.WebGUI.Forms.Context.Current.Gateways;
            if (!gateways.Contains(component)) gateways.Add(component);
            _url = string.Format("Gateways/{0}/{1}.wgx", gateways.IndexOf(component), action);
        }

        public override string ToString()
        {
            return _url;
        }
    }
}

namespace Gizmox.WebGUI.Common.Resources
{
    /// <summary>A named resource (image, icon) served by the application; no drawing here.</summary>
    public class ResourceHandle
    {
        /// <summary>Folder holding the application's resources (Images/, Icons/); the host may set it.</summary>
        public static string ResourcesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");

        private readonly string _folder;

        public ResourceHandle(string folder, string name)
        {
            _folder = folder;
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>Full path of the resource file.</summary>
        public string FilePath
        {
            get { return Path.Combine(Path.Combine(ResourcesPath, _folder), Name ?? string.Empty); }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ImageResourceHandle : ResourceHandle
    {
        private System.Drawing.Size? _size;

        public ImageResourceHandle(string name) : base("Images", name) { }

        public int Width { get { return ImageSize.Width; } }

        public int Height { get { return ImageSize.Height; } }

        /// <summary>The image's size, empty when the image is missing or unreadable.</summary>
        private System.Drawing.Size ImageSize
        {
            get
            {
                if (_size == null)
                {
                    _size = System.Drawing.Size.Empty;
                    try
                    {
                        if (File.Exists(FilePath))
                            using (var img = System.Drawing.Image.FromFile(FilePath))
                                _size = img.Size;
                    }
                    catch (Exception) { }
                }
                return _size.Value;
            }
        }
    }

    public class IconResourceHandle : ResourceHandle
    {
        public IconResourceHandle(string name) : base("Icons", name) { }
    }

    /// <summary>A resource embedded in the assembly of a type, by its name.</summary>
    public class AssemblyResourceHandle : ResourceHandle
    {
        public AssemblyResourceHandle(Type type, string name) : base(string.Empty, name)
        {
            Type = type;
        }

        /// <summary>The type whose assembly holds the resource.</summary>
        public Type Type { get; private set; }
    }

    /// <summary>An uploaded file: FileName is where it lies on the server, OriginalFileName the client's name.</summary>
    public class FileHandle
    {
        public FileHandle(string fileName, string originalFileName)
        {
            FileName = fileName;
            OriginalFileName = originalFileName;
        }

        public string FileName { get; private set; }

        public string OriginalFileName { get; private set; }
    }
}

namespace Gizmox.WebGUI.Forms.Layout { internal static class NamespaceMarker { } }
namespace Gizmox.WebGUI.Forms.Util { internal static class NamespaceMarker { } }
namespace Gizmox.WebGUI.Forms.Client { internal static class NamespaceMarker { } }
namespace Gizmox.WebGUI.Documents { internal static class NamespaceMarker { } }
namespace Gizmox.WebGUI.Client { internal static class NamespaceMarker { } }
namespace Gizmox.WebGUI.UIPanel { internal static class NamespaceMarker { } }
