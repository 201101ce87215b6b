using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rest of C13FilterPanel: one top-N panel per grid column (its statistic over the selected cells), the selection of a
/// panel, and the summary of a grid (the same panels, the first one selected).
/// </summary>
public partial class C13FilterPanel
{
    private GridTopNPanel selectedPanel;

    /// <summary>The column panels shown.</summary>
    public IEnumerable<GridTopNPanel> Panels => this.panelItems.Controls.OfType<GridTopNPanel>();

    /// <summary>One panel per storage column given (storage column i is the grid's data column i).</summary>
    private void FillPanels(int count, GridControl grid, List<int> columns)
    {
        List<GroupedGridPanel.ColumnStatistic> statistics = C13Host.Current.ToolWindow<GroupedGridPanel>().ColumnStatistics(grid)
            .Where(s => columns.Contains(s.Index - 1)).ToList();
        if (statistics.Count == 0)
        {
            this.ShowNoCellsLabel();
            return;
        }
        this.columnLookup = statistics.ToLookup(s => s.Index, s => new ColumnInfo2(s.Count, s.Index));
        foreach (GroupedGridPanel.ColumnStatistic statistic in statistics)
        {
            GridTopNPanel panel = new GridTopNPanel { Name = statistic.Name };
            panel.ApplyResult(statistic.Name, statistic.SqlType, statistic.Count, statistic.Model);
            panel.LoadRows(statistic.Usage);
            panel.Click += this.OnPanelClicked;
            this.panelItems.Controls.Add(panel);
        }
    }

    private void SelectPanel(GridTopNPanel panel)
    {
        if (this.selectedPanel != null)
        {
            this.selectedPanel.BackColor = SystemColors.Control;
        }
        this.selectedPanel = panel;
        if (panel != null)
        {
            panel.BackColor = SystemColors.Highlight;
        }
    }

    public void ConfigureGridSummary(int count, string toolTipText, GridControl grid, Color color)
    {
        this.ConfigureGrid(count, toolTipText, grid, color);
        this.SelectPanel(this.Panels.FirstOrDefault());
    }
}
