namespace SSMSToolsPackFeatures.CrudGenerator {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class CRUDGeneratorSettings : global::System.Configuration.ApplicationSettingsBase {
        private static CRUDGeneratorSettings defaultInstance = ((CRUDGeneratorSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CRUDGeneratorSettings())));

        public static CRUDGeneratorSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
