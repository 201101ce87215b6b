using EnvDTE80;

/// <summary>
/// The DTE, as the tab auto-saver reaches it to list the open windows.
/// </summary>
internal static class WindowHost
{
    public static DTE2 q => SelmeTroHost.Current?.Dte;
}
