namespace SSMSToolsPackFeatures.DatabaseCache {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class DbCacheSettings : global::System.Configuration.ApplicationSettingsBase {
        private static DbCacheSettings defaultInstance = ((DbCacheSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DbCacheSettings())));

        public static DbCacheSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
