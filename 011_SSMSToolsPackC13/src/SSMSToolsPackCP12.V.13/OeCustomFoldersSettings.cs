namespace SSMSToolsPackFeatures.OeCustomFolders {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class OeCustomFoldersSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static OeCustomFoldersSettings defaultInstance = ((OeCustomFoldersSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new OeCustomFoldersSettings())));
        
        public static OeCustomFoldersSettings Current() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<CF />")]
        public string CustomFolders {
            get {
                return ((string)(this[StringTable.fh(55660)]));
            }
            set {
                this[StringTable.fh(55674)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this[StringTable.fh(55432)]));
            }
            set {
                this[StringTable.fh(55440)] = value;
            }
        }
    }
}
