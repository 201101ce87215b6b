using System.IO;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// The SQL history's window commands: show the current-window history, open a logged query in a new query
/// window, purge the logged files, and close (save the tool window's visibility).
/// </summary>
internal sealed class WindowCommandSet
{
    private readonly C12Host host;
    private readonly ToolWindowController toolWindow;

    public WindowCommandSet(C12Host host, ToolWindowController toolWindow)
    {
        this.host = host;
        this.toolWindow = toolWindow;
    }

    public bool ShowWindow()
    {
        toolWindow.SetVisible(true);
        return true;
    }

    /// <summary>Opens a new query window holding the logged query.</summary>
    public void LoadMetadata(string query)
    {
        EnvDTE.Window window = host.Windows.m();
        EnvDTE.TextDocument document = C12Link.GetTextDocument(window);
        if (document != null)
        {
            document.StartPoint.CreateEditPoint().Insert(query);
        }
    }

    /// <summary>Deletes every logged history file and tab session; true when there was something to delete.</summary>
    public bool PurgeAll()
    {
        bool purged = false;
        foreach (string folder in new[] { ActionLoggerSettings.GetInstance().FileSaveMainPath, ActionLoggerSettings.GetInstance().TabContentSaveMainPath })
        {
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.*", SearchOption.AllDirectories))
                {
                    File.Delete(file);
                    purged = true;
                }
            }
        }
        return purged;
    }

    public void Close()
    {
        toolWindow.SaveStartupVisibility();
    }
}
