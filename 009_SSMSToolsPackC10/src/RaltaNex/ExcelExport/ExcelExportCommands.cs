using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.ExcelExport;

/// <summary>
/// The commands that export the active window's results grids to Excel workbooks (all cells or the selected ones;
/// a workbook per grid or one workbook with a sheet per grid), each with its shortcut from the export settings, in
/// the Tools menu's "Export to Excel". The workbooks go to the fast-save folder, else to the folder the user picks.
/// </summary>
internal sealed class ExcelExportCommands
{
    private readonly C10Host host;

    private ExcelExportCommands(C10Host host)
    {
        this.host = host;
    }

    internal static void Install(C10Host host)
    {
        ExcelExportCommands commands = new ExcelExportCommands(host);
        Microsoft.VisualStudio.CommandBars.CommandBar menu = host.Menus.AddPopup(host.Menus.ToolsMenu, "Export to Excel").CommandBar;
        ExcelExportSettings settings = ExcelExportSettings.Instance();
        commands.Add(menu, "ExcelExportAllPerFile", "All cells, a workbook per grid", settings.AllCellsGridPerFileShortcut, () => commands.Export(true, true));
        commands.Add(menu, "ExcelExportAllPerSheet", "All cells, a sheet per grid", settings.AllCellsGridPerSheetShortcut, () => commands.Export(true, false));
        commands.Add(menu, "ExcelExportSelectedPerFile", "Selected cells, a workbook per grid", settings.SelectedCellsGridPerFileShortcut, () => commands.Export(false, true));
        commands.Add(menu, "ExcelExportSelectedPerSheet", "Selected cells, a sheet per grid", settings.SelectedCellsGridPerSheetShortcut, () => commands.Export(false, false));
    }

    private void Add(Microsoft.VisualStudio.CommandBars.CommandBar menu, string name, string caption, string shortcut, Binding.ClickHandler handler)
    {
        Binding binding = this.host.Menus.Add(vsCommandControlType.vsCommandControlTypeButton, name, caption, caption, 0, string.IsNullOrEmpty(shortcut) ? "" : this.host.Texts.SearchInGridCaption + shortcut, vsCommandStyle.vsCommandStyleText);
        binding.AddClickHandler(handler);
        binding.AddInMenu(menu);
    }

    private bool Export(bool allCells, bool separateFiles)
    {
        ExcelExportSettings settings = ExcelExportSettings.Instance();
        if (!settings.Enabled)
        {
            MessageBox.Show(Tie.Owner, "Export to Excel is not enabled (SSMS Tools - Settings).", "Export to Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        this.host.ResultsView.Refresh();
        IList<GridControl> grids = this.host.ResultsView.Grids.ToList();
        if (grids.Count == 0)
        {
            return false;
        }
        string folder = settings.FastSaveGridResults ? settings.FastSaveGridResultsFolder : AskFolder(settings);
        if (string.IsNullOrEmpty(folder))
        {
            return false;
        }
        GridPackageExporter exporter = new GridPackageExporter(folder, 1);
        if (allCells)
        {
            exporter.ExportGrids(grids, separateFiles);
        }
        else
        {
            exporter.ExportSelectedGrids(grids, separateFiles);
        }
        this.host.Dte.StatusBar.Text = "Exported to Excel: " + string.Join(", ", exporter.ExportedFiles);
        return true;
    }

    private static string AskFolder(ExcelExportSettings settings)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = settings.LastUsedFolder, Description = "Select the folder the workbooks are saved to" })
        {
            if (dialog.ShowDialog(Tie.Owner) != DialogResult.OK)
            {
                return null;
            }
            settings.LastUsedFolder = dialog.SelectedPath;
            settings.Save();
            return dialog.SelectedPath;
        }
    }
}
