using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The rows of a results grid for the workbook (all cells, or the selected ones), and one workbook file of one
/// sheet from a header and rows.
/// </summary>
public partial class ExcelExporter
{
    /// <summary>Writes one workbook (one sheet: the header, then the rows) named after the file name.</summary>
    private void e(string fileName, IEnumerable<ExportTable> rows)
    {
        string path = Path.Combine(this.outputFolder, fileName + StringTable.fi(69132));
        using (Package package = Package.Open(path, FileMode.Create))
        {
            PackagePart sheetPart = this.CreateWorkbookParts(package, 1)[0];
            StreamWriter writer;
            this.OpenSheet(sheetPart, out writer);
            int rowIndex = 1;
            this.WriteRow(writer, this.headerTable, rowIndex);
            foreach (ExportTable row in rows)
            {
                if (rowIndex > this.rowLimit)
                {
                    break;
                }
                rowIndex++;
                this.WriteRow(writer, row, rowIndex);
            }
            this.CloseSheet(sheetPart, 1, writer);
            this.WriteTablePart(package, 1, rowIndex);
        }
        this.ExportedFiles.Add(path);
    }

    /// <summary>The grid's rows (every cell, or the selected cells) and, as the header table, its columns.</summary>
    private IEnumerable<ExportTable> f(GridControl grid, bool allCells)
    {
        StorageViewBase view = grid.View;
        List<TwoValues<long, int>> cells = new List<TwoValues<long, int>>();
        if (allCells)
        {
            this.headerTable = this.BuildViewHeader(view);
        }
        else
        {
            foreach (BlockOfCells block in grid.SelectedCells)
            {
                for (long row = block.Y; row < block.Y + block.Height; row++)
                {
                    for (int column = Math.Max(1, block.X); column < block.X + block.Width; column++)
                    {
                        cells.Add(new TwoValues<long, int>(row, column));
                    }
                }
            }
            this.headerTable = this.BuildSelectionHeader(view, cells);
        }
        List<int> columns = allCells
            ? Enumerable.Range(0, view.NumColumns()).ToList()
            : cells.Select(c => c.Second() - 1).Distinct().OrderBy(c => c).ToList();
        IEnumerable<long> rows = allCells
            ? Enumerable.Range(0, (int)view.RowCount).Select(r => (long)r)
            : cells.Select(c => c.First()).Distinct().OrderBy(r => r);
        return ReadGridRows(view, rows, columns);
    }

    private IEnumerable<ExportTable> ReadGridRows(StorageViewBase view, IEnumerable<long> rows, List<int> columns)
    {
        foreach (long rowIndex in rows)
        {
            ExportTable row = new ExportTable();
            foreach (int columnIndex in columns)
            {
                StorageViewBase.ColumnInfo info = view.GetColumnInfo(columnIndex);
                ExportColumn column = new ExportColumn();
                column.CellType = this.GetCellType(info.GetFieldType());
                column.SqlType = info.GetDataTypeName().ToLower();
                this.SetCellValue(column, view.GetCellData(rowIndex, columnIndex), info.GetFieldType());
                row.Columns.Add(column);
            }
            this.gridRowCount++;
            yield return row;
        }
    }
}
