namespace ELVATEC.Data {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Group name of the system configuration entities (an attribute argument, so a constant).
        /// </summary>
        public const string SystemConfigurations = "SystemConfigurations";
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ELVATEC.Data.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Absent.
        /// </summary>
        public static string Absent {
            get {
                return ResourceManager.GetString("Absent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default value of the setting.
        /// </summary>
        public static string cfg_default_value_Description {
            get {
                return ResourceManager.GetString("cfg_default_value_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default value.
        /// </summary>
        public static string cfg_default_value_Name {
            get {
                return ResourceManager.GetString("cfg_default_value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description of the setting.
        /// </summary>
        public static string cfg_description_Description {
            get {
                return ResourceManager.GetString("cfg_description_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string cfg_description_Name {
            get {
                return ResourceManager.GetString("cfg_description_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Identifier of the setting.
        /// </summary>
        public static string cfg_id_Description {
            get {
                return ResourceManager.GetString("cfg_id_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Id.
        /// </summary>
        public static string cfg_id_Name {
            get {
                return ResourceManager.GetString("cfg_id_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name of the setting.
        /// </summary>
        public static string cfg_name_Description {
            get {
                return ResourceManager.GetString("cfg_name_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string cfg_name_Name {
            get {
                return ResourceManager.GetString("cfg_name_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type of the setting's value.
        /// </summary>
        public static string cfg_type_Description {
            get {
                return ResourceManager.GetString("cfg_type_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        public static string cfg_type_Name {
            get {
                return ResourceManager.GetString("cfg_type_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value of the setting.
        /// </summary>
        public static string cfg_value_Description {
            get {
                return ResourceManager.GetString("cfg_value_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string cfg_value_Name {
            get {
                return ResourceManager.GetString("cfg_value_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error in System Configuration.
        /// </summary>
        public static string Error_in_System_Configuration {
            get {
                return ResourceManager.GetString("Error_in_System_Configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Present.
        /// </summary>
        public static string Present {
            get {
                return ResourceManager.GetString("Present", resourceCulture);
            }
        }
    }
}
