namespace SSMSToolsPackB.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Instance()
        {
            return defaultInstance;
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.ssmstoolspack.example/ssmstoolspackservice.asmx")]
        public string SSMSToolsPackB_SSMSToolsPackWebService_SsmsToolsPackService
        {
            get
            {
                return ((string)(this["SSMSToolsPackB_SSMSToolsPackWebService_SsmsToolsPackService"]));
            }
        }
    }
}
