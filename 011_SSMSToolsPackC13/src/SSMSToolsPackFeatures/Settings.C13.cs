using System.Configuration;
using System.Collections.Specialized;

// 011's settings that 009's copies of these classes (which build; 011's copies are left out) lack: the members
// only 011's features read, taken from 011's copies.

namespace SSMSToolsPackFeatures.SqlSnippet
{
    internal sealed partial class SqlSnippetSettings
    {
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string SqlSnippets {
            get {
                return ((string)(this[StringTable.fh(22199)]));
            }
            set {
                this[StringTable.fh(22211)] = value;
            }
        }
    }
}

namespace SSMSToolsPackFeatures.SqlHistory
{
    internal sealed partial class ActionLoggerSettings
    {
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

namespace SSMSToolsPackFeatures.TextFormat
{
    internal sealed partial class TextFormatSettings
    {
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
    }
}

namespace SSMSToolsPackFeatures.Search
{
    internal sealed partial class SearchTabPageSettings
    {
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

namespace SSMSToolsPackFeatures.WindowColoring
{
    internal sealed partial class WindowColoringSettings
    {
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
