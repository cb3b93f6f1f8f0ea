using System.IO;
using Gizmox.WebGUI.Common.Resources;

namespace ELVATEC.Modules
{
    public class FileUtility
    {

        [ELVATEC.Base.TraceMethodAspect]
        public static ImageResourceHandle GetFilePicture(string filename)
        {


            string extension = string.Empty;

            // A filename that cannot be parsed leaves the extension empty, so the generic icon is
            // returned.
            try
            {
                extension = Path.GetExtension(filename);
            }
            catch { }

            ImageResourceHandle iconBytes = new ImageResourceHandle("FilePictures.file.gif");

            if (!string.IsNullOrEmpty(extension))
                iconBytes = new ImageResourceHandle(string.Format("FilePictures{0}.gif", extension));

            return iconBytes;
        }
    }
}
