/*
 * Holds the per-user options of the run-script-on-multiple-targets feature on top of
 * ApplicationSettingsBase, which stores each value under its property name and falls back to the
 * attribute default until a value is set. Every caller reaches one shared, synchronized object
 * through Instance, so all reads and writes go to the same store.
 */
namespace SSMSToolsPackFeatures.RunScriptOnMultipleTargets
{

	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute, global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
	internal sealed class RunScriptOnMultipleTargetsSettings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Created once, when the class is first touched; every Instance call returns this same
		/// object, so a change made through one caller is seen by all others.
		/// </summary>
		private static RunScriptOnMultipleTargetsSettings defaultInstance = ((RunScriptOnMultipleTargetsSettings)(global::System.Configuration.SettingsBase.Synchronized(new RunScriptOnMultipleTargetsSettings())));

		public static RunScriptOnMultipleTargetsSettings Instance()
		{
			return defaultInstance;
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("True")]
		public bool Enabled
		{
			get
			{
				// The key string must match the property name exactly; the indexer returns object,
				// so the cast relies on the stored value being a bool, which the True default
				// provides.
				return ((bool)(this["Enabled"]));
			}
			set
			{
				this["Enabled"] = value;
			}
		}

		/// <summary>
		/// The default is the XML form of an empty string array, so a user with nothing stored gets
		/// an empty collection rather than null.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSche" +
			"ma-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
		public global::System.Collections.Specialized.StringCollection DBSaves
		{
			get
			{
				return ((global::System.Collections.Specialized.StringCollection)(this["DBSaves"]));
			}
			set
			{
				this["DBSaves"] = value;
			}
		}

		/// <summary>
		/// Starts at 1, unlike the three int settings below, which start at 0.
		/// </summary>
		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("1")]
		public int AddProgressTracking
		{
			get
			{
				return ((int)(this["AddProgressTracking"]));
			}
			set
			{
				this["AddProgressTracking"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int ScriptInNewWindowForEveryDb
		{
			get
			{
				return ((int)(this["ScriptInNewWindowForEveryDb"]));
			}
			set
			{
				this["ScriptInNewWindowForEveryDb"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int ExecuteScriptOption
		{
			get
			{
				return ((int)(this["ExecuteScriptOption"]));
			}
			set
			{
				this["ExecuteScriptOption"] = value;
			}
		}

		[global::System.Configuration.UserScopedSettingAttribute(), global::System.Configuration.DefaultSettingValueAttribute("0")]
		public int ShowSystemDbs
		{
			get
			{
				return ((int)(this["ShowSystemDbs"]));
			}
			set
			{
				this["ShowSystemDbs"] = value;
			}
		}
	}
}
