using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.RunScriptOnMultipleTargets
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class RunScriptOnMultipleTargetsSettings : ApplicationSettingsBase
    {
        private static RunScriptOnMultipleTargetsSettings defaultInstance = (RunScriptOnMultipleTargetsSettings)SettingsBase.Synchronized(new RunScriptOnMultipleTargetsSettings());

        public static RunScriptOnMultipleTargetsSettings GetInstance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection DBSaves
        {
            get
            {
                return (StringCollection)this["DBSaves"];
            }
            set
            {
                this["DBSaves"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int AddProgressTracking
        {
            get
            {
                return (int)this["AddProgressTracking"];
            }
            set
            {
                this["AddProgressTracking"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ShowSystemDbs
        {
            get
            {
                return (int)this["ShowSystemDbs"];
            }
            set
            {
                this["ShowSystemDbs"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ScriptInNewWindowForEveryDb
        {
            get
            {
                return (int)this["ScriptInNewWindowForEveryDb"];
            }
            set
            {
                this["ScriptInNewWindowForEveryDb"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ExecuteScriptOption
        {
            get
            {
                return (int)this["ExecuteScriptOption"];
            }
            set
            {
                this["ExecuteScriptOption"] = value;
            }
        }
    }
}
