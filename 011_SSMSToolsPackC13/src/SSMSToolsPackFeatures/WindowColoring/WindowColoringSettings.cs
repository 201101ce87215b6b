using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.WindowColoring
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class WindowColoringSettings : ApplicationSettingsBase
    {
        private static WindowColoringSettings defaultInstance = (WindowColoringSettings)SettingsBase.Synchronized(new WindowColoringSettings());

        public static WindowColoringSettings GetDefault()
        {
            return defaultInstance;
        }

        public static WindowColoringSettings Settings()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection ServerName
        {
            get
            {
                return (StringCollection)this["ServerName"];
            }
            set
            {
                this["ServerName"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection StripIsRegex
        {
            get
            {
                return (StringCollection)this["StripIsRegex"];
            }
            set
            {
                this["StripIsRegex"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection ColoringEnabled
        {
            get
            {
                return (StringCollection)this["ColoringEnabled"];
            }
            set
            {
                this["ColoringEnabled"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection StripDock
        {
            get
            {
                return (StringCollection)this["StripDock"];
            }
            set
            {
                this["StripDock"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection StripColor
        {
            get
            {
                return (StringCollection)this["StripColor"];
            }
            set
            {
                this["StripColor"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection CustomText
        {
            get
            {
                return (StringCollection)this["CustomText"];
            }
            set
            {
                this["CustomText"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection CustomTextColor
        {
            get
            {
                return (StringCollection)this["CustomTextColor"];
            }
            set
            {
                this["CustomTextColor"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ShowExecAnimationOnTab
        {
            get
            {
                return (bool)this["ShowExecAnimationOnTab"];
            }
            set
            {
                this["ShowExecAnimationOnTab"] = value;
            }
        }
    }
}
