using EnvDTE80;

/// <summary>
/// The DTE and the text formatting choice, as the SQL formatter reaches them.
/// </summary>
internal static class SettingsManager
{
    public static DTE2 QdmpApplicationObject => SelmeTroHost.Current?.Dte;

    public static TextFormattingService QdpSettingsStore => SelmeTroHost.Current?.TextFormatting;
}
