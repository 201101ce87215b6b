using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.Search
{
    /// <summary>The feature's user settings (SettingsSingleFileGenerator form), read through the accessors its callers name.</summary>
    internal sealed class SearchTabPageSettings : ApplicationSettingsBase
    {
        private static SearchTabPageSettings defaultInstance = (SearchTabPageSettings)SettingsBase.Synchronized(new SearchTabPageSettings());

        public static SearchTabPageSettings a()
        {
            return defaultInstance;
        }

        public static SearchTabPageSettings GetSingleton()
        {
            return defaultInstance;
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SearchItems
        {
            get
            {
                return (StringCollection)this["SearchItems"];
            }
            set
            {
                this["SearchItems"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RunSearchShortCut
        {
            get
            {
                return (string)this["RunSearchShortCut"];
            }
            set
            {
                this["RunSearchShortCut"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LastSearchTypeIndex
        {
            get
            {
                return (int)this["LastSearchTypeIndex"];
            }
            set
            {
                this["LastSearchTypeIndex"] = value;
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public StringCollection SavedSearchValues
        {
            get
            {
                return (StringCollection)this["SavedSearchValues"];
            }
            set
            {
                this["SavedSearchValues"] = value;
            }
        }
    }
}
