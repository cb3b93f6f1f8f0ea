namespace ELVATEC.Base {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ELVATEC.Base.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string an_exact_string_was_not_closed {
            get {
                return ResourceManager.GetString("an_exact_string_was_not_closed", resourceCulture);
            }
        }
        
        internal static string b {
            get {
                return ResourceManager.GetString("b", resourceCulture);
            }
        }
        
        internal static string Can_not_change_the_file_0_Plea {
            get {
                return ResourceManager.GetString("Can_not_change_the_file_0_Plea", resourceCulture);
            }
        }
        
        internal static string Cannot_change_the_file_0_Error {
            get {
                return ResourceManager.GetString("Cannot_change_the_file_0_Error", resourceCulture);
            }
        }
        
        internal static string ConnectionTypes_TLS_if_available {
            get {
                return ResourceManager.GetString("ConnectionTypes_TLS_if_available", resourceCulture);
            }
        }
        
        internal static string ConnectionTypes_Unsafe {
            get {
                return ResourceManager.GetString("ConnectionTypes_Unsafe", resourceCulture);
            }
        }
        
        internal static string D_EventTypes_Session_expired {
            get {
                return ResourceManager.GetString("D_EventTypes_Session_expired", resourceCulture);
            }
        }
        
        internal static string double_minus_sign_found {
            get {
                return ResourceManager.GetString("double_minus_sign_found", resourceCulture);
            }
        }
        
        internal static string double_quote_following_minus_s {
            get {
                return ResourceManager.GetString("double_quote_following_minus_s", resourceCulture);
            }
        }
        
        internal static string Error_cannot_connect_to_the_re {
            get {
                return ResourceManager.GetString("Error_cannot_connect_to_the_re", resourceCulture);
            }
        }
        
        internal static string Error_Invalid_0_path {
            get {
                return ResourceManager.GetString("Error_Invalid_0_path", resourceCulture);
            }
        }
        
        internal static string EventTypes_Database_size {
            get {
                return ResourceManager.GetString("EventTypes_Database_size", resourceCulture);
            }
        }
        
        internal static string EventTypes_Login_failed {
            get {
                return ResourceManager.GetString("EventTypes_Login_failed", resourceCulture);
            }
        }
        
        internal static string EventTypes_Repository_free_space {
            get {
                return ResourceManager.GetString("EventTypes_Repository_free_space", resourceCulture);
            }
        }
        
        internal static string EventTypes_Repository_size {
            get {
                return ResourceManager.GetString("EventTypes_Repository_size", resourceCulture);
            }
        }
        
        internal static string EventTypes_Reset_database_status {
            get {
                return ResourceManager.GetString("EventTypes_Reset_database_status", resourceCulture);
            }
        }
        
        internal static string EventTypes_User_logged_in {
            get {
                return ResourceManager.GetString("EventTypes_User_logged_in", resourceCulture);
            }
        }
        
        internal static string EventTypes_User_logged_out {
            get {
                return ResourceManager.GetString("EventTypes_User_logged_out", resourceCulture);
            }
        }
        
        internal static string ExportType_Export_on_CD {
            get {
                return ResourceManager.GetString("ExportType_Export_on_CD", resourceCulture);
            }
        }
        
        internal static string ExportType_Export_on_Excel {
            get {
                return ResourceManager.GetString("ExportType_Export_on_Excel", resourceCulture);
            }
        }
        
        internal static string ExportType_Export_on_PST {
            get {
                return ResourceManager.GetString("ExportType_Export_on_PST", resourceCulture);
            }
        }
        
        internal static string ExportType_Restore_accounts {
            get {
                return ResourceManager.GetString("ExportType_Restore_accounts", resourceCulture);
            }
        }
        
        internal static string FileSizeUnitTypes_KB {
            get {
                return ResourceManager.GetString("FileSizeUnitTypes_KB", resourceCulture);
            }
        }
        
        internal static string FileSizeUnitTypes_MB {
            get {
                return ResourceManager.GetString("FileSizeUnitTypes_MB", resourceCulture);
            }
        }
        
        internal static string g {
            get {
                return ResourceManager.GetString("g", resourceCulture);
            }
        }
        
        internal static string Invalid_file_size_unit {
            get {
                return ResourceManager.GetString("Invalid_file_size_unit", resourceCulture);
            }
        }
        
        internal static string LogLevelTypes_Debug {
            get {
                return ResourceManager.GetString("LogLevelTypes_Debug", resourceCulture);
            }
        }
        
        internal static string LogLevelTypes_Error {
            get {
                return ResourceManager.GetString("LogLevelTypes_Error", resourceCulture);
            }
        }
        
        internal static string LogLevelTypes_Info {
            get {
                return ResourceManager.GetString("LogLevelTypes_Info", resourceCulture);
            }
        }
        
        internal static string LogLevelTypes_Notice {
            get {
                return ResourceManager.GetString("LogLevelTypes_Notice", resourceCulture);
            }
        }
        
        internal static string LogLevelTypes_Warning {
            get {
                return ResourceManager.GetString("LogLevelTypes_Warning", resourceCulture);
            }
        }
        
        internal static string lower_r {
            get {
                return ResourceManager.GetString("lower_r", resourceCulture);
            }
        }
        
        internal static string No_files_to_add {
            get {
                return ResourceManager.GetString("No_files_to_add", resourceCulture);
            }
        }
        
        internal static string t {
            get {
                return ResourceManager.GetString("t", resourceCulture);
            }
        }
        
        internal static string Unable_to_copy_file_0_to_1_Err {
            get {
                return ResourceManager.GetString("Unable_to_copy_file_0_to_1_Err", resourceCulture);
            }
        }
        
        internal static string Unable_to_copy_file_0_to_1_Ple {
            get {
                return ResourceManager.GetString("Unable_to_copy_file_0_to_1_Ple", resourceCulture);
            }
        }
        
        internal static string YesNo_No {
            get {
                return ResourceManager.GetString("YesNo_No", resourceCulture);
            }
        }
        
        internal static string YesNo_Yes {
            get {
                return ResourceManager.GetString("YesNo_Yes", resourceCulture);
            }
        }
    }
}
