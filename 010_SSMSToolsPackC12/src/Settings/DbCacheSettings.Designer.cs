namespace SSMSToolsPackFeatures.DatabaseCache {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class C12DbCacheSettings : global::System.Configuration.ApplicationSettingsBase {
        private static C12DbCacheSettings defaultInstance = ((C12DbCacheSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new C12DbCacheSettings())));

        public static C12DbCacheSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
