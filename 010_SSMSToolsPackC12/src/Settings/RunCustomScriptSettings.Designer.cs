namespace SSMSToolsPackFeatures.RunCustomScript {

    internal sealed partial class RunCustomScriptSettings : global::System.Configuration.ApplicationSettingsBase {

        public static RunCustomScriptSettings Settings {
            get {
                return defaultInstance;
            }
        }

    }
}
