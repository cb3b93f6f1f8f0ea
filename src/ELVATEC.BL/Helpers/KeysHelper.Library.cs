/*
 * Private static helpers that pass an int module handle straight to GetProcAddress and FreeLibrary
 * and return their results unchanged, adding no checks.
 */
using System;

namespace ELVATEC.BL.Helpers
{
    public partial class KeysHelper : IDisposable
    {
        #region OS相关

        private static IntPtr ResolveProcAddress(int hModule, string lpProcName)
        {
            return GetProcAddress(hModule, lpProcName);
        }

        private static bool UnloadLibrary(int hModule)
        {
            return FreeLibrary(hModule);
        }
        #endregion
    }
}
