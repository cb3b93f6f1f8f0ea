/*
 * Reads and writes INI files through the Windows profile-string functions, passing each call's
 * file, section and key straight through. Reads hand a space-filled string to the native call as
 * its output buffer, then split the text it wrote on '\0'. Keys and sections come from the same
 * read function with a null key, or a null section and key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ELVATEC.Base.Helpers
{
    /// <summary>
    /// INIファイルを操作するクラス
    /// </summary>
    public static class IniFileHelper
    {

        // INIファイルからデータを取得するAPIをimport
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int GetPrivateProfileString(
          string lpAppName,
          string lpKeyName,
          string lpDefault,
          string lpReturnString,
          int nSize,
          string lpFilename
        );

        // INIファイルでデータの書き込み
        [DllImport("KERNEL32.DLL", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int WritePrivateProfileString(
          string lpAppName,
          string lpKeyName,
          string lpString,
          string lpFilename);

        /// <summary>
        /// iniファイルの値を取得する
        /// </summary>
        /// <param name="iniFile">ファイル名（フルパス）</param>
        /// <param name="category">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="defaultValue">既定値</param>
        /// <returns>取得値</returns>
        static public string GetIniFileString(string iniFile,
            string category, string key, string defaultValue)
        {
            string ret = "";
            // The 1024-character buffer caps the result: the nSize passed with it limits the value
            // to what fits, including its terminating '\0'.
            string str = new string(' ', 1024);

            GetPrivateProfileString(category, key, defaultValue, str, 1024, iniFile);
            // The native call writes the value followed by '\0' at the start of the buffer and
            // leaves the padding spaces after it, so the first split piece is the value or the
            // copied default.
            ret = str.Split(new char[] { '\0' })[0];

            return ret;
        }

        /// <summary>
        /// iniファイルの値を設定する
        /// </summary>
        /// <param name="iniFile">ファイル名（フルパス）</param>
        /// <param name="category">セクション名</param>
        /// <param name="key">キー</param>
        /// <param name="value">設定値</param>
        static public void WriteIniFileString(string iniFile,
            string category, string key, string value)
        {
            WritePrivateProfileString(category, key, value, iniFile);
        }

        /// <summary>
        /// iniファイルのキー一覧を取得する
        /// </summary>
        /// <param name="iniFile">ファイル名（フルパス）</param>
        /// <param name="category">セクション名</param>
        /// <returns>キー一覧</returns>
        static public List<string> GetKeys(string iniFile, string category)
        {
            List<string> ret = new List<string>();
            // A null key asks for every key name in the section, written as '\0'-separated names
            // in a 32K-character buffer.
            string str = new string(' ', 1024 * 32);

            GetPrivateProfileString(category, null, null, str, 1024 * 32, iniFile);
            List<string> temp = new List<string>(str.Split(new char[] { '\0' }));
            // For keys "a" and "b" the buffer holds "a\0b\0\0" plus padding, so the split gives
            // "a", "b", "" and the padding; the last two pieces are dropped.
            temp.RemoveRange(temp.Count - 2, 2);
            ret = temp;

            return ret;
        }

        /// <summary>
        /// iniファイルのセクション一覧を取得する
        /// </summary>
        /// <param name="iniFile">ファイル名（フルパス）</param>
        /// <returns>セクション一覧</returns>
        static public List<string> GetCategories(string iniFile)
        {
            List<string> ret = new List<string>();
            string str = new string(' ', 1024 * 64);

            // Null section and key return every section name, in the same '\0'-separated form
            // trimmed below.
            GetPrivateProfileString(null, null, null, str, 1024 * 64, iniFile);
            List<string> temp = new List<string>(str.Split(new char[] { '\0' }));
            temp.RemoveRange(temp.Count - 2, 2);
            ret = temp;

            return ret;
        }

    }
}
