namespace SSMSToolsPackFeatures.CrudGenerator {

    internal sealed partial class CRUDGeneratorSettings : global::System.Configuration.ApplicationSettingsBase {

        public static CRUDGeneratorSettings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
