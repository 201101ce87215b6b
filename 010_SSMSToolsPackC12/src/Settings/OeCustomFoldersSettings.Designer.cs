namespace SSMSToolsPackFeatures.OeCustomFolders {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class C12OeCustomFoldersSettings : global::System.Configuration.ApplicationSettingsBase {
        private static C12OeCustomFoldersSettings defaultInstance = ((C12OeCustomFoldersSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new C12OeCustomFoldersSettings())));

        public static C12OeCustomFoldersSettings Default() {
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
        [global::System.Configuration.DefaultSettingValueAttribute("<folders />")]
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
