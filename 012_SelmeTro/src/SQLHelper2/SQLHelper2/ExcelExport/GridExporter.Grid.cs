using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The other half of <see cref="GridExporter"/>: the rows of a results grid (all its cells, or the selected
/// ones; typed values from the grid storage's view) as export rows, with the grid's header row, and one workbook of one sheet for a set of rows.
/// </summary>
public partial class GridExporter
{
    private IEnumerable<ExportTable> CreateData(GridControl grd, bool allCells)
    {
        StorageViewBase storage = GridInsertBuilder.View(grd);
        List<Matched> cells = grd.SelectedCells.Cast<BlockOfCells>()
            .SelectMany(block => Enumerable.Range(0, (int)block.Height)
                .SelectMany(r => Enumerable.Range(block.X, block.Width).Select(c => new Matched(block.Y + r, c))))
            .Where(cell => cell.Second > 0)
            .ToList();
        List<int> columns;
        List<long> rows;
        if (allCells || cells.Count == 0)
        {
            headerRow = CreateHeaderInfo(storage);
            columns = Enumerable.Range(1, storage.NumColumns()).ToList();
            rows = Enumerable.Range(0, (int)grd.GridStorage.NumRows()).Select(r => (long)r).ToList();
        }
        else
        {
            headerRow = CreateHeaderInfo(storage, cells);
            columns = cells.Select(c => c.Second).Distinct().OrderBy(c => c).ToList();
            rows = cells.Select(c => c.First).Distinct().OrderBy(r => r).ToList();
        }
        totRows += rows.Count;
        return CreateRows(storage, rows, columns);
    }

    private IEnumerable<ExportTable> CreateRows(StorageViewBase storage, IList<long> rows, IList<int> columns)
    {
        foreach (long rowIndex in rows)
        {
            ExportTable row = new ExportTable();
            foreach (int column in columns)
            {
                ExportColumn col = new ExportColumn();
                StorageViewBase.ColumnInfo info = storage.GetColumnInfo(column - 1);
                col.SqlType = info.GetDataTypeName().ToLower();
                System.Type columnType = info.GetFieldType();
                col.ExcelType = GetExcelType(columnType);
                ExportValue(col, storage.GetCellData(rowIndex, column - 1), columnType);
                row.Columns.Add(col);
            }
            prgCount++;
            if (prgCount % EmbeddedDataReader.GetInt(66) == 0)
            {
                bwp.Info = @"Creating row data for Excel file - row: " + prgCount.ToString();
                bwp.ReportProgress(totRows == 0 ? 100 : (int)(prgCount * 100 / totRows));
            }
            yield return row;
        }
    }

    private void WriteData(string tablename, IEnumerable<ExportTable> rows)
    {
        string path = Path.Combine(FolderName, tablename + StringLookup.fh(68982));
        Package package = Package.Open(path, FileMode.Create);
        try
        {
            PackagePart sheetPart = CreateSheets(package, 1)[0];
            StreamWriter writer;
            StartSheet(sheetPart, out writer);
            int r = 1;
            ExportValues(writer, headerRow, r);
            foreach (ExportTable row in rows)
            {
                r++;
                ExportValues(writer, row, r);
            }
            PostSheetXml(sheetPart, 1, writer);
            WriteExcelTable(package, 1, r);
        }
        finally
        {
            package.Close();
        }
        CreatedFiles2.Add(path);
    }
}
