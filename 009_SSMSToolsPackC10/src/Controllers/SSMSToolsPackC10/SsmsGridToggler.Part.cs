using EnvDTE80;

/// <summary>
/// The rest of SsmsGridToggler: its tool window (the statistics panel) and the commands that show the statistics
/// of the focused grid (all its columns, or the selected ones).
/// </summary>
public partial class SsmsGridToggler
{
	private void CreateCommands()
	{
		atm = Host.CreateToolWindow(FilterPanel.Caption, out FilterPanel panel);
		atl = panel;
		Binding columns = Host.Menus.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "SSMSRevealed", "Column statistics", "Statistics of the columns of the focused results grid", 0, "");
		columns.AddControl(Host.Menus.QueryResultsMenu);
		columns.SetHandler(OpenFocusedGrid);
		Binding selection = Host.Menus.CreateCommand(vsCommandControlType.vsCommandControlTypeButton, "SSMSRevealedSelection", "Selected column statistics", "Statistics of the selected columns of the focused results grid", 0, "");
		selection.AddControl(Host.Menus.QueryResultsMenu);
		selection.SetHandler(OpenFocusedGridSecondary);
	}
}
