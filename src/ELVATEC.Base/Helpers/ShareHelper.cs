/*
 * Connects a network share with given credentials through the Windows networking API
 * WNetAddConnection2, after first checking whether the path is already reachable. Results follow
 * Win32: 0 on success, the error code with its system message on failure, and -1 for managed
 * exceptions.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;

namespace ELVATEC.Base.Helpers
{
    /// <summary>
    /// Connessione a una cartella condivisa di rete con le credenziali date
    /// </summary>
    public static class ShareHelper
    {
        /// <summary>
        /// Sequential Unicode layout so the class marshals as the native NETRESOURCE; field order
        /// must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class NETRESOURCE
        {
            public int dwScope;
            public int dwType = 1; // RESOURCETYPE_DISK
            public int dwDisplayType;
            public int dwUsage;
            /// <summary>
            /// Left null by Connect, so no drive letter is mapped and the share is only connected.
            /// </summary>
            public string lpLocalName;
            public string lpRemoteName;
            public string lpComment;
            public string lpProvider;
        }

        /// <summary>
        /// The native order is password then username, the reverse of Connect's parameters.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetAddConnection2(NETRESOURCE netResource, string password, string username, int flags);

        /// <summary>
        /// Connette la condivisione: 0 se raggiungibile, altrimenti il codice di errore e il suo messaggio
        /// </summary>
        public static int Connect(string share, string user, string password, out string errMsg)
        {
            errMsg = string.Empty;
            // A reachable path returns 0 without using the credentials at all.
            if (Directory.Exists(share))
            {
                return 0;
            }
            int result;
            try
            {
                result = WNetAddConnection2(new NETRESOURCE { lpRemoteName = share }, password, user, 0);
                if (result != 0)
                {
                    // Win32Exception built from the code supplies the system message text for it.
                    errMsg = new Win32Exception(result).Message;
                }
            }
            catch (Exception ex)
            {
                // -1 keeps managed failures, such as mpr.dll not loading, apart from the Win32
                // codes, which are not negative.
                result = -1;
                errMsg = ex.Message;
            }
            return result;
        }
    }
}
