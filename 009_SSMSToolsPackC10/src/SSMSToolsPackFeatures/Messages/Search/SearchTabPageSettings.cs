namespace SSMSToolsPackFeatures.Search
{

	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
	internal sealed partial class SearchTabPageSettings : global::System.Configuration.ApplicationSettingsBase
	{
		private static SearchTabPageSettings defaultInstance = ((SearchTabPageSettings)(global::System.Configuration.SettingsBase.Synchronized(new SearchTabPageSettings())));

		public static SearchTabPageSettings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		public static SearchTabPageSettings a()
		{
			return defaultInstance;
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection SearchItems
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["SearchItems"]));
			}
			set
			{
				this["SearchItems"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("Ctrl+Shift+F")]
		public string RunSearchShortCut
		{
			get
			{
				return ((string)(this["RunSearchShortCut"]));
			}
			set
			{
				this["RunSearchShortCut"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int LastSearchTypeIndex
		{
			get
			{
				return ((int)(this["LastSearchTypeIndex"]));
			}
			set
			{
				this["LastSearchTypeIndex"] = value;
			}
		}
	}
}
