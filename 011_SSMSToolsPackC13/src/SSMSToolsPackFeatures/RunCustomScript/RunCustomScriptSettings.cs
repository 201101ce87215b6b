using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.RunCustomScript
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class RunCustomScriptSettings : ApplicationSettingsBase
    {
        private static RunCustomScriptSettings defaultInstance = (RunCustomScriptSettings)SettingsBase.Synchronized(new RunCustomScriptSettings());

        public static RunCustomScriptSettings Default => defaultInstance;

        public static RunCustomScriptSettings GetSettings()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool Enabled
        {
            get
            {
                return (bool)this["Enabled"];
            }
            set
            {
                this["Enabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection ScriptNames
        {
            get
            {
                return (StringCollection)this["ScriptNames"];
            }
            set
            {
                this["ScriptNames"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection RunScript
        {
            get
            {
                return (StringCollection)this["RunScript"];
            }
            set
            {
                this["RunScript"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection External
        {
            get
            {
                return (StringCollection)this["External"];
            }
            set
            {
                this["External"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection ScriptNodes
        {
            get
            {
                return (StringCollection)this["ScriptNodes"];
            }
            set
            {
                this["ScriptNodes"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection ScriptSQL
        {
            get
            {
                return (StringCollection)this["ScriptSQL"];
            }
            set
            {
                this["ScriptSQL"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection ScriptPosition
        {
            get
            {
                return (StringCollection)this["ScriptPosition"];
            }
            set
            {
                this["ScriptPosition"] = value;
            }
        }
    }
}
