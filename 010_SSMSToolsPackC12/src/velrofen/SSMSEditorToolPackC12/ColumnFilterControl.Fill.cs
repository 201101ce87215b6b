using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.GridDataOperations;

/// <summary>
/// The "Value As" window: one panel a column of the grid (its name, type and category); a panel opened shows the
/// column's top and bottom values. "Aggregate" opens every panel at once.
/// </summary>
public partial class ColumnFilterControl
{
    private GridSelectionSummary statistics;

    private void Fill(int id, GridControl grid, List<int> uiColumns)
    {
        foreach (int column in uiColumns.Where(c => c >= 0))
        {
            System.Type type = GridRows.ClrType(grid, column);
            TopNSettingsControl item = new TopNSettingsControl { Tag = column };
            item.ShowSelection(GridRows.Name(grid, column), GridRows.SqlType(grid, column), C12GridDataOperationsSettings.Default().TopNValues,
                new Ring(GridSelectionSummary.CategoryOf(type), type));
            item.SettingsChanged += Clause_CheckedChanged;
            flowLayoutPanel1.Controls.Add(item);
        }
        if (flowLayoutPanel1.Controls.Count == 0)
        {
            ShowNoDataHint();
        }
    }

    /// <summary>Loads the values of the panel's column (all rows of the grid) into the panel.</summary>
    private void UpdateItem(TopNSettingsControl item)
    {
        GridControl grid = _gridRef == null ? null : _gridRef.Target as GridControl;
        if (item == null || grid == null)
        {
            return;
        }
        int column = (int)item.Tag;
        List<object> values = Enumerable.Range(0, (int)grid.GridStorage.NumRows())
            .Select(row => GridRows.Value(grid, row, column)).Where(v => v != null && !(v is System.DBNull)).ToList();
        if (statistics == null)
        {
            statistics = new GridSelectionSummary();
        }
        ResourceBudget data = statistics.Compute(values, item.Mode, C12GridDataOperationsSettings.Default().MaxCells);
        if (data != null)
        {
            item.LoadData(data);
        }
    }

    public void Aggregate(int id, string query, GridControl grid, Color color)
    {
        BindGrid(id, query, grid, color);
        foreach (TopNSettingsControl item in flowLayoutPanel1.Controls.OfType<TopNSettingsControl>().ToList())
        {
            UpdateItem(item);
        }
    }
}
