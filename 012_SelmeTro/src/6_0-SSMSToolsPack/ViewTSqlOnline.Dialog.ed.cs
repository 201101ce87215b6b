using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.Configuration;

namespace SSMSToolsPackFeatures.EdPlus
{
	[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0.0")]
	internal sealed class SelmeTroEdPlusSettings : ApplicationSettingsBase
	{
		public static SelmeTroEdPlusSettings GetInstance()
		{
			return defaultInstance;
		}

		[UserScopedSetting]
		[DefaultSettingValue("Shift+F5")]
		public string RunStatementAtCursorShortcut
		{
			get
			{
				return (string)this["RunStatementAtCursorShortcut"];
			}
			set
			{
				this["RunStatementAtCursorShortcut"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool CheckForTruncate
		{
			get
			{
				return (bool)this["CheckForTruncate"];
			}
			set
			{
				this["CheckForTruncate"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool CheckForDeleteNoWhere
		{
			get
			{
				return (bool)this["CheckForDeleteNoWhere"];
			}
			set
			{
				this["CheckForDeleteNoWhere"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool CheckHarmWhenSelectedTextOnly
		{
			get
			{
				return (bool)this["CheckHarmWhenSelectedTextOnly"];
			}
			set
			{
				this["CheckHarmWhenSelectedTextOnly"] = value;
			}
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
		[DefaultSettingValue("True")]
		public bool CheckForUpdateNoWhere
		{
			get
			{
				return (bool)this["CheckForUpdateNoWhere"];
			}
			set
			{
				this["CheckForUpdateNoWhere"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("10000")]
		public int MaxLinesToAllow
		{
			get
			{
				return (int)this["MaxLinesToAllow"];
			}
			set
			{
				this["MaxLinesToAllow"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool CheckForDropTable
		{
			get
			{
				return (bool)this["CheckForDropTable"];
			}
			set
			{
				this["CheckForDropTable"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Ctrl+K, Ctrl+R")]
		public string RenameTab
		{
			get
			{
				return (string)this["RenameTab"];
			}
			set
			{
				this["RenameTab"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IgnoreTempTables
		{
			get
			{
				return (bool)this["IgnoreTempTables"];
			}
			set
			{
				this["IgnoreTempTables"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("2")]
		public int ShowStartTime
		{
			get
			{
				return (int)this["ShowStartTime"];
			}
			set
			{
				this["ShowStartTime"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool AutoRenameTabsToFirstNScriptChars
		{
			get
			{
				return (bool)this["AutoRenameTabsToFirstNScriptChars"];
			}
			set
			{
				this["AutoRenameTabsToFirstNScriptChars"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool SwitchOnSystemDbOnly
		{
			get
			{
				return (bool)this["SwitchOnSystemDbOnly"];
			}
			set
			{
				this["SwitchOnSystemDbOnly"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool SwitchDbAutomatically
		{
			get
			{
				return (bool)this["SwitchDbAutomatically"];
			}
			set
			{
				this["SwitchDbAutomatically"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int AutoRenameTabsToFirstNScriptCharsNextLine
		{
			get
			{
				return (int)this["AutoRenameTabsToFirstNScriptCharsNextLine"];
			}
			set
			{
				this["AutoRenameTabsToFirstNScriptCharsNextLine"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("6")]
		public int AutoRenameTabsToFirstNScriptCharsLineStart
		{
			get
			{
				return (int)this["AutoRenameTabsToFirstNScriptCharsLineStart"];
			}
			set
			{
				this["AutoRenameTabsToFirstNScriptCharsLineStart"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool RunStatementAtCursorOnlyUpToCursor
		{
			get
			{
				return (bool)this["RunStatementAtCursorOnlyUpToCursor"];
			}
			set
			{
				this["RunStatementAtCursorOnlyUpToCursor"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("1")]
		public int EnableExpandStar
		{
			get
			{
				return (int)this["EnableExpandStar"];
			}
			set
			{
				this["EnableExpandStar"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool EnableFindInOE
		{
			get
			{
				return (bool)this["EnableFindInOE"];
			}
			set
			{
				this["EnableFindInOE"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("F12")]
		public string FindInOEShortCut
		{
			get
			{
				return (string)this["FindInOEShortCut"];
			}
			set
			{
				this["FindInOEShortCut"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int ExpandStarSort
		{
			get
			{
				return (int)this["ExpandStarSort"];
			}
			set
			{
				this["ExpandStarSort"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0:0;1:0;2:0")]
		public string TabSortingOrder
		{
			get
			{
				return (string)this["TabSortingOrder"];
			}
			set
			{
				this["TabSortingOrder"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Ctrl+K, Ctrl+V")]
		public string SortTabsShortCut
		{
			get
			{
				return (string)this["SortTabsShortCut"];
			}
			set
			{
				this["SortTabsShortCut"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Ctrl+K, Ctrl+O")]
		public string FindTabShortCut
		{
			get
			{
				return (string)this["FindTabShortCut"];
			}
			set
			{
				this["FindTabShortCut"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool CheckForOpenTx
		{
			get
			{
				return (bool)this["CheckForOpenTx"];
			}
			set
			{
				this["CheckForOpenTx"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Ctrl+Shift+F5")]
		public string RunStatementUpToCursorShortcut
		{
			get
			{
				return (string)this["RunStatementUpToCursorShortcut"];
			}
			set
			{
				this["RunStatementUpToCursorShortcut"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("40")]
		public int AutoRenameTabsTakeFirstNChars
		{
			get
			{
				return (int)this["AutoRenameTabsTakeFirstNChars"];
			}
			set
			{
				this["AutoRenameTabsTakeFirstNChars"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("True")]
		public bool RunStatementAtCursorSelectQuery
		{
			get
			{
				return (bool)this["RunStatementAtCursorSelectQuery"];
			}
			set
			{
				this["RunStatementAtCursorSelectQuery"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool TabRenameShowOnlyObjectName
		{
			get
			{
				return (bool)this["TabRenameShowOnlyObjectName"];
			}
			set
			{
				this["TabRenameShowOnlyObjectName"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("0")]
		public int AutoRenameTabsChoice
		{
			get
			{
				return (int)this["AutoRenameTabsChoice"];
			}
			set
			{
				this["AutoRenameTabsChoice"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("30")]
		public int AutoRenameTabsRegexTopLinesRange
		{
			get
			{
				return (int)this["AutoRenameTabsRegexTopLinesRange"];
			}
			set
			{
				this["AutoRenameTabsRegexTopLinesRange"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("")]
		public string AutoRenameTabsRegex
		{
			get
			{
				return (string)this["AutoRenameTabsRegex"];
			}
			set
			{
				this["AutoRenameTabsRegex"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("Shift+F12")]
		public string ShowObjectDefinitionShortCut
		{
			get
			{
				return (string)this["ShowObjectDefinitionShortCut"];
			}
			set
			{
				this["ShowObjectDefinitionShortCut"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
		public StringCollection HarmfulCheckServerName
		{
			get
			{
				return (StringCollection)this["HarmfulCheckServerName"];
			}
			set
			{
				this["HarmfulCheckServerName"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
		public StringCollection HarmfulCheckRun
		{
			get
			{
				return (StringCollection)this["HarmfulCheckRun"];
			}
			set
			{
				this["HarmfulCheckRun"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />")]
		public StringCollection HarmfulCheckIsServerNameRegex
		{
			get
			{
				return (StringCollection)this["HarmfulCheckIsServerNameRegex"];
			}
			set
			{
				this["HarmfulCheckIsServerNameRegex"] = value;
			}
		}

		[UserScopedSetting]
		[DefaultSettingValue("False")]
		public bool IncludeTableAliasForSingleTable
		{
			get
			{
				return (bool)this["IncludeTableAliasForSingleTable"];
			}
			set
			{
				this["IncludeTableAliasForSingleTable"] = value;
			}
		}

		public SelmeTroEdPlusSettings()
		{
		}

		private static SelmeTroEdPlusSettings defaultInstance = (SelmeTroEdPlusSettings)Synchronized(new SelmeTroEdPlusSettings());
	}
}
