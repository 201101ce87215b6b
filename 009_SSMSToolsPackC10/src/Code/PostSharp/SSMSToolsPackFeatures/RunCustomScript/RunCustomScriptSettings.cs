namespace SSMSToolsPackFeatures.RunCustomScript
{

	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
	internal sealed partial class RunCustomScriptSettings : global::System.Configuration.ApplicationSettingsBase
	{
		private static RunCustomScriptSettings defaultInstance = ((RunCustomScriptSettings)(global::System.Configuration.SettingsBase.Synchronized(new RunCustomScriptSettings())));

		public static RunCustomScriptSettings Default
		{
			get
			{
				return defaultInstance;
			}
		}

		public static RunCustomScriptSettings Current
		{
			get
			{
				return defaultInstance;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool Enabled
		{
			get
			{
				return ((bool)(this["Enabled"]));
			}
			set
			{
				this["Enabled"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection ScriptNames
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["ScriptNames"]));
			}
			set
			{
				this["ScriptNames"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection RunScript
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["RunScript"]));
			}
			set
			{
				this["RunScript"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection External
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["External"]));
			}
			set
			{
				this["External"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection ScriptNodes
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["ScriptNodes"]));
			}
			set
			{
				this["ScriptNodes"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection ScriptSQL
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["ScriptSQL"]));
			}
			set
			{
				this["ScriptSQL"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection ScriptPosition
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["ScriptPosition"]));
			}
			set
			{
				this["ScriptPosition"] = value;
			}
		}
	}
}
