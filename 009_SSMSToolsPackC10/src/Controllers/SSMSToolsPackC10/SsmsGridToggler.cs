/*
 * Finds the focused grid among the results view's grids and shows it in the window held in atm.
 * The window's title is a looked-up prefix followed by the active window's caption. The
 * FilterPanel held in atl is reset and then bound to that grid, its position and the results
 * control's color. The two methods differ only in the prefix and the bind call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.SqlServer.Management.UI.Grid;

[ComVisible(false)]
public partial class SsmsGridToggler : Twin
{
	private object atl;

	private EnvDTE80.Window2 atm;

	private bool OpenFocusedGrid()
	{
		string caption = null;
		// Refreshing first makes the Grids list reflect the current results.
		base.Host.ResultsView.Refresh();
		IList<GridControl> grids = base.Host.ResultsView.Frame.Panel.Grids;
		int index = ResourceTables.IntAt(1);
		foreach (GridControl gridControl in grids)
		{
			if (gridControl.Focused)
			{
				Color color = ControlColors.FindColor(base.Host.Editor.ResultsControl);
				caption = base.Host.Dte.ActiveWindow.Caption;
				atm.Caption = string.Concat(StringLookup.GetString(52885), caption);
				atm.Visible = ResourceTables.IntAt(1) != 0;
				FilterPanel panel = atl as FilterPanel;
				panel.Reset();
				panel.BindGrid(index, atm.Caption, gridControl, color);
				break;
			}
			// Advancing once per unfocused grid makes the index give the focused grid's position.
			index += ResourceTables.IntAt(1);
		}
		// The result comes from the table, whether or not a focused grid was found.
		return ResourceTables.IntAt(1) != 0;
	}

	private bool OpenFocusedGridSecondary()
	{
		string caption = null;
		base.Host.ResultsView.Refresh();
		IList<GridControl> grids = base.Host.ResultsView.Frame.Panel.Grids;
		int index = ResourceTables.IntAt(1);
		foreach (GridControl gridControl in grids)
		{
			if (gridControl.Focused)
			{
				Color color = ControlColors.FindColor(base.Host.Editor.ResultsControl);
				caption = base.Host.Dte.ActiveWindow.Caption;
				atm.Caption = string.Concat(StringLookup.GetString(52876), caption);
				atm.Visible = ResourceTables.IntAt(1) != 0;
				FilterPanel panel = atl as FilterPanel;
				panel.Reset();
				// The secondary binding is used in place of the BindGrid call.
				panel.BindSecondaryGrid(index, atm.Caption, gridControl, color);
				break;
			}
			index += ResourceTables.IntAt(1);
		}
		return ResourceTables.IntAt(1) != 0;
	}
}
