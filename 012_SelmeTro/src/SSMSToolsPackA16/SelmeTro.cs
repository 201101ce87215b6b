/*
 * Exports SQL query result grids to Excel files, wrapped as a command whose settings come from the
 * ExcelExportSettings singleton. Four parameterless entry points choose between exporting every
 * result grid or only grids with a current cell, each with or without the tab flag. They all go
 * through ExecuteExport, which checks that the feature is enabled, obtains and prepares a folder,
 * and passes the chosen ExportAction to a modal ExportWaitForm. The local export methods build a
 * GridExporter and can then open the files it created.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.CommandBars;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.ExcelExport;
using System.Diagnostics;
using System.IO;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class ExcelExportCommand : Quadruple
{
    private CommandBar toolsMenu;

    /// <summary>
    /// Runs once per type before first use, registering the display name under this feature's key
    /// in the shared settings Context.
    /// </summary>
    static ExcelExportCommand()
    {
        ExcelExportSettings.Instance().Context["SSMSToolsPackFeatures.ExcelExport.ExcelExportSSMSFeature"] = "Excel Export";
    }

    public override ApplicationSettingsBase SettingsObject
    {
        get
        {
            return ExcelExportSettings.Instance();
        }
    }

    private bool ShowInfoDialog()
    {
        using (ExcelExportOptionsDialog dialog = new ExcelExportOptionsDialog())
        {
            dialog.ShowDialog();
        }
        return true;
    }

    private bool ExecuteExport(ExportAction vAction, bool vTab0)
    {
        // The enabled check comes before any path prompt, so a disabled feature shows only the
        // notice and returns false.
        if (!ExcelExportSettings.Instance().Enabled)
        {
            MessageBox.Show(CSTR.MSG_WARN_EXCEL_EXPORT_FEATURE_DISABLED, CSTR.CAP_EXCEL_EXPORT_FEATURE_DISABLED, MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }
        string exportPathIfAccesibleElseAskFromUser = this.getExportPathIfAccesibleElseAskFromUser();
        // An empty path ends the export with false, before any folder is created or the wait form
        // is shown.
        if (exportPathIfAccesibleElseAskFromUser == "")
        {
            return false;
        }
        // CreateDirectory also builds missing parent folders, so the exporter receives a folder
        // that exists.
        if (!Directory.Exists(exportPathIfAccesibleElseAskFromUser))
        {
            Directory.CreateDirectory(exportPathIfAccesibleElseAskFromUser);
        }
        using (ExportWaitForm dialog = new ExportWaitForm(vAction, exportPathIfAccesibleElseAskFromUser, vTab0))
        {
            dialog.ShowDialog();
        }
        return true;
    }

    private void executeLocalExport(string path, bool vTab0)
    {
        base.Package.QueryWindow.LoadGrids();
        IList<GridControl> vGrids = base.Package.QueryWindow.ResultsPane.Presenter.Grids;
        // MaxRowsPerExcelFile is passed to the exporter, so one grid can yield several files and
        // CreatedFiles2 can hold more than one path.
        GridExporter customRunner = new GridExporter(path, ExcelExportSettings.Instance().MaxRowsPerExcelFile);
        customRunner.ExportGridControls(vGrids, vTab0);
        if (ExcelExportSettings.Instance().OpenExportedExcelFiles)
        {
            foreach (string file in customRunner.CreatedFiles2)
            {
                // Each created path is checked first, so Process.Start is called only for files on
                // disk.
                if (File.Exists(file))
                {
                    Process.Start(file);
                }
            }
        }
    }

    private void executeLocalExportTable(string path, bool vTab0)
    {
        base.Package.QueryWindow.LoadGrids();
        // Only grids with a current cell are kept: a grid reporting row 3, column 0 passes, while
        // one reporting -1 for either is dropped.
        List<GridControl> vGrids = base.Package.QueryWindow.ResultsPane.Presenter.Grids.Where<GridControl>(grid =>
        {
            long rowIndex;
            int columnIndex;
            grid.GetCurrentCell(out rowIndex, out columnIndex);
            return rowIndex >= 0 && columnIndex >= 0;
        }).ToList<GridControl>();
        GridExporter customRunner = new GridExporter(path, ExcelExportSettings.Instance().MaxRowsPerExcelFile);
        customRunner.ExportSelectedGrids(vGrids, vTab0);
        if (ExcelExportSettings.Instance().OpenExportedExcelFiles)
        {
            foreach (string file in customRunner.CreatedFiles2)
            {
                if (File.Exists(file))
                {
                    Process.Start(file);
                }
            }
        }
    }

    /// <summary>
    /// Returns true whether or not a file was opened; an empty FilePath or a missing file is
    /// skipped without error.
    /// </summary>
    private bool openExportedFile(SelmeTroTriple vTask)
    {
        if (ExcelExportSettings.Instance().OpenExportedExcelFiles)
        {
            string vFile = (vTask.State as ExportInfo).FilePath;
            if (vFile != "")
            {
                if (File.Exists(vFile))
                {
                    Process.Start(vFile);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// The four wrappers differ only in which local export they pass and in the tab flag.
    /// </summary>
    private bool ExecuteExportWithTab0()
    {
        return this.ExecuteExport(new ExportAction(this.executeLocalExport), true);
    }

    private bool ExecuteExportWithoutTab0()
    {
        return this.ExecuteExport(new ExportAction(this.executeLocalExport), false);
    }

    private bool ExecuteTableExportWithTab0()
    {
        return this.ExecuteExport(new ExportAction(this.executeLocalExportTable), true);
    }

    private bool ExecuteTableExportWithoutTab0()
    {
        return this.ExecuteExport(new ExportAction(this.executeLocalExportTable), false);
    }

    /// <summary>
    /// The string fields start empty rather than null, so FilePath can be compared with an empty
    /// string; Columns stays null until assigned.
    /// </summary>
    private class ExportInfo
    {
        public ulong Sequence;
        public string Title;
        public string Query;
        public List<StatementState> Columns;
        public string FilePath;

        public ExportInfo()
        {
            this.Title = "";
            this.Query = "";
            this.FilePath = "";
        }
    }

    /// <summary>
    /// Matches both local export methods, letting ExecuteExport run either one with a path and the
    /// tab flag.
    /// </summary>
    internal delegate void ExportAction(string path, bool vTab0);
}
