namespace SSMSToolsPackFeatures.GridDataOperations {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed partial class C12GridDataOperationsSettings : global::System.Configuration.ApplicationSettingsBase {
        private static C12GridDataOperationsSettings defaultInstance = ((C12GridDataOperationsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new C12GridDataOperationsSettings())));

        public static C12GridDataOperationsSettings Default() {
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
        [global::System.Configuration.DefaultSettingValueAttribute("100000")]
        public int MaxCells {
            get {
                return ((int)(this["MaxCells"]));
            }
            set {
                this["MaxCells"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int NumberOfDecimalPlaces {
            get {
                return ((int)(this["NumberOfDecimalPlaces"]));
            }
            set {
                this["NumberOfDecimalPlaces"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int TopNValues {
            get {
                return ((int)(this["TopNValues"]));
            }
            set {
                this["TopNValues"] = value;
            }
        }
    }
}
