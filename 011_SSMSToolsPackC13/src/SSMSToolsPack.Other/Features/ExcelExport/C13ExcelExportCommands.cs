using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The start of the Excel export: the grids of the active query window's results pane are offered in
/// <see cref="ExcelExportForm"/>; the ones checked there are written by <see cref="SpreadsheetExporter"/> into the chosen
/// folder as one .xlsx workbook, a sheet per grid (all cells, or the selected cells).
/// </summary>
internal sealed class C13ExcelExportCommands
{
    private bool ExportGridsToExcel()
    {
        return Export(true);
    }

    private bool ExportSelectedCellsToExcel()
    {
        return Export(false);
    }

    private static bool Export(bool allCells)
    {
        ConnectionScope.Results.Refresh();
        List<GridControl> grids = new List<GridControl>(ConnectionScope.Results.Window.GridContainer.Grids);
        if (grids.Count == 0)
        {
            return false;
        }
        using (ExcelExportForm form = new ExcelExportForm(grids.Select((grid, i) => new TargetInfo(i, "Results " + (i + 1), ""))))
        {
            if (form.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            List<GridControl> chosen = form.GetSelectedItems().Select(target => grids[target.Index]).ToList();
            SpreadsheetExporter exporter = new SpreadsheetExporter(form.FolderPath, chosen.Count);
            if (allCells)
            {
                exporter.ExportGrids(chosen, false);
            }
            else
            {
                exporter.ExportSelectedCells(chosen, false);
            }
        }
        return true;
    }
}
