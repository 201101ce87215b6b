namespace SSMSToolsPackFeatures.WindowColoring {

    internal sealed partial class WindowColoringSettings : global::System.Configuration.ApplicationSettingsBase {

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowExecAnimationOnTab {
            get {
                return ((bool)(this["ShowExecAnimationOnTab"]));
            }
            set {
                this["ShowExecAnimationOnTab"] = value;
            }
        }
    }
}
