namespace SSMSToolsPackFeatures.General
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
	internal sealed class GeneralSettings : global::System.Configuration.ApplicationSettingsBase
	{

		private static GeneralSettings defaultInstance = ((GeneralSettings)(global::System.Configuration.SettingsBase.Synchronized(new GeneralSettings())));

		public static GeneralSettings Current()
		{
			return defaultInstance;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool IsMenuOnTop 
		{
			get => ((bool)this[StringLookup.fh(73803)]);
			set => this[StringLookup.fh(73815)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool CheckForUpdatesAtStartup 
		{
			get => ((bool)this[StringLookup.fh(73763)]);
			set => this[StringLookup.fh(73788)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool ToolbarVisible 
		{
			get => ((bool)this[StringLookup.fh(73749)]);
			set => this[StringLookup.fh(74724)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		public int ToolbarPosition 
		{
			get => ((int)this[StringLookup.fh(74739)]);
			set => this[StringLookup.fh(74691)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		public int ToolbarRowIndex 
		{
			get => ((int)this[StringLookup.fh(74707)]);
			set => this[StringLookup.fh(74659)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int ToolbarTop 
		{
			get => ((int)this[StringLookup.fh(74675)]);
			set => this[StringLookup.fh(74686)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int ToolbarLeft 
		{
			get => ((int)this[StringLookup.fh(74633)]);
			set => this[StringLookup.fh(74645)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool LoggingEnabled 
		{
			get => ((bool)this[StringLookup.fh(74593)]);
			set => this[StringLookup.fh(74608)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string UserEmail 
		{
			get => ((string)this[StringLookup.fh(74623)]);
			set => this[StringLookup.fh(74569)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string LogDirectory 
		{
			get => ((string)this[StringLookup.fh(74579)]);
			set => this[StringLookup.fh(74528)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0")]
		public long LastSaveTime 
		{
			get => ((long)this[StringLookup.fh(74541)]);
			set => this[StringLookup.fh(74554)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("0.0.0.0")]
		public string WhatsNewLastShownVersion 
		{
			get => ((string)this[StringLookup.fh(74503)]);
			set => this[StringLookup.fh(74464)] = value;
		}

		[global::System.Configuration.UserScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("")]
		public string PrependScript 
		{
			get => ((string)this[StringLookup.fh(74489)]);
			set => this[StringLookup.fh(74439)] = value;
		}
	}
}
