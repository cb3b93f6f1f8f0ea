/*
 * Builds file paths under the parent of the application's root folder and base URLs from the
 * current Visual WebGUI request, and checks that a folder on a share can be written to.
 * getInstallPath finds the root through the ASP.NET runtime when hosted, otherwise through the app
 * domain base directory. The report, library and key-file paths add fixed subfolders to that root.
 * CheckAndCreatePath can decrypt a share password with the crypt library found through those
 * paths, then connects and tests the folder by writing a file.
 */
using System;
using System.Data;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.IO;
using System.Web;
using Gizmox.WebGUI.Forms;

using PostSharp.Aspects;
using Gurock.SmartInspect;
using System.Security.Cryptography;
using System.Security.AccessControl;

namespace ELVATEC.Base.Helpers
{
    public static class DirPathHelper
    {
        #region [Get paths function]

        public static string getInstallPath()
        {
            string rpath = string.Empty;
            try
            {
                if (HttpRuntime.AppDomainAppId != null) { rpath = HttpRuntime.AppDomainAppPath; }
                else { rpath = AppDomain.CurrentDomain.BaseDirectory; }

                // Trailing separators are removed so GetParent returns the real parent, e.g.
                // "C:\site\admin\" becomes "C:\site\admin" and then "C:\site".
                rpath = rpath.TrimEnd(new char[] { '\\', '/' });
                rpath = Directory.GetParent(rpath).FullName;
            }
            catch { rpath = string.Empty;}
            
           return rpath;
        }

        public static string GetModelReportPath()
        {
            var rpath = string.Format("{0}\\admin\\bin\\Report\\", DirPathHelper.getInstallPath());

            return rpath;
        }

        public static string GetReportPath()
        {
            var rpath = string.Format("{0}\\admin\\Report\\", DirPathHelper.getInstallPath());

            return rpath;


        }

        public static string GetAppBaseURL()
        {
            //http://localhost:17381/bin/ELVATEC.WebApp.WebGui.dll?LangId=VI&Route=Login
            var strURL = VWGContext.Current.Referrer;
            var uri = VWGContext.Current.HttpContext.Request.Url;
            
            var VirtualPath = uri.ToString().Split(new string[] { "Route" }, StringSplitOptions.None)[0];

            var AppPath = uri.Segments;
            string AppURL = string.Format("{0}://{1}/{2}", uri.Scheme, uri.Authority, AppPath[1]);

            return AppURL;
        }

        public static string GetBaseURL()
        {
            //http://localhost:17381/bin/ELVATEC.WebApp.WebGui.dll?LangId=VI&Route=Login
            var strURL = VWGContext.Current.Referrer;
            var uri = VWGContext.Current.HttpContext.Request.Url;

            // Same split as GetAppBaseURL, but the query text before "Route" is kept.
            var VirtualPath = uri.ToString().Split(new string[] { "Route" }, StringSplitOptions.None)[0];

            string AppURL = VirtualPath;

            return AppURL;
        }

        public static string GetLibrariesPath()
        {
            var rpath = string.Format("{0}\\admin\\bin", DirPathHelper.getInstallPath());
            return rpath;
        }

        public static string GetCryptKeysLibPath()
        {

            // Both key libraries sit in the folder from GetLibrariesPath.
            var rpath = string.Format(@"{0}\Crypt.dll", GetLibrariesPath());
            return rpath;
        }

        public static string GetKeysLibPath()
        {
            var rpath = string.Format(@"{0}\Keys.dll", GetLibrariesPath());
            return rpath;
        }

        public static bool CheckAndCreatePath(string share_path, string share_name, string share_pwd, string dir_path, out string errMsg)
        {
            var rslt = false;
            errMsg = string.Empty;
            // A null or empty share path fails before any connection or file work.
            if (string.IsNullOrEmpty(share_path)) { errMsg = Resources.Error_Invalid_0_path; return false; }
            // Only a named share is connected with credentials; otherwise the share path is used
            // as it is.
            if (string.IsNullOrEmpty(share_name) == false)
            {
                #region [Decrypt password]
                var rslt_crpto = CryptHelper.ERRORCODES.OK;
                var plaintext = string.Empty;
                
                using (var uCrypt = new CryptHelper(DirPathHelper.GetCryptKeysLibPath()))
                {
                    rslt_crpto = uCrypt.Initialize();
                    if (rslt_crpto == CryptHelper.ERRORCODES.OK)
                    {
                        // Decrypt runs only when Initialize returns OK; otherwise plaintext stays
                        // empty and is still passed to Connect.
                        rslt_crpto = uCrypt.Decrypt(share_pwd, CryptKeyString.GetValue(), ref plaintext);
                    }
                }

                #endregion
                var RetCode = ShareHelper.Connect(share_path, share_name, plaintext, out errMsg);
                if (RetCode != 0) { errMsg = string.Format(Resources.Error_cannot_connect_to_the_re, errMsg); return false; }
            }
            // dir_path is taken as relative to the share path.
            dir_path = string.Format("{0}\\{1}", share_path, dir_path);
            string testfname = string.Format("{0}\\test.txt", dir_path);
            int retcode = 0;
            try
            {
                
                retcode = FileHelper.FileWriteAllText(testfname, "Test", out errMsg);

                // A failed write is treated as a missing folder, so the folder is created and the
                // write is retried once.
                if (retcode != 0)
                {
                    DirectoryInfo di = Directory.CreateDirectory(dir_path);
                    retcode = FileHelper.FileWriteAllText(testfname, "Test", out errMsg);
                }
                rslt = (retcode == 0);
            }
            catch (Exception ex) { errMsg = ex.Message; return false; }
            finally
            {
                // The probe file is removed in finally, after success, failure or an exception.
                if (File.Exists(testfname)) File.Delete(testfname);
            }
            return rslt;
        }

        #endregion
    }
}
