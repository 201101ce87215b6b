using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rest of GridPackageExporter: the export's culture (numbers and dates written invariant), one workbook of
/// one sheet, and the rows of a grid's result set (all, or the selected cells).
/// </summary>
public partial class GridPackageExporter
{
    /// <summary>Starts an export; the state is what EndExport restores.</summary>
    private object BeginExport()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        return culture;
    }

    private void EndExport(object exportState)
    {
        Thread.CurrentThread.CurrentCulture = (CultureInfo)exportState;
    }

    /// <summary>One workbook "suffix.xlsx" in the export folder with one sheet: the header row and the rows.</summary>
    private void writeSingleSheet(string suffix, IEnumerable<ExportTable> results)
    {
        string filePathTmp = System.IO.Path.Combine(filePath, suffix + ".xlsx");
        using (System.IO.Packaging.Package package = System.IO.Packaging.Package.Open(filePathTmp, System.IO.FileMode.Create))
        {
            System.IO.Packaging.PackagePart sheet = InitializeWorksheetPackages(package, 1)[0];
            WriteWorkSheetHeader(sheet, out System.IO.StreamWriter writer);
            int rowNumber = 1;
            SaveRow(writer, sheetInfo, rowNumber);
            foreach (ExportTable row in results)
            {
                rowNumber++;
                SaveRow(writer, row, rowNumber);
                if (rowNumber % FlushRowInterval == 0)
                {
                    package.Flush();
                }
            }
            UpdateWorkSheetFooter(sheet, 1, writer);
            CreateTablePart(package, 1, rowNumber);
        }
        this.ExportedFiles.Add(filePathTmp);
    }

    private IEnumerable<ExportTable> ExtractResults(StorageViewBase view)
    {
        for (long row = 0; row < view.RowCount; row++)
        {
            yield return ExtractRow(view, row, Enumerable.Range(0, view.NumColumns()));
        }
    }

    private IEnumerable<ExportTable> ExtractResults(StorageViewBase view, IEnumerable<CellPosition> selectedCells)
    {
        List<int> columns = selectedCells.Select(cell => cell.Column).Distinct().OrderBy(column => column).ToList();
        foreach (long row in selectedCells.Select(cell => cell.Row).Distinct().OrderBy(row => row))
        {
            yield return ExtractRow(view, row, columns);
        }
    }

    private ExportTable ExtractRow(StorageViewBase view, long row, IEnumerable<int> columns)
    {
        ExportTable result = new ExportTable();
        foreach (int columnIndex in columns)
        {
            ExportColumn column = new ExportColumn();
            object value = view.GetCellData(row, columnIndex);
            column.SqlType = view.GetColumnInfo(columnIndex).GetDataTypeName().ToLower();
            Type type = value == null || value is DBNull ? typeof(string) : value.GetType();
            column.CellType = DetermineColumnType(type);
            addValueToNameCell(column, value ?? DBNull.Value, type);
            result.Columns.Add(column);
        }
        if (processedRowCount % ProgressRowInterval == 0)
        {
            backgroundWorker.StatusText = "Successfully exported: " + processedRowCount.ToString();
            ((BackgroundWorker)backgroundWorker).ReportProgress(backgroundWorker.ProgressValue);
        }
        processedRowCount++;
        return result;
    }
}
