using System;
using System.IO;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// Sends a server file to the browser. The browser is sent to the file's URL
    /// (file:///…?name=&lt;download name&gt;[&amp;attachment=1]), which it saves under the download name.
    /// </summary>
    public class DownloadGateway
    {
        public DownloadGateway(string path)
            : this(path, Path.GetFileName(path), false)
        {
        }

        /// <param name="path">The file on the server</param>
        /// <param name="downloadName">The name the browser saves the file under</param>
        /// <param name="attachment">Save the file rather than open it in the browser</param>
        public DownloadGateway(string path, string downloadName, bool attachment)
        {
            FilePath = path;
            DownloadName = downloadName;
            Attachment = attachment;
        }

        public string FilePath { get; private set; }

        public string DownloadName { get; private set; }

        public bool Attachment { get; private set; }

        /// <summary>
        /// Starts the download in the browser of the owner's session.
        /// </summary>
        public void StartDownload(Control owner)
        {
            if (!File.Exists(FilePath))
            {
                throw new FileNotFoundException("File to download not found", FilePath);
            }
            string url = String.Format("{0}?name={1}{2}", new Uri(Path.GetFullPath(FilePath)).AbsoluteUri,
                Uri.EscapeDataString(DownloadName), Attachment ? "&attachment=1" : string.Empty);
            Link.Open(url);
        }
    }
}
