using EnvDTE;

/// <summary>
/// Paints the server-colour bars beside a server tree: attached at once, and again when the Registered Servers
/// window is activated.
/// </summary>
internal sealed partial class ServerTreeHost
{
    private readonly WindowEvents windowEvents;

    public ServerTreeHost(TabColorizer colorizer)
    {
        this.colorizer = colorizer;
        windowEvents = colorizer.Host.Dte.Events.get_WindowEvents(null);
        windowEvents.WindowActivated += OnWindowActivated;
        Reset();
    }
}
