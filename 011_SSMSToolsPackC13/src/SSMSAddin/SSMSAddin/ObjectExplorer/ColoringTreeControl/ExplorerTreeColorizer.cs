using EnvDTE;
using EnvDTE80;

/// <summary>The rest of ExplorerTreeColorizer: created by the window colouring, it paints the Object Explorer tree and follows window activation.</summary>
internal sealed partial class ExplorerTreeColorizer
{
    private readonly WindowEvents windowEvents;

    public ExplorerTreeColorizer(SettingsColoringHost host, DTE2 dte)
    {
        _treeColouringService = host;
        windowEvents = dte.Events.get_WindowEvents(null);
        windowEvents.WindowActivated += WindowEvents_WindowActivated;
        CleanupDtExplorerTreeChanges();
    }
}
