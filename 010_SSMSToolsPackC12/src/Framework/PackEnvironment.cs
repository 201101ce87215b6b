using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// The environment as the Excel export pack names it: the main menu bar and the command maker.
/// </summary>
public class PackEnvironment
{
    private readonly C12Host host;

    public PackEnvironment(C12Host host)
    {
        this.host = host;
    }

    public CommandBar Commands { get { return host.Bar("MenuBar"); } }

    public CommandSet MenuBuilder { get { return host.Commands; } }
}
