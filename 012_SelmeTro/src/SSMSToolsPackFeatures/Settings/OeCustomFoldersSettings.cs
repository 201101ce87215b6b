namespace SSMSToolsPackFeatures.OeCustomFolders {
    
    
    /// <summary>
    /// The user settings of the feature (the designer half of its .settings file; the .settings source is absent).
    /// </summary>
    internal sealed class SelmeTroOeCustomFoldersSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static SelmeTroOeCustomFoldersSettings defaultInstance = ((SelmeTroOeCustomFoldersSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SelmeTroOeCustomFoldersSettings())));
        
        public static SelmeTroOeCustomFoldersSettings a() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this["Enabled"]));
            }
            set {
                this["Enabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<Folders />")]
        public string CustomFolders {
            get {
                return ((string)(this["CustomFolders"]));
            }
            set {
                this["CustomFolders"] = value;
            }
        }
        
    }
}
