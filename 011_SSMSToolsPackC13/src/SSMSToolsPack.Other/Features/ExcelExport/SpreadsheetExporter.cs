using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rest of SpreadsheetExporter: the rows of a results grid (all cells, or the selected ones) with their header, and
/// one workbook of one sheet written from a header and rows.
/// </summary>
public partial class SpreadsheetExporter
{
    private IEnumerable<C13ExportTable> ReadGridRows(GridControl grid, bool allCells)
    {
        GridRowReader reader = new GridRowReader(grid);
        StorageViewBase view = reader.View;
        List<ColumnInfo2> cells = allCells ? null : reader.SelectedCells().Select(c => new ColumnInfo2(c.Item1, c.Item2)).ToList();
        _header = allCells ? this.BuildHeaderFromView(view) : this.BuildHeaderFromCells(view, cells);
        List<int> columns = allCells ? Enumerable.Range(0, reader.Names.Count).ToList() : cells.Select(c => c.Second - 1).Distinct().OrderBy(c => c).ToList();
        IEnumerable<long> rows = allCells ? LongRange(reader.RowCount) : cells.Select(c => c.First).Distinct().OrderBy(r => r);
        // The header is read now (the callers write it before the rows); the rows are read as they are written.
        return Lines();

        IEnumerable<C13ExportTable> Lines()
        {
            foreach (long row in rows)
            {
                List<KeyValuePair<Type, object>> values = reader.Row(row).ToList();
                C13ExportTable line = new C13ExportTable();
                foreach (int column in columns)
                {
                    C13ExportColumn cell = new C13ExportColumn();
                    cell.SqlTypeName = reader.SqlTypes[column];
                    cell.CellType = this.GetCellType(values[column].Key);
                    bool selected = allCells || cells.Any(c => c.First == row && c.Second - 1 == column);
                    this.SetCellValue(cell, selected ? values[column].Value : DBNull.Value, values[column].Key);
                    line.Columns.Add(cell);
                }
                _gridRowCount = _gridRowCount + 1;
                yield return line;
            }
        }
    }

    private static IEnumerable<long> LongRange(long count)
    {
        for (long i = 0; i < count; i++)
        {
            yield return i;
        }
    }

    private void WriteWorkbook(string baseName, IEnumerable<C13ExportTable> rows)
    {
        string path = Path.Combine(_outputFolder, string.Concat(baseName, StringTable.fh(90758)));
        using (Package package = Package.Open(path, FileMode.Create))
        {
            PackagePart sheet = this.CreateWorkbookParts(package, 1)[0];
            StreamWriter writer;
            this.OpenSheetWriter(sheet, out writer);
            int rowNumber = 1;
            this.WriteRow(writer, _header, rowNumber);
            foreach (C13ExportTable row in rows)
            {
                rowNumber = rowNumber + 1;
                this.WriteRow(writer, row, rowNumber);
            }
            this.CloseSheetWriter(sheet, 1, writer);
            this.WriteTablePart(package, 1, rowNumber);
        }
        GeneratedFiles.Add(path);
    }
}
