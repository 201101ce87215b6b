namespace SSMSToolsPackFeatures.Properties {
    /// <summary>
    ///   The string resources of Resources.resx (the designer file holds the bitmaps).
    /// </summary>
    internal sealed partial class Resources {
        internal static string ExtensionNameFull => GetResourceManager().GetString("ExtensionNameFull", resourceCulture);

        internal static string Menu_CreateMenu_Enabled => GetResourceManager().GetString("Menu_CreateMenu_Enabled", resourceCulture);

        internal static string Menu_CreateMenu_Help => GetResourceManager().GetString("Menu_CreateMenu_Help", resourceCulture);

        internal static string Menu_CreateMenu_Settings => GetResourceManager().GetString("Menu_CreateMenu_Settings", resourceCulture);

        internal static string Menu_ExportToXML_Config_files___ => GetResourceManager().GetString("Menu_ExportToXML_Config_files___", resourceCulture);

        internal static string Menu_ExportToXML_Save_file_as => GetResourceManager().GetString("Menu_ExportToXML_Save_file_as", resourceCulture);

        internal static string Menu_ImportFromCustomFile_Select_installation_file => GetResourceManager().GetString("Menu_ImportFromCustomFile_Select_installation_file", resourceCulture);

        internal static string Menu_ImportFromCustomFile_Settings_files__gen_ => GetResourceManager().GetString("Menu_ImportFromCustomFile_Settings_files__gen_", resourceCulture);

        internal static string Menu_UpdateMenu_Already_updated_to_the_newest_version_ => GetResourceManager().GetString("Menu_UpdateMenu_Already_updated_to_the_newest_version_", resourceCulture);

        internal static string Menu_UpdateMenu_title => GetResourceManager().GetString("Menu_UpdateMenu_title", resourceCulture);

        internal static string Misc_url_message => GetResourceManager().GetString("Misc_url_message", resourceCulture);

        internal static string Misc_url_message2 => GetResourceManager().GetString("Misc_url_message2", resourceCulture);

        internal static string Misc_url_message3 => GetResourceManager().GetString("Misc_url_message3", resourceCulture);

        internal static string Misc_url_messageQuit => GetResourceManager().GetString("Misc_url_messageQuit", resourceCulture);

        internal static string Misc_url_releases => GetResourceManager().GetString("Misc_url_releases", resourceCulture);

        internal static string url_releases => GetResourceManager().GetString("url_releases", resourceCulture);

        internal static string NotEnabledMessage => GetResourceManager().GetString("NotEnabledMessage", resourceCulture);

        internal static string RunCustomScriptMenuText => GetResourceManager().GetString("RunCustomScriptMenuText", resourceCulture);

        internal static string RunCustomScriptBattledroidUninitialized => GetResourceManager().GetString("RunCustomScriptBattledroidUninitialized", resourceCulture);

        internal static string RunCustomScriptSpecialArgumentCurrentQueryWindow => GetResourceManager().GetString("RunCustomScriptSpecialArgumentCurrentQueryWindow", resourceCulture);

        internal static string RunCustomScriptSpecialArgumentCurrentQueryWindowReplacement => GetResourceManager().GetString("RunCustomScriptSpecialArgumentCurrentQueryWindowReplacement", resourceCulture);

        internal static string TextFormat1 => GetResourceManager().GetString("TextFormat1", resourceCulture);

        internal static string miFormatSql_Text => GetResourceManager().GetString("miFormatSql_Text", resourceCulture);

        internal static string btnTextFormat_Text => GetResourceManager().GetString("btnTextFormat_Text", resourceCulture);

        internal static string ActEstRows => GetResourceManager().GetString("ActEstRows", resourceCulture);

        internal static string percent => GetResourceManager().GetString("percent", resourceCulture);

        internal static string WARN_ActEstRows => GetResourceManager().GetString("WARN_ActEstRows", resourceCulture);

        internal static string CheckStatisctisUpToDate => GetResourceManager().GetString("CheckStatisctisUpToDate", resourceCulture);

        internal static string numberOfOperators => GetResourceManager().GetString("numberOfOperators", resourceCulture);

        internal static string max => GetResourceManager().GetString("max", resourceCulture);

        internal static string WARN_NumberOfOperators => GetResourceManager().GetString("WARN_NumberOfOperators", resourceCulture);

        internal static string WARN_MissingIndex => GetResourceManager().GetString("WARN_MissingIndex", resourceCulture);

        internal static string RightBoundAlertID => GetResourceManager().GetString("RightBoundAlertID", resourceCulture);
    }
}
