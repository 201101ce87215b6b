using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.General
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class GeneralSettings : ApplicationSettingsBase
    {
        private static GeneralSettings defaultInstance = (GeneralSettings)SettingsBase.Synchronized(new GeneralSettings());

        public static GeneralSettings GetInstance()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsMenuOnTop
        {
            get
            {
                return (bool)this["IsMenuOnTop"];
            }
            set
            {
                this["IsMenuOnTop"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ToolbarVisible
        {
            get
            {
                return (bool)this["ToolbarVisible"];
            }
            set
            {
                this["ToolbarVisible"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool LoggingEnabled
        {
            get
            {
                return (bool)this["LoggingEnabled"];
            }
            set
            {
                this["LoggingEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserEmail
        {
            get
            {
                return (string)this["UserEmail"];
            }
            set
            {
                this["UserEmail"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LogDirectory
        {
            get
            {
                return (string)this["LogDirectory"];
            }
            set
            {
                this["LogDirectory"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WhatsNewLastShownVersion
        {
            get
            {
                return (string)this["WhatsNewLastShownVersion"];
            }
            set
            {
                this["WhatsNewLastShownVersion"] = value;
            }
        }

        /// <summary>Where the latest version number is read (the maker's update service; here its stand-in on this machine).</summary>
        [UserScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8731/version")]
        public string UpdateCheckUrl
        {
            get
            {
                return (string)this["UpdateCheckUrl"];
            }
            set
            {
                this["UpdateCheckUrl"] = value;
            }
        }
    }
}
