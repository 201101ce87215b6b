using EnvDTE;

/// <summary>
/// The text document of a window, when the window still shows one.
/// </summary>
internal static class WindowExtensions
{
    public static TextDocument TextDocumentIfValid(this Window window)
    {
        try
        {
            return C12Link.GetTextDocument(window);
        }
        catch (System.Runtime.InteropServices.COMException)
        {
            return null;
        }
    }
}
