/*
 * Writes tabular results, either from an IDataReader or from result grids, into spreadsheet
 * packages built with System.IO.Packaging. Each export builds a header ExportTable and then a
 * lazily produced sequence of row ExportTables, whose cells hold a type code and a text value
 * filled in by GetCellType and SetCellValue. For the single-file grid export, CreateWorkbookParts
 * first creates the workbook and one empty sheet part per grid. Each sheet then goes through
 * OpenSheet, WriteRow for the header and every row, CloseSheet, and WriteTablePart, in that order.
 * The header table, row counters and worker are instance state shared across these calls, so one
 * instance runs one export at a time.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.ExcelExport;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Text;

public partial class ExcelExporter
{
    private int rowLimit;

    /// <summary>
    /// Folder that ExportToSingleFile combines with the generated file name to form the output
    /// path.
    /// </summary>
    private string outputFolder;

    /// <summary>
    /// Cell column names indexed by zero-based column position; WriteRow and WriteTablePart index
    /// it directly, so a row or header with more columns than this list holds raises
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static IList<string> columnLetters;

    /// <summary>
    /// Receives progress from ReadRows; the public export methods set it to null when they finish.
    /// </summary>
    private Triple worker;

    /// <summary>
    /// Reset to zero before each grid's rows are requested.
    /// </summary>
    private long gridRowCount;

    /// <summary>
    /// Rows yielded so far by ReadRows; it is reset by ExportReader, and ReadRows reports it on the
    /// worker.
    /// </summary>
    private long readerRowCount;

    /// <summary>
    /// Header of the table being exported; WriteRow writes it as row 1, and CloseSheet and
    /// WriteTablePart use its column count and names.
    /// </summary>
    private ExportTable headerTable;

    /// <summary>
    /// Read from the settings once at construction; it decides whether the auxiliary part gets
    /// table content and whether CloseSheet and WriteTablePart add a table to each sheet.
    /// </summary>
    private bool createExcelTable;

    /// <summary>
    /// Full paths of the files written; ExportToSingleFile appends its path only after the package
    /// has been disposed.
    /// </summary>
    private List<string> exportedFiles;

    /// <summary>
    /// Builds the column names from the characters of one string: all single characters, then all
    /// ordered pairs, then all triples, each group sorted as strings and the whole cut to a
    /// configured count. With n characters the list holds n singles, then n² pairs, then n³ triples
    /// before the cut, so position n is the smallest two-character name.
    /// </summary>
    static ExcelExporter()
    {
        char[] letters = StringTable.fi(69287).ToCharArray();
        IEnumerable<string> singles =
            from c in letters
            select c.ToString() into s
            orderby s
            select s;
        IEnumerable<string> doubles =
            from c1 in letters
            from c2 in letters
            select c1.ToString() + c2.ToString() into s
            orderby s
            select s;
        IEnumerable<string> triples =
            from c1 in letters
            from c2 in letters
            from c3 in letters
            select c1.ToString() + c2.ToString() + c3.ToString() into s
            orderby s
            select s;
        // Concatenation keeps the groups in length order, so every single comes before every pair
        // regardless of how the sort places them.
        columnLetters = singles.Concat(doubles).Concat(triples).Take(ConstantLookup.GetInt(557)).ToList();
    }

    public List<string> ExportedFiles
    {
        get
        {
            return this.exportedFiles;
        }
        private set
        {
            this.exportedFiles = value;
        }
    }

    public ExcelExporter(string outputFolder, int rowLimit)
        : this(outputFolder, rowLimit, null)
    {
    }

    /// <summary>
    /// Uses a new Triple when no worker is passed, so ReadRows can report progress without a null
    /// check.
    /// </summary>
    public ExcelExporter(string outputFolder, int rowLimit, Triple worker)
    {
        this.rowLimit = 1048576;
        this.createExcelTable = ExcelExportSettings.GetInstance().CreateExcelTable;
        this.outputFolder = outputFolder;
        // The argument replaces the value assigned just above.
        this.rowLimit = rowLimit;
        this.worker = worker ?? new Triple();
        this.ExportedFiles = new List<string>();
    }

    /// <summary>
    /// ReadRows is an iterator, so the reader is read, and progress reported, only while the
    /// sequence passed to e is enumerated. The header is built first because the header builders
    /// read the reader's schema.
    /// </summary>
    public void ExportReader(IDataReader reader, string fileName)
    {
        IEnumerable<ExportTable> rows = null;
        this.readerRowCount = 0;
        this.headerTable = this.BuildReaderHeader(reader);
        rows = this.ReadRows(reader);
        this.e(fileName, rows);
        this.worker = null;
    }

    /// <summary>
    /// Names every file with the same timestamp taken once at the start. With filePerGrid each grid
    /// gets its own file numbered from 1 in list order; otherwise all grids become sheets of one
    /// file.
    /// </summary>
    public void ExportAllGrids(IList<GridControl> grids, bool filePerGrid)
    {
        IEnumerable<ExportTable> rows = null;
        DateTime now = DateTime.Now;
        string stamp = now.ToString(StringTable.fi(69304));
        if (filePerGrid)
        {
            int index = 1;
            foreach (GridControl grid in grids)
            {
                // Row counter restarts for each grid, so counts never carry over between files.
                this.gridRowCount = 0;
                rows = this.f(grid, true);
                this.e(string.Concat(StringTable.fi(69204), stamp, StringTable.fi(69208), index.ToString(StringTable.fi(69221))), rows);
                index++;
            }
        }
        else
        {
            this.ExportToSingleFile(string.Concat(StringTable.fi(69204), stamp), grids, true);
        }
        this.worker = null;
    }

    /// <summary>
    /// Like ExportAllGrids but exports only selected cells. In the per-file branch a grid with no
    /// selected cells is skipped without using a number, so grids with selections at positions 1
    /// and 3 produce files 1 and 2. In the single-file branch every grid becomes a sheet, with or
    /// without a selection.
    /// </summary>
    public void ExportSelectedGrids(IList<GridControl> grids, bool filePerGrid)
    {
        IEnumerable<ExportTable> rows = null;
        DateTime now = DateTime.Now;
        string stamp = now.ToString(StringTable.fi(69222));
        if (filePerGrid)
        {
            int index = 1;
            foreach (GridControl grid in grids)
            {
                this.gridRowCount = 0;
                if (grid.SelectedCells.Count != 0)
                {
                    rows = this.f(grid, false);
                    this.e(string.Concat(StringTable.fi(69234), stamp, StringTable.fi(69126), index.ToString(StringTable.fi(69123))), rows);
                    index++;
                }
            }
        }
        else
        {
            this.ExportToSingleFile(string.Concat(StringTable.fi(69234), stamp), grids, false);
        }
        this.worker = null;
    }

    /// <summary>
    /// FileMode.Create replaces any existing file with the same name. Sheet i of the package holds
    /// grids[i], with sheet numbers starting at 1.
    /// </summary>
    private void ExportToSingleFile(string name, IList<GridControl> grids, bool allCells)
    {
        string path = "";
        string fileName = name + StringTable.fi(69132);
        path = Path.Combine(this.outputFolder, fileName);
        using (Package package = Package.Open(path, FileMode.Create))
        {
            // All sheet parts and their workbook entries are created before any data is written,
            // so the loop only fills parts that already exist.
            List<PackagePart> sheetParts = this.CreateWorkbookParts(package, grids.Count);
            for (int i = 0; i < sheetParts.Count; i++)
            {
                GridControl grid = grids[i];
                PackagePart sheetPart = sheetParts[i];
                int sheetIndex = i + 1;
                // headerTable must hold this grid's header when WriteRow writes row 1 just below.
                IEnumerable<ExportTable> rows = this.f(grid, allCells);
                StreamWriter writer;
                this.OpenSheet(sheetPart, out writer);
                // Row 1 is the header and data starts at row 2, so after the loop rowIndex equals
                // the last row number, e.g. 10 data rows leave it at 11.
                int rowIndex = 1;
                this.WriteRow(writer, this.headerTable, rowIndex);
                foreach (ExportTable row in rows)
                {
                    rowIndex++;
                    this.WriteRow(writer, row, rowIndex);
                    // Flushes the package every fixed number of rows while the sheet is being
                    // written.
                    if (rowIndex % ConstantLookup.GetInt(219) == 0)
                    {
                        package.Flush();
                    }
                }
                // CloseSheet must run before WriteTablePart: it finishes the sheet XML and adds
                // the sheet's relationship to the table part that WriteTablePart then creates.
                this.CloseSheet(sheetPart, sheetIndex, writer);
                this.WriteTablePart(package, sheetIndex, rowIndex);
            }
        }
        this.ExportedFiles.Add(path);
    }

    /// <summary>
    /// Builds a header for only the selected columns. Each cell's Second() value is reduced by one
    /// to give a view column index, and the indexes are deduplicated and sorted, so columns appear
    /// in grid order whatever the selection order. Names are XML-escaped and, when tables are
    /// enabled, made unique as in BuildViewHeader.
    /// </summary>
    private ExportTable BuildSelectionHeader(StorageViewBase view, IEnumerable<TwoValues<long, int>> cells)
    {
        List<int> columnIndexes = cells.Select(x => x.Second() - 1).Distinct().OrderBy(x => x).ToList();
        ExportTable header = new ExportTable();
        header.HasTableFormat = true;
        Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (int columnIndex in columnIndexes)
        {
            ExportColumn column = new ExportColumn();
            // Header cells always get the string cell type, whatever the column's data type.
            column.CellType = this.GetCellType(typeof(string));
            IColumnInfo info = view.GetColumnInfo(columnIndex);
            // SecurityElement.Escape replaces &, <, >, quotes and apostrophes with XML entities,
            // because WriteRow writes values into XML.
            string name = SecurityElement.Escape(info.GetName());
            column.SqlType = info.GetDataTypeName().ToLower();
            if (ExcelExportSettings.GetInstance().CreateExcelTable)
            {
                // Table column names must be present and unique, so an unnamed column becomes
                // "Column" plus its one-based position, e.g. index 2 gives Column3.
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (columnIndex + 1).ToString();
                }
                // Names are counted case-insensitively: the first "Id" stays "Id", a later "id"
                // becomes "id2" and a third "ID" becomes "ID3".
                if (names.ContainsKey(name))
                {
                    names[name]++;
                }
                else
                {
                    names[name] = 0;
                }
                int count = names[name];
                column.CellValue = count <= 0 ? name : name + (count + 1).ToString();
            }
            else
            {
                column.CellValue = name;
            }
            header.Columns.Add(column);
        }
        return header;
    }

    /// <summary>
    /// Builds the header for every column of the view, in view order, with the same escaping and
    /// renaming rules as BuildSelectionHeader.
    /// </summary>
    private ExportTable BuildViewHeader(StorageViewBase view)
    {
        ExportTable header = new ExportTable();
        header.HasTableFormat = true;
        int columnCount = view.NumColumns();
        Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < columnCount; i++)
        {
            IColumnInfo info = view.GetColumnInfo(i);
            ExportColumn column = new ExportColumn();
            column.CellType = this.GetCellType(typeof(string));
            column.SqlType = info.GetDataTypeName().ToLower();
            string name = SecurityElement.Escape(info.GetName());
            if (ExcelExportSettings.GetInstance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (i + 1).ToString();
                }
                if (names.ContainsKey(name))
                {
                    names[name]++;
                }
                else
                {
                    names[name] = 0;
                }
                int count = names[name];
                column.CellValue = count <= 0 ? name : name + (count + 1).ToString();
            }
            else
            {
                column.CellValue = name;
            }
            header.Columns.Add(column);
        }
        return header;
    }

    /// <summary>
    /// Builds the header from the reader's schema, one column per field, with the same escaping and
    /// renaming rules as the grid headers.
    /// </summary>
    private ExportTable BuildReaderHeader(IDataReader reader)
    {
        ExportTable header = new ExportTable();
        header.HasTableFormat = true;
        Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            ExportColumn column = new ExportColumn();
            column.CellType = this.GetCellType(typeof(string));
            column.SqlType = reader.GetDataTypeName(i).ToLower();
            string name = SecurityElement.Escape(reader.GetName(i));
            if (ExcelExportSettings.GetInstance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (i + 1).ToString();
                }
                if (names.ContainsKey(name))
                {
                    names[name]++;
                }
                else
                {
                    names[name] = 0;
                }
                int count = names[name];
                column.CellValue = count <= 0 ? name : name + (count + 1).ToString();
            }
            else
            {
                column.CellValue = name;
            }
            header.Columns.Add(column);
        }
        return header;
    }

    /// <summary>
    /// Lazily turns each reader row into an ExportTable, taking the cell type from the field's CLR
    /// type and the value from SetCellValue. Nothing is read until the result is enumerated.
    /// </summary>
    private IEnumerable<ExportTable> ReadRows(IDataReader reader)
    {
        while (reader.Read())
        {
            ExportTable row = new ExportTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                ExportColumn column = new ExportColumn();
                Type fieldType = reader.GetFieldType(i);
                string sqlType = reader.GetDataTypeName(i).ToLower();
                column.CellType = this.GetCellType(fieldType);
                column.SqlType = sqlType;
                this.SetCellValue(column, reader.GetValue(i), fieldType);
                row.Columns.Add(column);
            }
            // The check runs before the counter is incremented, so the first row, at count 0,
            // always triggers a report.
            if (this.readerRowCount % ConstantLookup.GetInt(63) == 0L)
            {
                this.worker.g = string.Concat(StringTable.fi(67374), this.readerRowCount.ToString());
                this.worker.ReportProgress(this.worker.i);
            }
            this.readerRowCount++;
            yield return row;
        }
        // A final report after the last row gives the total count, even when it is not a multiple
        // of the reporting interval.
        this.worker.g = string.Concat(StringTable.fi(67374), this.readerRowCount.ToString());
        this.worker.ReportProgress(this.worker.i);
    }

    /// <summary>
    /// Fills CellValue, and sometimes changes CellType, from a raw value. The branches are tried in
    /// order: null, the numeric types that GetCellType marked, a fixed type code, date-like SQL
    /// types, time, binary, then plain text.
    /// </summary>
    private void SetCellValue(ExportColumn column, object value, Type valueType)
    {
        if (value == null || value is DBNull)
        {
            if (ExcelExportSettings.GetInstance().ReplaceNullWithNullText)
            {
                column.CellValue = StringTable.fi(69145);
                column.CellType = StringTable.fi(69156);
                return;
            }
            // An empty value makes WriteRow skip the cell, leaving it blank.
            column.CellValue = "";
            return;
        }
        // An empty CellType is what GetCellType returns for integer types.
        if (column.CellType == StringTable.fi(69166) || column.CellType == "")
        {
            // A value whose text, after one substring is removed, is longer than a configured
            // length gets the same cell type as the null placeholder.
            if (value.ToString().Replace(StringTable.fi(69160), "").Length > ConstantLookup.GetInt(24))
            {
                column.CellType = StringTable.fi(69156);
            }
            if (valueType == typeof(decimal))
            {
                // Invariant culture always writes the decimal separator as '.', whatever the
                // user's locale.
                column.CellValue = Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            if (valueType == typeof(float))
            {
                column.CellValue = Convert.ToSingle(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            if (valueType == typeof(double))
            {
                column.CellValue = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            column.CellValue = value.ToString();
            return;
        }
        if (column.CellType == StringTable.fi(69162))
        {
            // Convert.ToInt16 gives numeric text such as "1" for true, and throws
            // OverflowException for values outside the Int16 range.
            column.CellValue = Convert.ToInt16(value).ToString();
            return;
        }
        if (column.SqlType.Contains(StringTable.fi(69172)))
        {
            DateTime date;
            if (column.SqlType == StringTable.fi(69171))
            {
                // UtcDateTime converts to UTC and drops the offset, so 10:00 +02:00 is stored as
                // 08:00.
                date = ((DateTimeOffset)value).UtcDateTime;
            }
            else
            {
                date = (DateTime)value;
            }
            // Dates before a configured year are written as formatted text with the string cell
            // type instead of a number.
            if (date < new DateTime(ConstantLookup.GetInt(559), 1, 1))
            {
                column.CellType = this.GetCellType(typeof(string));
                column.CellValue = date.ToString(StringTable.fi(69568));
                return;
            }
            if (date.Ticks < ConstantLookup.GetLong(1))
            {
                column.CellValue = (date.ToOADate() - ConstantLookup.GetDouble(7)).ToString(CultureInfo.InvariantCulture);
                return;
            }
            // ToOADate counts days since 1899-12-30 with the time as a fraction, e.g. 2000-01-01
            // 12:00 becomes 36526.5.
            column.CellValue = date.ToOADate().ToString(CultureInfo.InvariantCulture);
            return;
        }
        if (column.SqlType == StringTable.fi(69592))
        {
            TimeSpan time = (TimeSpan)value;
            // The TimeSpan's ticks become a DateTime less than one day after DateTime.MinValue,
            // which ToOADate treats as a time only and returns as a fraction of a day, e.g. 06:00
            // gives 0.25.
            DateTime timeAsDate = new DateTime(time.Ticks);
            column.CellValue = timeAsDate.ToOADate().ToString(CultureInfo.InvariantCulture);
            return;
        }
        if (valueType == typeof(byte[]))
        {
            column.CellValue = this.FormatBinary(value as byte[]);
            return;
        }
        // Text is cut to a configured length before it is escaped, so no entity is split, though
        // the escaped result can be longer than the limit.
        string text = value.ToString();
        if (text.Length > ConstantLookup.GetInt(560))
        {
            text = text.Substring(0, ConstantLookup.GetInt(560));
        }
        text = SecurityElement.Escape(text);
        column.CellValue = text;
    }

    /// <summary>
    /// Returns an empty string, which leaves the cell blank, when the data is longer than a
    /// configured size or binary export is turned off. Otherwise it returns a fixed prefix followed
    /// by each byte in turn, formatted with one format string.
    /// </summary>
    private string FormatBinary(byte[] data)
    {
        if (data.Length > ConstantLookup.GetInt(561))
        {
            return "";
        }
        if (!ExcelExportSettings.GetInstance().ExportBinaryData)
        {
            return "";
        }
        StringBuilder hex = new StringBuilder(data.Length * 2);
        foreach (byte value in data)
        {
            hex.AppendFormat(StringTable.fi(69607), value);
        }
        return StringTable.fi(69612) + hex.ToString();
    }

    /// <summary>
    /// Maps a CLR type to the cell type code stored on ExportColumn. Type-name matches are checked
    /// before the floating-point, bool and integer checks. Integer types get an empty code, and any
    /// type not listed, sbyte among them, gets the same code as string.
    /// </summary>
    private string GetCellType(Type type)
    {
        if (type == typeof(string) || type == typeof(Guid) || type == typeof(byte[]))
        {
            return StringTable.fi(69609);
        }
        if (type.Name.ToLower().Contains(StringTable.fi(69619)) || type.Name.ToLower().Contains(StringTable.fi(69630)))
        {
            return StringTable.fi(69509);
        }
        if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
        {
            return StringTable.fi(69511);
        }
        if (type == typeof(bool))
        {
            return StringTable.fi(69505);
        }
        if (type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong) || type == typeof(byte))
        {
            return "";
        }
        return StringTable.fi(69609);
    }

    /// <summary>
    /// Copies text one char at a time. Chars at or above a threshold, one listed code, '\n' and
    /// '\r' pass through unchanged; every other char is replaced by an escape built from its
    /// numeric code, since raw control chars are not allowed in the sheet XML.
    /// </summary>
    private void WriteXmlText(StreamWriter writer, string text)
    {
        using (StringReader reader = new StringReader(text))
        {
            int code;
            while ((code = reader.Read()) >= 0)
            {
                char ch = (char)code;
                if (code >= ConstantLookup.GetInt(40) || ch == ConstantLookup.GetInt(49) || ch == '\n' || ch == '\r')
                {
                    writer.Write(ch);
                    continue;
                }
                writer.Write(StringTable.fi(69507) + code.ToString(StringTable.fi(69516)) + StringTable.fi(69513));
            }
        }
    }

    /// <summary>
    /// Creates the workbook part, a package-level relationship to it, and one sheet part per sheet,
    /// each linked from the workbook and listed in the workbook XML with its number and
    /// relationship Id. It then adds an auxiliary part, also linked from the workbook, whose
    /// content includes extra table text only when createExcelTable is set. All parts use maximum
    /// compression.
    /// </summary>
    private List<PackagePart> CreateWorkbookParts(Package package, int sheetCount)
    {
        string namespaces = StringTable.fi(69515);
        string workbookBody = StringTable.fi(69399);
        string workbookContentType = StringTable.fi(67795);
        string sheetContentType = StringTable.fi(69453);
        string auxContentType = StringTable.fi(68049);
        string documentRelationship = StringTable.fi(67766);
        string sheetRelationship = StringTable.fi(67587);
        string auxRelationship = StringTable.fi(67998);
        Uri workbookUri = PackUriHelper.CreatePartUri(new Uri(StringTable.fi(67748), UriKind.Relative));
        PackagePart workbookPart = package.CreatePart(workbookUri, workbookContentType, CompressionOption.Maximum);
        package.CreateRelationship(workbookUri, TargetMode.Internal, documentRelationship);
        List<PackagePart> sheetParts = new List<PackagePart>();
        using (StreamWriter writer = new StreamWriter(workbookPart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            writer.Write(string.Concat(new string[] { StringTable.fi(67939), namespaces, StringTable.fi(67867), workbookBody, StringTable.fi(67887) }));
            // Sheet numbers start at 1 so that they match the sheetIndex used later by CloseSheet
            // and WriteTablePart.
            for (int i = 1; i <= sheetCount; i++)
            {
                Uri sheetUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringTable.fi(67888), i), UriKind.Relative));
                PackagePart sheetPart = package.CreatePart(sheetUri, sheetContentType, CompressionOption.Maximum);
                PackageRelationship relationship = workbookPart.CreateRelationship(sheetUri, TargetMode.Internal, sheetRelationship);
                writer.Write(string.Format(StringTable.fi(68311), i, i, relationship.Id));
                sheetParts.Add(sheetPart);
            }
            writer.Write(StringTable.fi(68224));
        }
        Uri auxUri = PackUriHelper.CreatePartUri(new Uri(StringTable.fi(68255), UriKind.Relative));
        PackagePart auxPart = package.CreatePart(auxUri, auxContentType, CompressionOption.Maximum);
        workbookPart.CreateRelationship(auxUri, TargetMode.Internal, auxRelationship);
        using (StreamWriter writer = new StreamWriter(auxPart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            string tableContent = this.createExcelTable ? StringTable.fi(68271) : "";
            writer.Write(string.Concat(new string[] { StringTable.fi(68223), namespaces, StringTable.fi(68145), tableContent, StringTable.fi(68370) }));
        }
        // Parts come back in sheet order; ExportToSingleFile pairs them with grids by position.
        return sheetParts;
    }

    /// <summary>
    /// The writer is left open so WriteRow can append rows; the caller must finish it with
    /// CloseSheet, which writes the closing XML and closes the stream.
    /// </summary>
    private void OpenSheet(PackagePart sheetPart, out StreamWriter writer)
    {
        string sheetStart = StringTable.fi(68384);
        writer = new StreamWriter(sheetPart.GetStream(FileMode.Open, FileAccess.Write));
        writer.Write(sheetStart);
    }

    /// <summary>
    /// Writes one row element. Each non-empty cell gets a reference made from the column name at
    /// its position and the row number; for example position 0 on row 5 gives the first entry of
    /// columnLetters followed by "5". Skipped cells do not shift later cells, because the name
    /// comes from the position, not from a running count.
    /// </summary>
    private void WriteRow(StreamWriter writer, ExportTable row, int rowIndex)
    {
        writer.Write(StringTable.fi(66678) + rowIndex.ToString() + StringTable.fi(66681));
        for (int i = 0; i < row.Columns.Count; i++)
        {
            ExportColumn column = row.Columns[i];
            if (column.CellValue == "")
            {
                continue;
            }
            string cellName = columnLetters[i];
            string cellType = column.CellType;
            if (cellType == "")
            {
                // An empty type code writes the value without a type attribute; this is the case
                // for integer columns.
                writer.Write(string.Concat(new string[] { StringTable.fi(66682), cellName, rowIndex.ToString(), StringTable.fi(66563), column.CellValue, StringTable.fi(66569) }));
            }
            else if (cellType == StringTable.fi(66576))
            {
                writer.Write(string.Concat(new string[] { StringTable.fi(66682), cellName, rowIndex.ToString(), StringTable.fi(66586), cellType, StringTable.fi(66592) }));
                // Text of this type goes through WriteXmlText so control chars are escaped. Values
                // in the other branches are written as they are, so they must already be valid
                // XML.
                this.WriteXmlText(writer, column.CellValue);
                writer.Write(StringTable.fi(66602));
            }
            else if (cellType == StringTable.fi(66616))
            {
                // For this type the SQL type picks which of two fixed cell forms is written.
                if (column.SqlType == StringTable.fi(66618))
                {
                    writer.Write(string.Concat(new string[] { StringTable.fi(66682), cellName, rowIndex.ToString(), StringTable.fi(67009), column.CellValue, StringTable.fi(66569) }));
                }
                else
                {
                    writer.Write(string.Concat(new string[] { StringTable.fi(66682), cellName, rowIndex.ToString(), StringTable.fi(67029), column.CellValue, StringTable.fi(66569) }));
                }
            }
            else
            {
                writer.Write(string.Concat(new string[] { StringTable.fi(66682), cellName, rowIndex.ToString(), StringTable.fi(66586), cellType, StringTable.fi(66563), column.CellValue, StringTable.fi(66569) }));
            }
        }
        writer.Write(StringTable.fi(67033));
    }

    /// <summary>
    /// When tables are enabled and the header has columns, adds a relationship from the sheet to a
    /// table part for this sheet index and places a reference with its Id before the closing XML.
    /// WriteTablePart checks the same condition, so the relationship and the table part are created
    /// together or not at all.
    /// </summary>
    private void CloseSheet(PackagePart sheetPart, int sheetIndex, StreamWriter writer)
    {
        string tablePart = "";
        if (this.createExcelTable && this.headerTable.Columns.Count > 0)
        {
            string tableRelationship = StringTable.fi(67046);
            Uri tableUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringTable.fi(66984), sheetIndex), UriKind.Relative));
            PackageRelationship relationship = sheetPart.CreateRelationship(tableUri, TargetMode.Internal, tableRelationship);
            tablePart = StringTable.fi(66882) + relationship.Id + StringTable.fi(66922);
        }
        string sheetEnd = StringTable.fi(66821) + tablePart + StringTable.fi(66824);
        writer.Write(sheetEnd);
        writer.Close();
    }

    /// <summary>
    /// Creates the table part for one sheet. Its range ends at the last header column and at
    /// rowCount, and it lists each header name with a one-based id. The names are unique because
    /// the header builders rename duplicates whenever this setting is on.
    /// </summary>
    private void WriteTablePart(Package package, int sheetIndex, long rowCount)
    {
        if (!this.createExcelTable || this.headerTable.Columns.Count == 0)
        {
            return;
        }
        // A sheet with only a header row has rowCount 1, which is raised to 2 so the table range
        // spans at least one data row.
        if (rowCount == 1)
        {
            rowCount++;
        }
        string contentType = StringTable.fi(66847);
        Uri tableUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringTable.fi(67301), sheetIndex), UriKind.Relative));
        PackagePart tablePart = package.CreatePart(tableUri, contentType, CompressionOption.Maximum);
        // The last column name comes from the header's column count, e.g. 3 columns give the third
        // entry of columnLetters.
        string lastColumn = columnLetters[this.headerTable.Columns.Count - 1];
        using (StreamWriter writer = new StreamWriter(tablePart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            object[] values = new object[8];
            values[0] = sheetIndex;
            values[1] = sheetIndex;
            values[2] = sheetIndex;
            values[3] = lastColumn;
            values[4] = rowCount;
            values[5] = lastColumn;
            values[6] = rowCount;
            values[7] = this.headerTable.Columns.Count;
            writer.Write(string.Format(StringTable.fi(67324), values));
            int columnNumber = 1;
            foreach (ExportColumn column in this.headerTable.Columns)
            {
                writer.Write(string.Format(StringTable.fi(67568), columnNumber, column.CellValue));
                columnNumber++;
            }
            writer.Write(StringTable.fi(67485));
        }
    }

    /// <summary>
    /// One row of cells, or a header; Columns is created in the constructor, so it is never null on
    /// a new instance.
    /// </summary>
    public class ExportTable
    {
        public bool HasTableFormat;

        public List<ExportColumn> Columns;

        public ExportTable()
        {
            this.Columns = new List<ExportColumn>();
        }
    }

    /// <summary>
    /// One cell. An empty CellType marks an integer value written without a type attribute, an
    /// empty CellValue makes WriteRow skip the cell, and SqlType holds the lowercased database type
    /// name that SetCellValue and WriteRow check.
    /// </summary>
    public class ExportColumn
    {
        public string CellType;

        public string SqlType;

        public string CellValue;
    }
}
