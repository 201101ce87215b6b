using EnvDTE;

/// <summary>
/// The DTE's active window and document, as the editor context menu reaches them.
/// </summary>
internal static class DteContext
{
    public static readonly ActiveWindowSource ActiveWindowHost = new ActiveWindowSource();

    public static readonly ActiveDocumentSource ActiveDocumentHost = new ActiveDocumentSource();

    internal sealed class ActiveWindowSource
    {
        public Window n() => SelmeTroHost.Current?.Dte.ActiveWindow;
    }

    internal sealed class ActiveDocumentSource
    {
        public Document ActiveDocument => SelmeTroHost.Current?.Dte.ActiveDocument;
    }
}
