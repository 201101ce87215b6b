using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.TextFormat
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class TextFormatSettings : ApplicationSettingsBase
    {
        private static TextFormatSettings defaultInstance = (TextFormatSettings)SettingsBase.Synchronized(new TextFormatSettings());

        public static TextFormatSettings Instance => defaultInstance;

        public static TextFormatSettings a()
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
        public StringCollection ActiveKeyWords
        {
            get
            {
                return (StringCollection)this["ActiveKeyWords"];
            }
            set
            {
                this["ActiveKeyWords"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FormatDatabaseObjects
        {
            get
            {
                return (bool)this["FormatDatabaseObjects"];
            }
            set
            {
                this["FormatDatabaseObjects"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FormatKeywords
        {
            get
            {
                return (bool)this["FormatKeywords"];
            }
            set
            {
                this["FormatKeywords"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AddSemicolonsToStatements
        {
            get
            {
                return (bool)this["AddSemicolonsToStatements"];
            }
            set
            {
                this["AddSemicolonsToStatements"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowLongDurationWarning
        {
            get
            {
                return (bool)this["ShowLongDurationWarning"];
            }
            set
            {
                this["ShowLongDurationWarning"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool FullyQualifyKeywords
        {
            get
            {
                return (bool)this["FullyQualifyKeywords"];
            }
            set
            {
                this["FullyQualifyKeywords"] = value;
            }
        }
    }
}
