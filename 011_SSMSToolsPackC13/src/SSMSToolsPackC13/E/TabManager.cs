using EnvDTE;

/// <summary>The rest of TabManager: closes a document window (asking to save a changed one); tool windows stay.</summary>
internal sealed partial class TabManager
{
    private void CloseCurrentWindowIfNotVisible(Window window)
    {
        if (window == null || window.Document == null)
        {
            return;
        }
        window.Close(vsSaveChanges.vsSaveChangesPrompt);
    }
}
