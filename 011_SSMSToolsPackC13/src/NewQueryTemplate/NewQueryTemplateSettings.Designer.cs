using System.Configuration;

namespace SSMSToolsPackFeatures.NewQueryTemplate
{
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class NewQueryTemplateSettings : ApplicationSettingsBase
    {
        private static NewQueryTemplateSettings defaultInstance = (NewQueryTemplateSettings)SettingsBase.Synchronized(new NewQueryTemplateSettings());

        public static NewQueryTemplateSettings GetInstance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int CaretColumn
        {
            get
            {
                return (int)this[StringTable.Get(55982)];
            }
            set
            {
                this[StringTable.Get(55994)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int CaretLine
        {
            get
            {
                return (int)this[StringTable.Get(56006)];
            }
            set
            {
                this[StringTable.Get(56016)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Enabled
        {
            get
            {
                return (bool)this[StringTable.Get(56026)];
            }
            set
            {
                this[StringTable.Get(56034)] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("BEGIN TRAN\r\n\r\n\r\n\r\nROLLBACK")]
        public string NewQueryTemplate
        {
            get
            {
                return (string)this[StringTable.Get(56042)];
            }
            set
            {
                this[StringTable.Get(56061)] = value;
            }
        }

        public NewQueryTemplateSettings()
        {
        }
    }
}
