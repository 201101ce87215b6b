/*
 * Turns query results, from an IDataReader or from result grids, into .xlsx workbooks by writing
 * SpreadsheetML XML by hand into System.IO.Packaging parts. Each source is first reduced to
 * ExportTable rows: a header row built from column metadata, then data rows whose cells carry text
 * and an Excel cell type set by GetExcelType and ExportValue. WriteData opens a package,
 * CreateSheets lays out the workbook, styles and empty sheet parts, and each sheet is filled as
 * StartSheet, then one ExportValues call per row, then PostSheetXml and, when tables are enabled,
 * WriteExcelTable. The static colCode letters, headerRow and the progress counter are shared
 * across these steps, and each public export clears bwp when it finishes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.IO.Packaging;
using System.Security;
using System.Linq;
using System.Data;
using System.Globalization;
using Microsoft.SqlServer.Management.UI.Grid;

public partial class GridExporter
{
    /// <summary>
    /// One cell: its text as written into the sheet, its Excel cell type code, and the lowercased
    /// SQL type name; an empty ExcelType is written as a plain number by ExportValues.
    /// </summary>
    public class ExportColumn
    {
        public string ExcelType;
        public string SqlType;
        public string CellText;
    }
    /// <summary>
    /// One sheet row, or the header row, as cells in column order; the cell at index z is placed in
    /// column colCode[z].
    /// </summary>
    public class ExportTable
    {
        public bool HasHeader;
        public List<ExportColumn> Columns = new List<ExportColumn>();
    }

    int SheetNo;
    string FolderName;
    /// <summary>
    /// Column letters indexed from zero, shared by every instance: colCode[0] is "A", colCode[25]
    /// is "Z", colCode[26] is "AA", and colCode[702] is "AAA".
    /// </summary>
    static IList<string> colCode;
    BackgroundWorkerProgress bwp;
    /// <summary>
    /// Rows read so far by Export; ExportFromReader resets it so each reader export reports from
    /// zero.
    /// </summary>
    long prgCount;
    long totRows;
    /// <summary>
    /// Header cells used both for sheet row 1 and for the table's column names and width in
    /// WriteExcelTable.
    /// </summary>
    ExportTable headerRow;
    /// <summary>
    /// Read once per instance from the settings; the header builders read the same setting again on
    /// each call rather than using this field.
    /// </summary>
    bool CreateExcelTable = SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable;

    /// <summary>
    /// Builds colCode once per process: 26 single letters, then 676 pairs, then 17,576 triples,
    /// each group in alphabetical order, trimmed to a configured count by Take.
    /// </summary>
    static GridExporter()
    {
        var readOnlyCells = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        char[] cellCode = readOnlyCells.ToCharArray();
        // Single letters (A-Z)
        var singleChars = cellCode
            .Select(a => a.ToString())
            .OrderBy(a => a);
        // Two letters (AA-ZZ)
        var twinSingleChars = cellCode
            .SelectMany(_ => cellCode, (a, b) => a.ToString() + b)
            .OrderBy(a => a);
        // Three letters (AAA-ZZZ)
        var tripleSingleChars = cellCode
            .SelectMany(_ => cellCode, (a, b) => new { a, b })
            .SelectMany(_ => cellCode, (a, _) => a.a.ToString() + a.b + _)
            .OrderBy(a => a);
        // Join all together
        colCode = singleChars
            .Concat(twinSingleChars)
            .Concat(tripleSingleChars)
            .Take(EmbeddedDataReader.GetInt(564))
            .ToList();
    }

    /// <summary>
    /// Passing null makes the main constructor supply its own progress reporter.
    /// </summary>
    public GridExporter(string FolderName, int CreateTablesEvery)
        : this(FolderName, CreateTablesEvery, null) { }

    public GridExporter(string FolderName, int CreateTablesEvery, BackgroundWorkerProgress bwp)
    {
        // A default reporter means Export can report progress without null checks.
        this.bwp = bwp ?? new BackgroundWorkerProgress();
        this.FolderName = FolderName;
        this.SheetNo = CreateTablesEvery;
        // Starts empty; WriteData appends each workbook path only after its package has been
        // closed.
        this.CreatedFiles2 = new List<string>();
    }
    public List<string> CreatedFiles2 { get; private set; }

    /// <summary>
    /// Builds the header from the reader's schema before any row is read, then hands WriteData a
    /// lazy row sequence, so rows are pulled from the reader while the file is being written.
    /// </summary>
    public void ExportFromReader(IDataReader reader, string tableName)
    {
        prgCount = 0;
        headerRow = CreateHeaderInfo(reader);
        var rows = Export(reader);
        WriteData(tableName, rows);
        bwp = null;
    }
    /// <summary>
    /// With bCombineResults set, each grid is written to its own workbook with a numbered suffix;
    /// otherwise all grids share one workbook with one sheet per grid.
    /// </summary>
    public void ExportGridControls(IList<GridControl> results, bool bCombineResults)
    {
        // A second-resolution timestamp keeps names from exports made at different seconds apart.
        var dstamp = DateTime.Now.ToString("_yyyyMMdd_HHmmss");
        string tableName = StringLookup.fh(69054) + dstamp;
        if (bCombineResults)
        {
            int fileNo = 1;
            foreach (GridControl result in results)
            {
                // Cleared for each grid so CreateData starts its count fresh per file.
                totRows = 0;
                var rows = CreateData(result, true);
                WriteData(tableName + StringLookup.fh(69002) + fileNo.ToString(StringLookup.fh(69005)), rows);
                fileNo++;
            }
        }
        else
        {
            WriteData(tableName, results, true);
        }

        bwp = null;
    }

    /// <summary>
    /// Same layout as ExportGridControls but exports only selected cells; in separate-file mode a
    /// grid with no selection is skipped and fileNo advances only for written files, so the numbers
    /// have no gaps.
    /// </summary>
    public void ExportSelectedGrids(IList<GridControl> results, bool bCombineResults)
    {
        var dstamp = DateTime.Now.ToString("_yyyyMMdd_HHmmss");
        string tableName = StringLookup.fh(68964) + dstamp;
        if (bCombineResults)
        {
            int fileNo = 1;
            foreach (GridControl result in results)
            {
                totRows = 0;
                if (result.SelectedCells.Count != 0)
                {
                    var rows = CreateData(result, false);
                    WriteData(tableName + StringLookup.fh(68976) + fileNo.ToString(StringLookup.fh(68979)), rows);
                    fileNo++;
                }
            }
        }
        else
        {
            WriteData(tableName, results, false);
        }

        bwp = null;
    }

    /// <summary>
    /// Writes one workbook holding one sheet per grid: the header at row 1, data from row 2, then
    /// the sheet end and the optional table part. The package is closed in finally even if writing
    /// fails, but the path is recorded only on success.
    /// </summary>
    private void WriteData(string tablename, IList<GridControl> grds, bool allCells)
    {
        string fileName = tablename + StringLookup.fh(68982);
        string path = Path.Combine(FolderName, fileName);

        Package package = Package.Open(path, FileMode.Create);

        try
        {
            // All sheet parts exist before any data is written, so sheetparts lines up index by
            // index with grds.
            var sheetparts = CreateSheets(package, grds.Count);

            for (int g = 0; g < sheetparts.Count; g++)
            {
                var grd = grds[g];
                var sheetPart = sheetparts[g];
                int tableNo = g + 1;
                var rows = CreateData(grd, allCells);

                StreamWriter writer;
                StartSheet(sheetPart, out writer);

                // r is the Excel row number; after the loop it is the last row written, e.g. three
                // data rows leave r at 4, which WriteExcelTable takes as the table's last row.
                int r = 1;
                ExportValues(writer, headerRow, r);
                foreach (var row in rows)
                {
                    r++;
                    ExportValues(writer, row, r);
                    // Flushing the package every configured number of rows writes buffered part
                    // data out periodically.
                    if (r % EmbeddedDataReader.GetInt(223) == 0)
                    {
                        package.Flush();
                    }
                }

                // PostSheetXml closes the writer, so it must come after the last row of this
                // sheet.
                PostSheetXml(sheetPart, tableNo, writer);
                WriteExcelTable(package, tableNo, r);
            }
        }
        finally
        {
            package.Close();
        }

        CreatedFiles2.Add(path);
    }

    /// <summary>
    /// Creates the workbook part and its package relationship, writes the workbook XML with one
    /// sheet entry per sheet, then adds the styles part. The returned parts are in sheet order
    /// 1..sheetCount.
    /// </summary>
    private List<PackagePart> CreateSheets(Package package, int sheetCount)
    {
        string xmlHeader = StringLookup.fh(68859);
        List<PackagePart> sheetparts = new List<PackagePart>();
        string StylesRelationshipType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";
        string WorksheetRelationshipType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
        string workbookContent = StringLookup.fh(68622);
        string worksheetMimeType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
        string WorkbookRelationshipType = @"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        Uri workbookUri = PackUriHelper.CreatePartUri(new Uri("/xl/workbook.xml", UriKind.Relative));
        string workbookMimeType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        PackagePart workbookPart = package.CreatePart(workbookUri, workbookMimeType, CompressionOption.Maximum);
        string stylesMimeType = @"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";

        // Create Document relation
        package.CreateRelationship(workbookUri, TargetMode.Internal, WorkbookRelationshipType);

        // Create Sheets and their relations
        using (StreamWriter writer = new StreamWriter(workbookPart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            writer.Write(StringLookup.fh(69267) + xmlHeader + StringLookup.fh(69195) + workbookContent + StringLookup.fh(69207));
            for (int sheet = 1; sheet <= sheetCount; sheet++)
            {
                // Each sheet gets its own part URI built from the sheet number.
                Uri workSheetUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringLookup.fh(69154), sheet), UriKind.Relative));
                PackagePart sheetPart = package.CreatePart(workSheetUri, worksheetMimeType, CompressionOption.Maximum);
                PackageRelationship sheetRelationship = workbookPart.CreateRelationship(workSheetUri, TargetMode.Internal, WorksheetRelationshipType);
                // The workbook entry carries the sheet number twice plus the relationship Id,
                // which is what links the listed sheet to its part.
                writer.Write(string.Format(StringLookup.fh(69183), sheet, sheet, sheetRelationship.Id));
                sheetparts.Add(sheetPart);
            }
            // Closes the workbook XML after the last sheet entry; disposing the writer flushes it
            // into the part.
            writer.Write(StringLookup.fh(68082));
        }

        // Styles
        Uri stylesUri = PackUriHelper.CreatePartUri(new Uri(StringLookup.fh(68039), UriKind.Relative));
        PackagePart stylesPart = package.CreatePart(stylesUri, stylesMimeType, CompressionOption.Maximum);
        workbookPart.CreateRelationship(stylesUri, TargetMode.Internal, StylesRelationshipType);
        using (StreamWriter writer = new StreamWriter(stylesPart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // Table style markup is added only when Excel tables will be created.
            string tableStyles = CreateExcelTable ? StringLookup.fh(68055) : "";
            writer.Write(StringLookup.fh(67943) + xmlHeader + StringLookup.fh(67873) + tableStyles + StringLookup.fh(67652));
        }
        return sheetparts;
    }

    /// <summary>
    /// Opens the sheet part for writing and emits the opening sheet XML; the writer is left open
    /// for ExportValues and is closed by PostSheetXml.
    /// </summary>
    private void StartSheet(PackagePart sheetPart, out StreamWriter writer)
    {
        string sheetXml = StringLookup.fh(67666);
        writer = new StreamWriter(sheetPart.GetStream(FileMode.Open, FileAccess.Write));
        writer.Write(sheetXml);
    }

    /// <summary>
    /// When tables are enabled, the relationship from the sheet to a table URI built from tableNo
    /// is created here, and its Id is placed in the sheet's closing XML; WriteExcelTable later
    /// creates the table part itself from the same tableNo.
    /// </summary>
    private void PostSheetXml(PackagePart sheetPart, int tableNo, StreamWriter writer)
    {
        string tableParts = "";
        if (CreateExcelTable)
        {
            string tableRelationshipType = StringLookup.fh(68368);
            Uri tableUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringLookup.fh(68314), tableNo), UriKind.Relative));
            PackageRelationship tableRelationship = sheetPart.CreateRelationship(tableUri, TargetMode.Internal, tableRelationshipType);
            tableParts = StringLookup.fh(68276) + tableRelationship.Id + StringLookup.fh(68252);
        }
        string sheetEnd = StringLookup.fh(68205) + tableParts + StringLookup.fh(68218);
        writer.Write(sheetEnd);
        // Closing flushes the sheet XML into its part; the writer must not be used after this.
        writer.Close();
    }

    /// <summary>
    /// Writes the table definition: a range from the first cell to lastColumn plus rowCount, e.g.
    /// three header columns and rowCount 4 give last cell "C4", followed by one tableColumn per
    /// header cell.
    /// </summary>
    private void WriteExcelTable(Package package, int tableNo, long rowCount)
    {
        if (!CreateExcelTable)
            return;
        // A table needs at least one data row
        if (rowCount == 1)
            rowCount++;
        string tableMimeType = StringLookup.fh(68167);
        Uri tableUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringLookup.fh(68109), tableNo), UriKind.Relative));
        PackagePart tablePart = package.CreatePart(tableUri, tableMimeType, CompressionOption.Maximum);
        // With zero header columns the index is -1 and the lookup throws.
        string lastColumn = colCode[headerRow.Columns.Count - 1];
        using (StreamWriter writer = new StreamWriter(tablePart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            writer.Write(string.Format(StringLookup.fh(71142), tableNo, tableNo, tableNo, lastColumn, rowCount, lastColumn, rowCount, headerRow.Columns.Count));
            int columnNo = 1;
            foreach (var col in headerRow.Columns)
            {
                // Column ids are 1-based; the names come from headerRow, so they carry the
                // renaming done by CreateHeaderInfo.
                writer.Write(string.Format(StringLookup.fh(70882), columnNo, col.CellText));
                columnNo++;
            }
            writer.Write(StringLookup.fh(70853));
        }
    }

    /// <summary>
    /// Builds the header from the reader's schema: every header cell is typed as text, and names
    /// are XML-escaped. With tables enabled, empty names become Column plus the 1-based position,
    /// and repeated names get a counter suffix; e.g. "Id", "ID", "id" give "Id", "ID2", "id3",
    /// because the dictionary ignores case.
    /// </summary>
    private ExportTable CreateHeaderInfo(IDataReader reader)
    {
        var row = new ExportTable();
        row.HasHeader = true;
        var duplicateColumnNames = new Dictionary<string,int>(StringComparer.OrdinalIgnoreCase);

        for (int z = 0; z < reader.FieldCount; z++)
        {
            var col = new ExportColumn();
            // Escaping happens before the duplicate check, so names are compared in escaped form.
            var name = SecurityElement.Escape(reader.GetName(z));
            col.SqlType = reader.GetDataTypeName(z).ToLower();
            col.ExcelType = GetExcelType(typeof(string));
            if (SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (z + 1).ToString();
                }
                //Make sure there aren't duplicates
                if (duplicateColumnNames.ContainsKey(name))
                {
                    duplicateColumnNames[name] += 1;
                }
                else
                {
                    // First occurrence stores 0 so it keeps its name; later ones count up from 1
                    // and get suffix count + 1.
                    duplicateColumnNames[name] = 0;
                }
                int namecount = duplicateColumnNames[name];
                col.CellText = namecount <= 0 ? name : name + (namecount + 1).ToString();
            }
            else
            {
                col.CellText = name;
            }
            row.Columns.Add(col);
        }
        return row;
    }

    /// <summary>
    /// Same header rules as the reader overload, applied to every column the grid reports.
    /// </summary>
    private ExportTable CreateHeaderInfo(StorageViewBase grd)
    {
        var row = new ExportTable();
        var Columns = grd.NumColumns();
        row.HasHeader = true;
        var duplicateColumnNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int z = 0; z < Columns; z++)
        {
            var col = new ExportColumn();
            var ColumnInfo = grd.GetColumnInfo(z);
            var name = SecurityElement.Escape(ColumnInfo.GetName());
            col.SqlType = ColumnInfo.GetDataTypeName().ToLower();
            col.ExcelType = GetExcelType(typeof(string));
            if (SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (z + 1).ToString();
                }
                //Make sure there aren't duplicates
                if (duplicateColumnNames.ContainsKey(name))
                {
                    duplicateColumnNames[name] += 1;
                }
                else
                {
                    duplicateColumnNames[name] = 0;
                }
                int namecount = duplicateColumnNames[name];
                col.CellText = namecount <= 0 ? name : name + (namecount + 1).ToString();
            }
            else
            {
                col.CellText = name;
            }
            row.Columns.Add(col);
        }
        return row;
    }

    /// <summary>
    /// Header for a selection: only columns that contain a selected cell, with each cell's Second
    /// value minus one used as the zero-based column index, deduplicated and sorted so columns come
    /// out left to right whatever the selection order.
    /// </summary>
    private ExportTable CreateHeaderInfo(StorageViewBase grd, IEnumerable<Matched> cells)
    {
        var columns = cells
            .Select(c => c.Second - 1)
            .Distinct()
            .OrderBy(c => c)
            .ToList();
        var row = new ExportTable();
        row.HasHeader = true;
        var duplicateColumnNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (int z in columns)
        {
            var col = new ExportColumn();
            var ColumnInfo = grd.GetColumnInfo(z);
            var name = SecurityElement.Escape(ColumnInfo.GetName());
            col.SqlType = ColumnInfo.GetDataTypeName().ToLower();
            col.ExcelType = GetExcelType(typeof(string));
            if (SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    // The fallback uses the grid position, not the position in the export:
                    // empty-named grid columns 3 and 5 become "Column3" and "Column5".
                    name = "Column" + (z + 1).ToString();
                }
                //Make sure there aren't duplicates
                if (duplicateColumnNames.ContainsKey(name))
                {
                    duplicateColumnNames[name] += 1;
                }
                else
                {
                    duplicateColumnNames[name] = 0;
                }
                int namecount = duplicateColumnNames[name];
                col.CellText = namecount <= 0 ? name : name + (namecount + 1).ToString();
            }
            else
            {
                col.CellText = name;
            }
            row.Columns.Add(col);
        }
        return row;
    }

    /// <summary>
    /// Writes one row element. A cell's reference is the letter for its index plus RowNum, e.g.
    /// index 1 in row 3 gives "B3". Cells with empty text are left out entirely, but later cells
    /// keep their own letters because z is not renumbered. The markup around the text depends on
    /// ExcelType.
    /// </summary>
    private void ExportValues(StreamWriter writer, ExportTable row, int RowNum)
    {
        writer.Write("<row r=\"" + RowNum.ToString() + "\">");
        for (int z = 0; z < row.Columns.Count; z++)
        {
            var col = row.Columns[z];
            if (col.CellText == "")
            {
                continue;
            }
            string cellCode = colCode[z];
            string excelType = col.ExcelType;
            if (excelType == "")                        // Number
            {
                writer.Write(StringLookup.fh(68460) + cellCode + RowNum.ToString() + StringLookup.fh(68467) + col.CellText + StringLookup.fh(68473));
            }
            else if (excelType == StringLookup.fh(68418))
            {
                writer.Write(StringLookup.fh(68460) + cellCode + RowNum.ToString() + StringLookup.fh(68428) + excelType + StringLookup.fh(68434));
                // Only this branch sends the text through WriteXmlText; the others write CellText
                // directly, so it must already be XML-safe when it reaches them.
                WriteXmlText(writer, col.CellText);
                writer.Write(StringLookup.fh(68444));
            }
            else if (excelType == StringLookup.fh(68394))
            {
                // Within this type code, one specific SQL type gets different cell markup from the
                // rest.
                if (col.SqlType == StringLookup.fh(68396))
                {
                    writer.Write(StringLookup.fh(68460) + cellCode + RowNum.ToString() + StringLookup.fh(68401) + col.CellText + StringLookup.fh(68473));
                }
                else
                {
                    writer.Write(StringLookup.fh(68460) + cellCode + RowNum.ToString() + StringLookup.fh(68413) + col.CellText + StringLookup.fh(68473));
                }
            }
            else
            {
                writer.Write(StringLookup.fh(68460) + cellCode + RowNum.ToString() + StringLookup.fh(68428) + excelType + StringLookup.fh(68467) + col.CellText + StringLookup.fh(68473));
            }
        }
        writer.Write("</row>");
    }

    // Writes the text, replacing characters that are not allowed in XML by an escape sequence
    private void WriteXmlText(StreamWriter writer, string text)
    {
        using (StringReader reader = new StringReader(text))
        {
            int code;
            // Read returns -1 at the end; text is handled one UTF-16 code unit at a time, so each
            // half of a surrogate pair is tested on its own.
            while ((code = reader.Read()) >= 0)
            {
                char ch = (char)code;
                // A unit is kept as is if it equals one of three configured codes or is at or
                // above a configured threshold; every other unit is written as an escape built
                // from its numeric code.
                if (ch == EmbeddedDataReader.GetInt(31) || code >= EmbeddedDataReader.GetInt(43) || ch == EmbeddedDataReader.GetInt(52) || ch == EmbeddedDataReader.GetInt(35))
                {
                    writer.Write(ch);
                }
                else
                {
                    writer.Write(StringLookup.fh(68851) + code.ToString(StringLookup.fh(68854)) + StringLookup.fh(68857));
                }
            }
        }
    }

    /// <summary>
    /// Returns hex text such as "0x0aff" for bytes 0x0A, 0xFF. Arrays over the configured length,
    /// or any array when binary export is off, yield an empty string, which ExportValues then
    /// leaves out as an empty cell.
    /// </summary>
    private string ConvertVarbinary(byte[] cellValue)
    {
        byte[] values = cellValue;
        if (values.Length > EmbeddedDataReader.GetInt(568))
        {
            return "";
        }
        if (!SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().ExportBinaryData)
        {
            return "";
        }
        StringBuilder hexString = new StringBuilder(values.Length * 2);
        for(int i = 0; i < values.Length; i++)
        {
            byte bt = values[i];
            // Two lowercase hex digits per byte, so the result has 2 + 2 × length characters.
            hexString.AppendFormat("{0:x2}", bt);
        }
        return "0x" + hexString.ToString();
    }
    /// <summary>
    /// Maps a CLR field type to a cell type code. String, Guid, byte[] and any unmatched type share
    /// the text code; a substring test on the lowercased type name runs before the floating-point
    /// check; the integer types return "", which ExportValues writes as a number. sbyte is not in
    /// the integer list and gets the text code.
    /// </summary>
    private String GetExcelType(Type columnType)
    {
        if (columnType == typeof(String) || columnType == typeof(Guid) || columnType == typeof(Byte[]))
            return StringLookup.fh(68889);
        if (columnType.Name.ToLower().Contains(StringLookup.fh(68835)) || columnType.Name.ToLower().Contains(StringLookup.fh(68840)))
            return StringLookup.fh(68845);
        if (columnType == typeof(float) || columnType == typeof(double) || columnType == typeof(Decimal))
            return StringLookup.fh(68847);
        if (columnType == typeof(bool))
            return StringLookup.fh(68849);
        if ((columnType == typeof(short)) || (columnType == typeof(int)) || (columnType == typeof(long)) || (columnType == typeof(ushort)) || (columnType == typeof(uint)) || (columnType == typeof(ulong)) || (columnType == typeof(byte)))
            return "";
        return StringLookup.fh(68889);
    }

    /// <summary>
    /// Lazy iterator: a row is read from the reader only when WriteData asks for it. Types are
    /// looked up again for every row. Progress is reported when the count is a multiple of a
    /// configured interval, checked before incrementing, so the first report comes at row 0, and
    /// once more after the last row.
    /// </summary>
    IEnumerable<ExportTable> Export(IDataReader reader)
    {
        while (reader.Read())
        {
            ExportTable row = new ExportTable();
            for (int z = 0; z < reader.FieldCount; z++)
            {
                var col = new ExportColumn();
                var dataType = reader.GetDataTypeName(z).ToLower();
                Type columnType = reader.GetFieldType(z);
                col.ExcelType = GetExcelType(columnType);
                col.SqlType = dataType;
                ExportValue(col, reader.GetValue(z), columnType);
                row.Columns.Add(col);
            }
            if (prgCount % EmbeddedDataReader.GetInt(66) == 0)
            {
                bwp.Info = @"Creating row data for Excel file - row: " + prgCount.ToString();
                bwp.ReportProgress(bwp.ProgressPercentage);
            }
            prgCount++;

            yield return row;
        }
        bwp.Info = @"Creating row data for Excel file - row: " + prgCount.ToString();
        bwp.ReportProgress(bwp.ProgressPercentage);
    }

    /// <summary>
    /// Fills CellText and may change ExcelType. Null or DBNull becomes either configured null text
    /// with its own type code, or an empty string, which drops the cell. Numeric values are written
    /// with the invariant culture, so a decimal separator is always ".".
    /// </summary>
    void ExportValue(ExportColumn col, object value, Type columnType)
    {
        if (value == null || value is DBNull)
        {
            if (SSMSToolsPackFeatures.ExcelExport.ExcelExportSettings.Instance().ReplaceNullWithNullText)
            {
                col.CellText = StringLookup.fh(68937);
                col.ExcelType = StringLookup.fh(68942);
            }
            else
            {
                col.CellText = "";
            }
            return;
        }

        // Covers the floating-point code and the integer code "", which share the same formatting
        // path.
        if ((col.ExcelType == StringLookup.fh(68952)) || (col.ExcelType == ""))
        {
            // Numbers too long for Excel are kept as text
            if (value.ToString().Replace("'", "").Length > EmbeddedDataReader.GetInt(27))
            {
                col.ExcelType = StringLookup.fh(68942);
            }
            if (columnType == typeof(decimal))
            {
                decimal cc = Convert.ToDecimal(value);
                col.CellText = cc.ToString(CultureInfo.InvariantCulture);
            }
            else if (columnType == typeof(float))
            {
                float cc = Convert.ToSingle(value);
                col.CellText = cc.ToString(CultureInfo.InvariantCulture);
            }
            else if (columnType == typeof(double))
            {
                double cc = Convert.ToDouble(value);
                col.CellText = cc.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                col.CellText = value.ToString();
            }
            return;
        }

        string temp;
        if (col.ExcelType == StringLookup.fh(68956))
        {
            // For this type code the value must be convertible to a 16-bit integer, and the cell
            // text is that integer.
            col.CellText = Convert.ToInt16(value).ToString();
        }
        else if (col.SqlType.Contains(StringLookup.fh(68958)))
        {
            DateTime datetime;
            // One SQL type is read as DateTimeOffset and converted to UTC; every other type in
            // this branch is cast straight to DateTime.
            if (col.SqlType == StringLookup.fh(68899))
            {
                datetime = ((DateTimeOffset)value).UtcDateTime;
            }
            else
            {
                datetime = (DateTime)value;
            }
            // Three cases: dates before a configured year are written as text with a fixed
            // pattern; dates below a configured tick count have a configured offset subtracted
            // from their OLE Automation serial; later dates use the serial unchanged.
            if (datetime < new DateTime(EmbeddedDataReader.GetInt(566), 1, 1))
            {
                col.ExcelType = GetExcelType(typeof(string));
                col.CellText = datetime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (datetime.Ticks < EmbeddedDataReader.GetLong(1))
            {
                col.CellText = (datetime.ToOADate() - EmbeddedDataReader.GetDouble(7)).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                col.CellText = datetime.ToOADate().ToString(CultureInfo.InvariantCulture);
            }
        }
        else if (col.SqlType == StringLookup.fh(68874))
        {
            var timeSpan = (TimeSpan)value;
            // Values under one day give ticks below a day, which ToOADate turns into a day
            // fraction, so 6 hours becomes 0.25.
            var timeSpanDateValue = new DateTime(timeSpan.Ticks);
            col.CellText = timeSpanDateValue.ToOADate().ToString(CultureInfo.InvariantCulture);
        }
        else if (columnType == typeof(byte[]))
        {
            // Only reached for non-null byte arrays, since null values return earlier.
            col.CellText = ConvertVarbinary(value as byte[]);
        }
        else
        {
            temp = value.ToString();
            // Text longer than the configured limit is cut to that many characters before
            // escaping, so the escaped text can still exceed the limit.
            if (temp.Length > EmbeddedDataReader.GetInt(567))
            {
                temp = temp.Substring(0, EmbeddedDataReader.GetInt(567));
            }
            col.CellText = SecurityElement.Escape(temp);
        }
    }
}
