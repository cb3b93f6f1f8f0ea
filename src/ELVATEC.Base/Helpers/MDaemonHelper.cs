/*
 * Wraps a mail server's user DLL, loaded at run time through kernel32, and builds static queries
 * on top of it: whether the DLL loads, the version and install folder, an account lookup, a
 * password check, a session lookup in a log file and the text of an attachment list file. Every
 * public method creates a fresh MDaemonNativeLibrary, loads the DLL, reads the exports it needs
 * through lazily cached delegate properties, makes its calls and frees the library again, so no
 * native state lives between calls. The DLL location comes from two HKLM registry values and a
 * setting in the INI file they point to. Methods returning ERRORCODES report each failure as a
 * code plus a text taken from that code's Description attribute.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ELVATEC.Base;
using ELVATEC.Base.Helpers;
using telnorix.Base;

namespace ELVATEC.Base.Helpers
{
    public static class MDaemonHelper
    {
        /// <summary>
        /// Holds at most one loaded copy of the DLL in hMDUSER and exposes its exports as
        /// delegates; the helper methods below use each instance for a single load, use and free
        /// cycle.
        /// </summary>
        private class MDaemonNativeLibrary
        {
            #region Constants

            /// <summary>
            /// Buffer sizes and a handle value shared with the native side; every string field
            /// below is declared one char longer than its length constant to leave room for the
            /// terminating null.
            /// </summary>
            public static class MDConstants
            {
                /// <summary>
                /// Value the lookup export returns when no account matches; callers compare the
                /// returned IntPtr with it instead of with IntPtr.Zero.
                /// </summary>
                public const int MD_BADHANDLE = -1;
                public const int MDUSERDLL_MDAEMONINIDB = 0;
                public const int MAX_PATH = 260;
                public const int DOMAIN_LEN = 45;
                public const int GATEWAY_LEN = 45;
                public const int MAILBOX_LEN = 30;
                public const int FULLNAME_LEN = 30;
                public const int MAILDIR_LEN = 90;
                public const int PASSWORD_LEN = 20;
                public const int MAX_GROUPS_LEN = 2048;
                public const int EMAIL_LEN = 76;
                public const int AUTORESPEXCLUDE_LEN = 5001;
                public const int COMMENT_LEN = 512;
                public const int USERDEFINED_LEN = 256;
                public const int MBXFORMAT_LEN = 32;
                public const int TIME_LEN = 20;
                public const int FWDADDR_LEN = 256;
                public const int FWDHOST_LEN = 64;
                public const int FWDSENDAS_LEN = 128;
                public const int FWDPORT_LEN = 8;
                public const int MAX_TEMPLATE_NAME_LEN = 60;
            }

            #endregion

            #region Structs

            /// <summary>
            /// Struct with default sequential layout, so fields are marshalled in declaration
            /// order; adding, removing or reordering a field or changing a SizeConst shifts every
            /// later field the native side writes.
            /// </summary>
            public struct MD_AutoResponder
            {
                public bool Enabled;
                /// <summary>
                /// ByValTStr marshals a fixed-size inline char array; SizeConst MAX_PATH + 1 gives
                /// 261 chars, a full path plus the terminator.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAX_PATH + 1)]
                public string Script;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAX_PATH + 1)]
                public string Process;
                /// <summary>
                /// The largest inline buffer here, 5001 + 1 = 5002 chars, which MD_UserInfo carries
                /// by value inside its own layout.
                /// </summary>
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.AUTORESPEXCLUDE_LEN + 1)]
                public string Exclude;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.EMAIL_LEN + 1)]
                public string AddToList;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.EMAIL_LEN + 1)]
                public string RemoveFromList;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.TIME_LEN + 1)]
                public string StartTime;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.TIME_LEN + 1)]
                public string EndTime;
                public bool PassMessage;
            }

            /// <summary>
            /// Forwarding settings embedded by value in MD_UserInfo; the port is held as a fixed
            /// 9-char string, not as a number.
            /// </summary>
            public struct MD_Forwarding
            {
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.FWDADDR_LEN + 1)]
                public string Address;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.FWDHOST_LEN + 1)]
                public string Host;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.FWDSENDAS_LEN + 1)]
                public string SendAs;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.FWDPORT_LEN + 1)]
                public string Port;
            }

            /// <summary>
            /// Receives an account record by ref from MD_GetUserInfo. Only Email is read in this
            /// file, but the whole layout still matters because the native side fills every field
            /// in place.
            /// </summary>
            public struct MD_UserInfo
            {
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.EMAIL_LEN + 1)]
                public string Email;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAILBOX_LEN + 1)]
                public string Mailbox;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.DOMAIN_LEN + 1)]
                public string Domain;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAILBOX_LEN + 1)]
                public string FullName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAILDIR_LEN + 1)]
                public string MailDir;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.PASSWORD_LEN + 1)]
                public string Password;
                /// <summary>
                /// Plain bool fields in a marshalled struct take the default Win32 BOOL form of
                /// four bytes each, which sets the offsets of everything after them.
                /// </summary>
                public bool AutoDecode;
                public bool IsForwarding;
                public byte AccessType;
                public bool AllowChangeViaEmail;
                public bool KeepForwardedMail;
                public bool HideFromEveryone;
                public bool ProcessCalendarRequests;
                public bool ApplyQuotas;
                public bool EnableMultiPOP;
                public bool CanModifyGAB;
                public int MaxMessageCount;
                public int MaxDiskSpace;
                public int WebConfig;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAILBOX_LEN + 1)]
                public string NTAccount;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MBXFORMAT_LEN + 1)]
                public string MailFormat;
                /// <summary>
                /// Embedded structs sit inline at this position in the layout, not as pointers.
                /// </summary>
                public MD_Forwarding Forwarding;
                public MD_AutoResponder AutoResponder;
                public int MultiPOPMaxMessageAge;
                public int MultiPOPMaxMessageSize;
                public bool RecurseIMAP;
                public bool IsDisabled;
                public bool CheckAddrBook;
                public bool UpdateAddrBook;
                public int MaxInactive;
                public int MaxMessageAge;
                public int MaxDeletedIMAPMessageAge;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.COMMENT_LEN + 1)]
                public string Comments;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.USERDEFINED_LEN + 1)]
                public string UserDefined;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAX_GROUPS_LEN + 1)]
                public string Groups;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MDConstants.MAX_TEMPLATE_NAME_LEN + 1)]
                public string TemplateName;
                public int TemplateFlags;
                public bool DeclineConflictingRequests;
                public bool DeclineRecurringRequests;
                public bool RestrictPOPAccess;
                public bool RestrictIMAPAccess;
                public bool RestrictWCAccess;
                public bool RestrictWAAccess;
                public bool UseDefaultPruning;
                public bool AttachmentLinking;
                public bool ExtractOutbound;
                public bool EnableSubaddressing;
                public bool IsDomainAdmin;
                public bool IsFrozen;
                public bool MustChangePassword;
                public bool EnableComAgent;
                public bool EnableInstantMessaging;
                public int MaxSentPerDay;
            }

            #endregion

            #region Delegate

            /// <summary>
            /// Each delegate below mirrors one export with the stdcall convention. This one fills
            /// the caller's StringBuilder with a path; the callers size it MAX_PATH + 1 and treat
            /// the result as the path of the server's INI file.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void MD_GetDBPath_FUNC(StringBuilder buffer, int flag);

            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void MD_ReloadUsers_FUNC();

            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void MD_GetAppDir_FUNC(StringBuilder buffer, int flag);

            /// <summary>
            /// Looks up an account by address or alias, with both strings sent as ANSI LPStr. The
            /// result is an account handle or MD_BADHANDLE, and the callers pass every valid handle
            /// to MD_GetFree when done.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate IntPtr MD_GetByAlias_FUNC([MarshalAs(UnmanagedType.LPStr)]string email, [MarshalAs(UnmanagedType.LPStr)]string ip);

            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate void MD_GetFree_FUNC(IntPtr hUser);

            /// <summary>
            /// Fills the ref MD_UserInfo for a handle from MD_GetByAlias; the IntPtr it returns is
            /// ignored by the callers.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate IntPtr MD_GetUserInfo_FUNC(IntPtr hUser, ref MD_UserInfo UserInfo);

            /// <summary>
            /// Returns whether the password matches the account behind the handle; CheckLogin calls
            /// it after MD_GetUserInfo on the same handle.
            /// </summary>
            [UnmanagedFunctionPointer(CallingConvention.StdCall)]
            public delegate bool MD_ValidateUser_FUNC(IntPtr hUser, string password);

            #endregion

            /// <summary>
            /// Module handle from LoadLibrary; IntPtr.Zero means nothing is loaded, and every
            /// export property and FreeMDUserDll check it first.
            /// </summary>
            private IntPtr hMDUSER = IntPtr.Zero;

            #region Function Pointers

            /// <summary>
            /// Each export property stores its delegate in a backing field after the first
            /// successful lookup. The getter returns null when the DLL is not loaded or the export
            /// is missing, and nothing is cached in that case, so the next read tries again.
            /// </summary>
            private MD_GetDBPath_FUNC _MD_GetDBPath = null;
            public MD_GetDBPath_FUNC MD_GetDBPath
            {
                get
                {
                    // Only the first successful read does the GetProcAddress work; later reads
                    // return the stored delegate.
                    if (_MD_GetDBPath == null)
                    {
                        if (hMDUSER == IntPtr.Zero)
                            return null;
                        else
                        {
                            // Export names go out as ANSI strings because GetProcAddress takes
                            // only a narrow name.
                            IntPtr ptr = GetProcAddress(hMDUSER, "MD_GetDBPath");
                            if (ptr == IntPtr.Zero)
                                return null;
                            else
                                _MD_GetDBPath = (MD_GetDBPath_FUNC)Marshal.GetDelegateForFunctionPointer(ptr, typeof(MD_GetDBPath_FUNC));
                        }
                    }
                    return _MD_GetDBPath;
                }
            }

            private MD_ReloadUsers_FUNC _MD_ReloadUsers = null;
            public MD_ReloadUsers_FUNC MD_ReloadUsers
            {
                get
                {
                    if (_MD_ReloadUsers == null)
                    {
                        if (hMDUSER == IntPtr.Zero)
                            return null;
                        else
                        {
                            IntPtr ptr = GetProcAddress(hMDUSER, "MD_ReloadUsers");
                            if (ptr == IntPtr.Zero)
                                return null;
                            else
                                _MD_ReloadUsers = (MD_ReloadUsers_FUNC)Marshal.GetDelegateForFunctionPointer(ptr, typeof(MD_ReloadUsers_FUNC));
                        }
                    }
                    return _MD_ReloadUsers;
                }
            }

            private MD_GetAppDir_FUNC _MD_GetAppDir = null;
            public MD_GetAppDir_FUNC MD_GetAppDir
            {
                get
                {
                    if (_MD_GetAppDir == null)
                    {
                        if (hMDUSER == IntPtr.Zero)
                            return null;
                        else
                        {
                            IntPtr ptr = GetProcAddress(hMDUSER, "MD_GetAppDir");
                            if (ptr == IntPtr.Zero)
                                return null;
                            else
                                _MD_GetAppDir = (MD_GetAppDir_FUNC)Marshal.GetDelegateForFunctionPointer(ptr, typeof(MD_GetAppDir_FUNC));
                        }
                    }
                    return _MD_GetAppDir;
                }
            }

            /// <summary>
            /// One of the four exports whose presence LoadMDUserDll checks, with MD_GetDBPath,
            /// MD_ReloadUsers and MD_ValidateUser.
            /// </summary>
            private MD_GetByAlias_FUNC _MD_GetByAlias = null;
            public MD_GetByAlias_FUNC MD_GetByAlias
            {
                get
                {
                    if (_MD_GetByAlias == null)
                    {
                        if (hMDUSER == IntPtr.Zero)
                            return null;
                        else
                        {
                            IntPtr ptr = GetProcAddress(hMDUSER, "MD_GetByAlias");
                            if (ptr == IntPtr.Zero)
                                return null;
                            else
                                _MD_GetByAlias = (MD_GetByAlias_FUNC)Marshal.GetDelegateForFunctionPointer(ptr, typeof(MD_GetByAlias_FUNC));
                        }
                    }
                    return _MD_GetByAlias;
                }
            }

            /// <summary>
            /// Releases a handle from MD_GetByAlias; the callers run it before FreeMDUserDll, since
            /// this function lives inside the DLL being unloaded.
            /// </summary>
            private MD_GetFree_FUNC _MD_GetFree = null;
            public MD_GetFree_FUNC MD_GetFree
            {
                get
                {
                    if (_MD_GetFree == null)
                    {
                        if (hMDUSER == IntPtr.Zero)
                            return null;
                        else
                        {
                            IntPtr ptr = GetProcAddress(hMDUSER, "MD_GetFree");
                            if (ptr == IntPtr.Zero)
                                return null;
                            else
                                _MD_GetFree = (MD_GetFree_FUNC)Marshal.GetDelegateForFunctionPointer(ptr, typeof(MD_GetFree_FUNC));
                        }
                    }
                    return _MD_GetFree;
                }
            }

            private MD_GetUserInfo_FUNC _MD_GetUserInfo = null;
            public MD_GetUserInfo_FUNC MD_GetUserInfo
            {
                get
                {
                    if (_MD_GetUserInfo == null)
                    {
                        if (hMDUSER == IntPtr.Zero)
                            return null;
                        else
                        {
                            IntPtr ptr = GetProcAddress(hMDUSER, "MD_GetUserInfo");
                            if (ptr == IntPtr.Zero)
                                return null;
                            else
                                _MD_GetUserInfo = (MD_GetUserInfo_FUNC)Marshal.GetDelegateForFunctionPointer(ptr, typeof(MD_GetUserInfo_FUNC));
                        }
                    }
                    return _MD_GetUserInfo;
                }
            }

            private MD_ValidateUser_FUNC _MD_ValidateUser = null;
            public MD_ValidateUser_FUNC MD_ValidateUser
            {
                get
                {
                    if (_MD_ValidateUser == null)
                    {
                        if (hMDUSER == IntPtr.Zero)
                            return null;
                        else
                        {
                            IntPtr ptr = GetProcAddress(hMDUSER, "MD_ValidateUser");
                            if (ptr == IntPtr.Zero)
                                return null;
                            else
                                _MD_ValidateUser = (MD_ValidateUser_FUNC)Marshal.GetDelegateForFunctionPointer(ptr, typeof(MD_ValidateUser_FUNC));
                        }
                    }
                    return _MD_ValidateUser;
                }
            }

            #endregion

            #region Platform Invoke

            /// <summary>
            /// Loads the DLL from an ANSI path and returns IntPtr.Zero on failure, which
            /// LoadMDUserDll checks.
            /// </summary>
            [DllImport("kernel32.dll")]
            private static extern IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);

            [DllImport("kernel32.dll")]
            private static extern IntPtr GetProcAddress(IntPtr hModule, [MarshalAs(UnmanagedType.LPStr)] string lpProcName);

            /// <summary>
            /// Drops the module reference LoadLibrary took; FreeMDUserDll does not look at its
            /// result.
            /// </summary>
            [DllImport("kernel32.dll")]
            private static extern bool FreeLibrary(IntPtr hModule);

            #endregion

            #region Functions

            /// <summary>
            /// Default load: path found through the registry, no user reload and IgnoreFail set, so
            /// it returns true whenever LoadLibrary succeeds, even if some checked exports are
            /// missing. The numeric result and error text are discarded.
            /// </summary>
            public bool LoadMDUserDll()
            {
                int Result;
                string error;
                return LoadMDUserDll(out Result, string.Empty, false, true, out error);
            }

            /// <summary>
            /// Same as the full overload but without the numeric Result.
            /// </summary>
            private bool LoadMDUserDll(string MDUserDll, bool LoadUsers, bool IgnoreFail, out string error)
            {
                int Result;
                return LoadMDUserDll(out Result, MDUserDll, LoadUsers, IgnoreFail, out error);
            }

            /// <summary>
            /// Loads the DLL, checks that four exports resolve and can ask the DLL to reload its
            /// users. An empty MDUserDll means the path is built from registry and INI settings;
            /// any other value goes straight to LoadLibrary. Result is 0 on success or registry
            /// failure, the last Win32 error when loading fails, and 1 when a checked export is
            /// missing and IgnoreFail is false.
            /// </summary>
            private bool LoadMDUserDll(out int Result, string MDUserDll, bool LoadUsers, bool IgnoreFail, out string error)
            {
                bool RetVal = false;
                String MDAReg = "Software\\Alt-N Technologies\\MDaemon";
                String MDaemonPath;
                String IniPath;
                String DllType;
                String TestFile;

                Result = 0;
                error = null;
                // Null and empty are treated alike.
                if (string.IsNullOrEmpty(MDUserDll))
                {
                    // AppPath gives the folder the DLL is loaded from and IniPath the settings
                    // file; if either HKLM value is absent the load stops with an error text and
                    // Result 0.
                    MDaemonPath = RegistryHelper.ReadRegistry(Registry.LocalMachine, MDAReg, "AppPath");
                    if (string.IsNullOrEmpty(MDaemonPath))
                    {
                        error = string.Format("Cannot read registry key: {0}\\AppPath", MDAReg);
                        return false;
                    }
                    IniPath = RegistryHelper.ReadRegistry(Registry.LocalMachine, MDAReg, "IniPath");
                    if (string.IsNullOrEmpty(IniPath))
                    {
                        error = string.Format("Cannot read registry key: {0}\\IniPath", MDAReg);
                        return false;
                    }
                    // UserDllType from the [Advanced] section is appended to the base name: an
                    // empty value loads MDUser.dll and a value of Foo loads MDUserFoo.dll, both in
                    // the AppPath folder.
                    DllType = IniFileHelper.GetIniFileString(IniPath, "Advanced", "UserDllType", "");
                    TestFile = $@"{MDaemonPath}\MDUser{DllType}.dll";
                    hMDUSER = LoadLibrary(TestFile);
                }
                else
                {
                    hMDUSER = LoadLibrary(MDUserDll);
                }

                // A failed load leaves error null, so callers tell it apart from a registry
                // failure only through Result.
                if (hMDUSER == IntPtr.Zero)
                {
                    Result = Marshal.GetLastWin32Error();
                    RetVal = false;
                    return RetVal;
                }

                // Reading each property resolves and stores its delegate as a side effect, so
                // later calls reuse them; each &= is its own statement, so all four lookups run
                // even after one fails.
                RetVal = true;
                RetVal &= (MD_GetDBPath != null);
                RetVal &= (MD_ReloadUsers != null);
                RetVal &= (MD_GetByAlias != null);
                RetVal &= (MD_ValidateUser != null);

                // With IgnoreFail true a missing export is overlooked and the library stays
                // loaded.
                if (!RetVal)
                    RetVal = IgnoreFail;

                if (!RetVal)
                {
                    // The handle is released before returning so a failed check leaves nothing
                    // loaded; Result 1 marks this case.
                    FreeMDUserDll();
                    Result = 1;
                    return RetVal;
                }

                // Asks the DLL to reload its user list before any lookup; the public no-argument
                // overload never requests this.
                if (LoadUsers)
                {
                    MD_ReloadUsers();
                }

                return RetVal;
            }

            /// <summary>
            /// Sets hMDUSER back to zero after FreeLibrary, so a second call does nothing.
            /// </summary>
            public void FreeMDUserDll()
            {
                if (hMDUSER != IntPtr.Zero)
                {
                    FreeLibrary(hMDUSER);
                    hMDUSER = IntPtr.Zero;
                }
            }

            #endregion
        }

        /// <summary>
        /// Result codes of the public lookups; OK is 0 and the rest count up from 1 in order. Texts
        /// containing {0} are passed to string.Format at the call site with the exception message,
        /// session id or session data.
        /// </summary>
        public enum ERRORCODES
        {
            OK = 0,
            [Description("Cannot load MDUser.dll")]
            CANNOT_LOAD_MDUSERDLL,
            [Description("Account not found")]
            ACCOUNT_NOT_FOUND,
            [Description("Wrong validation")]
            WRONG_VALIDATION,
            [Description("Cannot get MDaemon.ini path")]
            CANNOT_GET_MDAEMON_INI,
            [Description("Cannot get MDaemon log folder")]
            CANNOT_GET_LOG_FOLDER,
            [Description("Cannot get log file format")]
            CANNOT_GET_LOG_FILE_FORMAT,
            [Description("Exception occurred [{0}]")]
            EXCEPTION,
            [Description("Session [{0}] not found")]
            SESSION_NOT_FOUND,
            [Description("Cannot get session account and ip [{0}]")]
            CANNOT_SPLIT_SESSION_DATA
        }

        /// <summary>
        /// Log naming scheme chosen in the INI file; GetLogFormat picks one and
        /// GetWorldClientSession builds the file name from it. UNKNOWNLOG (-1) means no setting was
        /// yes.
        /// </summary>
        private enum LOGFORMAT
        {
            LOGBYDAY = 1,
            DAILYLOGS = 2,
            SINGLELOG = 3,
            UNKNOWNLOG = -1
        }

        /// <summary>
        /// Check MDaemon installed (by loading MDUser.dll)
        /// </summary>
        public static bool IsInstalled()
        {
            bool ret;
            {
                // Uses the default load, which ignores missing exports, so the answer is true
                // whenever the DLL found through the registry loads. The library is freed only on
                // success, since a failed load holds no handle.
                MDaemonNativeLibrary mdh = new MDaemonNativeLibrary();
                bool b = mdh.LoadMDUserDll();
                if (b)
                    mdh.FreeMDUserDll();
                ret = b;
            }
            return ret;
        }

        /// <summary>
        /// Reads the version string from the [Version] section of the INI file whose path
        /// MD_GetDBPath returns, with string.Empty as the default; a DLL that does not load also
        /// gives an empty string.
        /// </summary>
        public static string GetVersion()
        {
            string ret;
            {
                string value = string.Empty;
                MDaemonNativeLibrary mdh = new MDaemonNativeLibrary();
                if (mdh.LoadMDUserDll())
                {
                    // The native side writes into this buffer, so its capacity of MAX_PATH + 1
                    // bounds the path it can return.
                    StringBuilder sb = new StringBuilder(MDaemonNativeLibrary.MDConstants.MAX_PATH + 1);
                    mdh.MD_GetDBPath(sb, 0);
                    value = IniFileHelper.GetIniFileString(sb.ToString(), "Version", "Version", string.Empty);
                    mdh.FreeMDUserDll();
                }
                ret = value;
            }
            return ret;
        }

        /// <summary>
        /// Get MDaemon application directory
        /// </summary>
        public static string GetInstallPath()
        {
            string ret;
            {
                string value = string.Empty;

                // Returns the folder text exactly as the DLL writes it, or an empty string if the
                // DLL does not load.
                MDaemonNativeLibrary mdh = new MDaemonNativeLibrary();
                if (mdh.LoadMDUserDll())
                {
                    StringBuilder sb = new StringBuilder(MDaemonNativeLibrary.MDConstants.MAX_PATH + 1);
                    mdh.MD_GetAppDir(sb, MDaemonNativeLibrary.MDConstants.MAX_PATH);
                    value = sb.ToString();
                    mdh.FreeMDUserDll();
                }
                ret = value;
                return ret;
            }

        }

        /// <summary>
        /// Resolves an address or alias to the account's Email field. An unknown name gives
        /// ACCOUNT_NOT_FOUND and a DLL that will not load gives CANNOT_LOAD_MDUSERDLL, both with
        /// account left empty; on OK the error text is empty.
        /// </summary>
        public static ERRORCODES GetAccount(string username, out string account, out string error)
        {
            ERRORCODES ret;
            {
                MDaemonNativeLibrary mdh = new MDaemonNativeLibrary();
                ERRORCODES code = ERRORCODES.OK;
                account = string.Empty;
                error = string.Empty;
                if (mdh.LoadMDUserDll())
                {
                    // The empty second argument is the ip parameter, so the lookup goes by name
                    // only.
                    IntPtr hUser = mdh.MD_GetByAlias(username, string.Empty);
                    // Handles are compared with -1, the MD_BADHANDLE value, not with zero.
                    if (hUser == new IntPtr(MDaemonNativeLibrary.MDConstants.MD_BADHANDLE))
                    {
                        code = ERRORCODES.ACCOUNT_NOT_FOUND;
                        error = code.GetDescription();
                    }
                    else
                    {
                        MDaemonNativeLibrary.MD_UserInfo userinfo = new MDaemonNativeLibrary.MD_UserInfo();
                        // userinfo starts zeroed and is filled in place through ref; the return
                        // value is not used.
                        mdh.MD_GetUserInfo(hUser, ref userinfo);
                        account = userinfo.Email;
                        // The account handle is released before the DLL is unloaded, because
                        // MD_GetFree is code inside that DLL.
                        mdh.MD_GetFree(hUser);
                    }
                    mdh.FreeMDUserDll();
                }
                else
                {
                    code = ERRORCODES.CANNOT_LOAD_MDUSERDLL;
                    error = code.GetDescription();
                }
                ret = code;
            }
            return ret;
        }

        /// <summary>
        /// Checks a password for an address or alias. The email out value is filled whenever the
        /// account exists, even when the password is wrong and the result is WRONG_VALIDATION; only
        /// an unknown account or a load failure leaves it empty.
        /// </summary>
        public static ERRORCODES CheckLogin(string username, string password, out string email, out string error)
        {
            ERRORCODES ret;
            {
                MDaemonNativeLibrary mdh = new MDaemonNativeLibrary();
                ERRORCODES code = ERRORCODES.OK;
                error = string.Empty;
                email = string.Empty;
                if (mdh.LoadMDUserDll())
                {
                    IntPtr hUser = mdh.MD_GetByAlias(username, string.Empty);
                    if (hUser == new IntPtr(MDaemonNativeLibrary.MDConstants.MD_BADHANDLE))
                    {
                        code = ERRORCODES.ACCOUNT_NOT_FOUND;
                        error = code.GetDescription();
                    }
                    else
                    {
                        MDaemonNativeLibrary.MD_UserInfo userinfo = new MDaemonNativeLibrary.MD_UserInfo();
                        // Fetched before validation so the email is available in both outcomes.
                        mdh.MD_GetUserInfo(hUser, ref userinfo);
                        if (!mdh.MD_ValidateUser(hUser, password))
                        {
                            code = ERRORCODES.WRONG_VALIDATION;
                            error = code.GetDescription();
                        }
                        email = userinfo.Email;
                        mdh.MD_GetFree(hUser);
                    }
                    mdh.FreeMDUserDll();
                }
                else
                {
                    code = ERRORCODES.CANNOT_LOAD_MDUSERDLL;
                    error = code.GetDescription();
                }
                ret = code;
            }
            return ret;
        }

        /// <summary>
        /// Finds which account and client address opened a session by scanning the current session
        /// log backwards for its creation line. The DLL is used only to get the INI path; the rest
        /// reads INI values and the log file. Failures return, in order of checking: DLL load,
        /// empty INI path, no log folder, unknown log format, read exception, session not found and
        /// data that will not split.
        /// </summary>
        public static ERRORCODES GetWorldClientSession(string session, out string account, out string ip, out string error)
        {
            ERRORCODES ret;
            {
                MDaemonNativeLibrary mdh = new MDaemonNativeLibrary();
                ERRORCODES code = ERRORCODES.OK;
                string log = string.Empty;
                string logfile = string.Empty;
                account = string.Empty;
                error = string.Empty;
                ip = string.Empty;

                if (mdh.LoadMDUserDll())
                {
                    StringBuilder sb = new StringBuilder(MDaemonNativeLibrary.MDConstants.MAX_PATH + 1);
                    mdh.MD_GetDBPath(sb, 0);
                    // Freed at once, before any early return below, so none of the error paths
                    // need to unload it.
                    mdh.FreeMDUserDll();

                    // An empty buffer after the call is taken to mean no INI path.
                    if (sb.Length == 0)
                    {
                        code = ERRORCODES.CANNOT_GET_MDAEMON_INI;
                        error = code.GetDescription();
                        ret = code;
                        return ret;
                    }

                    // The log folder is joined to file names with no separator added, so a value
                    // of C:\Logs\ yields C:\Logs\ followed by the file name, while C:\Logs would
                    // run the two together.
                    log = IniFileHelper.GetIniFileString(sb.ToString(), "Directories", "LogFiles", string.Empty);
                    if (string.IsNullOrEmpty(log))
                    {
                        code = ERRORCODES.CANNOT_GET_LOG_FOLDER;
                        error = code.GetDescription();
                        ret = code;
                        return ret;
                    }

                    // Each of the three schemes bases the file name on the current local date or
                    // weekday.
                    LOGFORMAT format = GetLogFormat(sb.ToString());
                    switch (format)
                    {
                        case LOGFORMAT.LOGBYDAY:
                            // One file per date, formatted yyyyMMdd, so the name has eight digits
                            // between the dash and .log.
                            logfile = string.Format("{0}WorldClient-{1:yyyyMMdd}.log", log, DateTime.Now);
                            break;
                        case LOGFORMAT.DAILYLOGS:
                            // DayOfWeek counts from Sunday = 0 to Saturday = 6, matching this
                            // array; on a Wednesday the index is 3 and the file name starts with
                            // wednesday-.
                            string[] days = new string[7];
                            days[0] = "sunday";
                            days[1] = "monday";
                            days[2] = "tuesday";
                            days[3] = "wednesday";
                            days[4] = "thursday";
                            days[5] = "friday";
                            days[6] = "saturday";
                            logfile = string.Format("{0}{1}-WorldClient.log", log, days[(int)DateTime.Now.DayOfWeek]);
                            break;
                        case LOGFORMAT.SINGLELOG:
                            logfile = string.Format("{0}WorldClient.log", log);
                            break;
                        // UNKNOWNLOG from GetLogFormat ends here.
                        default:
                            code = ERRORCODES.CANNOT_GET_LOG_FILE_FORMAT;
                            error = code.GetDescription();
                            ret = code;
                            return ret;
                    }

                    // Both accepted line forms start with the session id in square brackets, so
                    // the closing bracket stops an id from matching a longer one: [12] never
                    // matches a line for [123].
                    string logpattern = string.Format("[{0}] Session created for ", session);
                    string comagentlogpattern = string.Format("[{0}] ComAgent session created for ", session);
                    string data = string.Empty;
                    // Reads from the last line toward the first, so the first match is the most
                    // recent creation line for this id.
                    ReverseLineReader reader = new ReverseLineReader(logfile);
                    int idx = -1;
                    try
                    {
                        foreach (string line in reader)
                        {
                            // The plain pattern is tried first on each line; data is everything
                            // after the matched pattern up to the end of the line.
                            if ((idx = line.IndexOf(logpattern, StringComparison.OrdinalIgnoreCase)) >= 0)
                            {
                                data = line.Substring(idx + logpattern.Length);
                                break;
                            }
                            else if ((idx = line.IndexOf(comagentlogpattern, StringComparison.OrdinalIgnoreCase)) >= 0)
                            {
                                data = line.Substring(idx + comagentlogpattern.Length);
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception thrown while enumerating lines becomes EXCEPTION, with its
                        // message placed in the text.
                        code = ERRORCODES.EXCEPTION;
                        error = string.Format(code.GetDescription(), ex.Message);
                        ret = code;
                        return ret;
                    }
                    // data stays empty if no line matched, and also if a match had nothing after
                    // the pattern.
                    if (string.IsNullOrEmpty(data))
                    {
                        code = ERRORCODES.SESSION_NOT_FOUND;
                        error = string.Format(code.GetDescription(), session);
                        ret = code;
                        return ret;
                    }

                    string[] info = data.Split(new string[] { " from " }, StringSplitOptions.RemoveEmptyEntries);
                    if (info.Length < 2)
                    {
                        code = ERRORCODES.CANNOT_SPLIT_SESSION_DATA;
                        error = string.Format(code.GetDescription(), data);
                        ret = code;
                        return ret;
                    }

                    account = info[0];
                    ip = info[1].Substring(0, info[1].Length - 1);

                    ret = code;
                    return ret;
                }
                else
                {
                    code = ERRORCODES.CANNOT_LOAD_MDUSERDLL;
                    error = code.GetDescription();
                    ret = code;
                    return ret;
                }
            }

        }

        /// <summary>
        /// Returns the full text of cfdelfiles.dat from the application folder the DLL reports. The
        /// file name is appended directly to that folder text, and any read error returns EXCEPTION
        /// with content left empty.
        /// </summary>
        public static ERRORCODES GetUnallowedAttachments(out string content, out string error)
        {
            ERRORCODES ret;
            {
                MDaemonNativeLibrary mdh = new MDaemonNativeLibrary();
                ERRORCODES code = ERRORCODES.OK;
                content = string.Empty;
                error = string.Empty;

                if (mdh.LoadMDUserDll())
                {
                    StringBuilder sb = new StringBuilder(MDaemonNativeLibrary.MDConstants.MAX_PATH + 1);
                    mdh.MD_GetAppDir(sb, MDaemonNativeLibrary.MDConstants.MAX_PATH);
                    // Only the folder path is needed from the DLL, so it is freed before the file
                    // is read.
                    mdh.FreeMDUserDll();
                    string unallowed = $@"{sb.ToString()}cfdelfiles.dat";
                    try
                    {
                        content = unallowed.FileToStr();
                    }
                    catch (Exception ex)
                    {
                        code = ERRORCODES.EXCEPTION;
                        error = string.Format(code.GetDescription(), ex.Message);
                        ret = code;
                        return ret;
                    }
                    ret = code;
                    return ret;
                }
                else
                {
                    code = ERRORCODES.CANNOT_LOAD_MDUSERDLL;
                    error = code.GetDescription();
                    ret = code;
                    return ret;
                }
            }

        }

        /// <summary>
        /// Picks the log scheme from the [Logs] section by checking LogByDay, then DailyLogs, then
        /// SingleLog; the first equal to yes, in any letter case, wins even if a later one is also
        /// yes. Each read passes No as its default, and if none is yes the result is UNKNOWNLOG.
        /// </summary>
        private static LOGFORMAT GetLogFormat(string iniFile)
        {
            LOGFORMAT ret;
            {
                string logbyday = IniFileHelper.GetIniFileString(iniFile, "Logs", "LogByDay", "No");
                if (logbyday.Equals("yes", StringComparison.OrdinalIgnoreCase))
                {
                    ret = LOGFORMAT.LOGBYDAY;
                    return ret;
                }

                string dailylogs = IniFileHelper.GetIniFileString(iniFile, "Logs", "DailyLogs", "No");
                if (dailylogs.Equals("yes", StringComparison.OrdinalIgnoreCase))
                {
                    ret = LOGFORMAT.DAILYLOGS;
                    return ret;
                }

                string singlelog = IniFileHelper.GetIniFileString(iniFile, "Logs", "SingleLog", "No");
                if (singlelog.Equals("yes", StringComparison.OrdinalIgnoreCase))
                {
                    ret = LOGFORMAT.SINGLELOG;
                    return ret;
                }
                ret = LOGFORMAT.UNKNOWNLOG;
                return ret;
            }

        }

    }
}
