using Microsoft.VisualStudio.CommandBars;

/// <summary>
/// What the host's bar lookups return (popup found or made by caption, context menu by name): its command bar.
/// </summary>
public class BarRef
{
	internal BarRef(CommandBar commandBar)
	{
		this.CommandBar = commandBar;
	}

	public CommandBar CommandBar { get; }
}
