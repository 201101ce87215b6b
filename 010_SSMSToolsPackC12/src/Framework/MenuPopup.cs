using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// A menu the packs found or added: its command bar, where their commands go.
/// </summary>
public class MenuPopup
{
    public MenuPopup(CommandBar commandBar)
    {
        CommandBar = commandBar;
    }

    public CommandBar CommandBar { get; private set; }
}
