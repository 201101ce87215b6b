namespace SSMSToolsPackProgramSettings
{
    /// <summary>
    /// Where the formatter's command goes: the SQL editor's context menu.
    /// </summary>
    internal static class RegistryRule
    {
        public const string PathToEditorContextMenu = "SQL Files Editor Context";
    }

    /// <summary>
    /// Above this many lines the formatter asks before it formats.
    /// </summary>
    internal static class OtherConstants
    {
        public const int MaximumLinesToProcess = 1000;
    }

    /// <summary>
    /// The settings context key of the formatter's shortcut.
    /// </summary>
    internal static class LanguageFormattingType
    {
        public const string TextFormatShortCutContext = "TextFormatShortCutContext";
    }
}
