using System;
using System.IO;
using System.Web;
using Gizmox.WebGUI.Common.Gateways;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// Sends a server file to the browser. The browser is sent to the gateway's URL, whose request
    /// the gateway answers with the file's content under the download name.
    /// </summary>
    public class DownloadGateway : IGatewayComponent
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
            Link.Open(new GatewayReference(this, "download"));
        }

        public void ProcessRequest(IContext objContext, string strAction)
        {
            HttpResponse response = objContext.HttpContext.Response;
            response.ContentType = MimeMapping.GetMimeMapping(DownloadName);
            response.AddHeader("Content-Disposition", String.Format("{0}; filename*=UTF-8''{1}",
                Attachment ? "attachment" : "inline", Uri.EscapeDataString(DownloadName)));
            response.WriteFile(FilePath);
        }
    }
}
