using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.SqlHistory
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class ActionLoggerSettings : ApplicationSettingsBase
    {
        private static ActionLoggerSettings defaultInstance = (ActionLoggerSettings)SettingsBase.Synchronized(new ActionLoggerSettings());

        public static ActionLoggerSettings a()
        {
            return defaultInstance;
        }

        public static ActionLoggerSettings Instance()
        {
            return defaultInstance;
        }

        public static ActionLoggerSettings GetSettingsFromCache()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FileSaveEnabled
        {
            get
            {
                return (bool)this["FileSaveEnabled"];
            }
            set
            {
                this["FileSaveEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int FileSaveInterval
        {
            get
            {
                return (int)this["FileSaveInterval"];
            }
            set
            {
                this["FileSaveInterval"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FileSaveMainPath
        {
            get
            {
                return (string)this["FileSaveMainPath"];
            }
            set
            {
                this["FileSaveMainPath"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string TabContentSaveMainPath
        {
            get
            {
                return (string)this["TabContentSaveMainPath"];
            }
            set
            {
                this["TabContentSaveMainPath"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DbSaveEnabled
        {
            get
            {
                return (bool)this["DbSaveEnabled"];
            }
            set
            {
                this["DbSaveEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("5")]
        public int DbSaveInterval
        {
            get
            {
                return (int)this["DbSaveInterval"];
            }
            set
            {
                this["DbSaveInterval"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CurrentWindowHistoryEnabled
        {
            get
            {
                return (bool)this["CurrentWindowHistoryEnabled"];
            }
            set
            {
                this["CurrentWindowHistoryEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool CurrentWindowHistoryStartUpVisibility
        {
            get
            {
                return (bool)this["CurrentWindowHistoryStartUpVisibility"];
            }
            set
            {
                this["CurrentWindowHistoryStartUpVisibility"] = value;
            }
        }

        /// <summary>The database the history is saved to (table dbo.SqlHistory).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("Data Source=.;Initial Catalog=SSMSToolsPack;Integrated Security=True")]
        public string DbSaveConnectionString
        {
            get
            {
                return (string)this["DbSaveConnectionString"];
            }
            set
            {
                this["DbSaveConnectionString"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool EnableExclusions
        {
            get
            {
                return (bool)this["EnableExclusions"];
            }
            set
            {
                this["EnableExclusions"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("--NOLOG")]
        public string ExclusionIdentifier
        {
            get
            {
                return (string)this["ExclusionIdentifier"];
            }
            set
            {
                this["ExclusionIdentifier"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public decimal MaxLOC
        {
            get
            {
                return (decimal)this["MaxLOC"];
            }
            set
            {
                this["MaxLOC"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0;0;0")]
        public string QueryDurationFilterValues
        {
            get
            {
                return (string)this["QueryDurationFilterValues"];
            }
            set
            {
                this["QueryDurationFilterValues"] = value;
            }
        }
    }
}
