/*
 * Writes query results, or the grids' cells, into spreadsheet packages built with
 * System.IO.Packaging: a workbook part that lists one sheet part per grid, a styles part, and a
 * table part per sheet when the table setting is on. A header row comes from column metadata, and
 * data rows come lazily from an IDataReader or a grid. SetCellValue turns each value into text,
 * based on the cell type that GetCellType chose. WriteRow writes one row as sheet markup, naming
 * cells through a static column-letter list that is built once for the type. In a multi-sheet
 * file, CreateWorkbookParts runs first, then for each sheet OpenSheetWriter, WriteRow for the
 * header and rows, CloseSheetWriter and WriteTablePart; each finished path goes into
 * GeneratedFiles.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Security;
using System.Text;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.ExcelExport;

public partial class SpreadsheetExporter
{
    private int _fileCount;
    private string _outputFolder;
    /// <summary>
    /// Maps a zero-based column index to its letter name; shared by every instance and filled by
    /// the static constructor.
    /// </summary>
    private static IList<string> _columnLetters;
    private ExportProgress _progress;
    private long _gridRowCount;
    private long _readerRowCount;
    /// <summary>
    /// Header row shared across the write steps: WriteRow writes it as row 1, and CloseSheetWriter
    /// and WriteTablePart read its column count and names.
    /// </summary>
    private C13ExportTable _header;
    /// <summary>
    /// Snapshot of the table setting, taken at construction; the header builders instead read the
    /// setting live at each call.
    /// </summary>
    private bool _createExcelTable = ExcelExportSettings.Instance().CreateExcelTable;
    /// <summary>
    /// Full paths of the files this instance has finished writing, added only after their package
    /// is closed.
    /// </summary>
    public List<string> GeneratedFiles { get; private set; }

    /// <summary>
    /// Builds all one-, two- and three-character combinations of the source characters, sorts each
    /// group on its own and concatenates them, so every single-character name comes before any
    /// two-character name. The list is then cut to a fixed length, and an index at or past that
    /// length cannot be named.
    /// </summary>
    static SpreadsheetExporter()
    {
        char[] letters = StringTable.fh(90913).ToCharArray();
        var single = from c in letters
                     select c.ToString() into s
                     orderby s
                     select s;
        var pairs = from a in letters
                    from b in letters
                    select a.ToString() + b.ToString() into s
                    orderby s
                    select s;
        var triples = from a in letters
                      from b in letters
                      from c in letters
                      select a.ToString() + b.ToString() + c.ToString() into s
                      orderby s
                      select s;
        _columnLetters = single
            .Concat(pairs)
            .Concat(triples)
            .Take(TableAccessor.IntAt(557))
            .ToList();
    }

    public SpreadsheetExporter(string outputFolder, int fileCount)
        : this(outputFolder, fileCount, null)
    {
    }

    /// <summary>
    /// A null progress object is replaced by a new ExportProgress, so the reporting calls in
    /// ReadRows can use _progress without a null check.
    /// </summary>
    public SpreadsheetExporter(string outputFolder, int fileCount, ExportProgress progress)
    {
        _outputFolder = outputFolder;
        _fileCount = fileCount;
        _progress = progress ?? new ExportProgress();
        GeneratedFiles = new List<string>();
    }

    /// <summary>
    /// The header is built before any row is read, because ReadRows is an iterator and only pulls
    /// from the reader as WriteWorkbook consumes it; the reader must stay open until that call
    /// returns.
    /// </summary>
    public void ExportReader(IDataReader reader, string fileName)
    {
        _readerRowCount = 0;
        _header = this.BuildHeaderFromReader(reader);
        IEnumerable<C13ExportTable> rows = this.ReadRows(reader);
        this.WriteWorkbook(fileName, rows);
        // Progress is cleared once the export ends, so later reporting through this instance would
        // find it null.
        _progress = null;
    }

    /// <summary>
    /// Writes either one file holding one sheet per grid, or one file per grid; all files share one
    /// timestamp, taken once from DateTime.Now.
    /// </summary>
    public void ExportGrids(IList<GridControl> grids, bool separateFiles)
    {
        DateTime now = DateTime.Now;
        string stamp = now.ToString(StringTable.fh(90938));
        if (!separateFiles)
        {
            this.WriteGridsToSingleFile(string.Concat(StringTable.fh(90958), stamp), grids, true);
        }
        else
        {
            int fileNumber = 1;
            foreach (GridControl grid in grids)
            {
                // The grid row counter is reset so that each grid's file starts counting from
                // zero.
                _gridRowCount = 0;
                IEnumerable<C13ExportTable> rows = this.ReadGridRows(grid, true);
                this.WriteWorkbook(string.Concat(StringTable.fh(90958), stamp, StringTable.fh(90970), fileNumber.ToString(StringTable.fh(90975))), rows);
                fileNumber = fileNumber + 1;
            }
        }
        _progress = null;
    }

    /// <summary>
    /// Like ExportGrids, but only for selected cells. In separate-file mode a grid with no
    /// selection is skipped without using a number, so grids A (selected), B (none) and C
    /// (selected) give files numbered 1 and 2.
    /// </summary>
    public void ExportSelectedCells(IList<GridControl> grids, bool separateFiles)
    {
        DateTime now = DateTime.Now;
        string stamp = now.ToString(StringTable.fh(90976));
        if (!separateFiles)
        {
            this.WriteGridsToSingleFile(string.Concat(StringTable.fh(90996), stamp), grids, false);
        }
        else
        {
            int fileNumber = 1;
            foreach (GridControl grid in grids)
            {
                _gridRowCount = 0;
                if (grid.SelectedCells.Count != 0)
                {
                    IEnumerable<C13ExportTable> rows = this.ReadGridRows(grid, false);
                    this.WriteWorkbook(string.Concat(StringTable.fh(90996), stamp, StringTable.fh(90752), fileNumber.ToString(StringTable.fh(90757))), rows);
                    fileNumber = fileNumber + 1;
                }
            }
        }
        _progress = null;
    }

    /// <summary>
    /// FileMode.Create replaces any file already at the path. The whole package is disposed before
    /// the path is recorded.
    /// </summary>
    private void WriteGridsToSingleFile(string baseName, IList<GridControl> grids, bool allCells)
    {
        string path = "";
        string fileName = string.Concat(baseName, StringTable.fh(90758));
        path = Path.Combine(_outputFolder, fileName);
        using (Package package = Package.Open(path, FileMode.Create))
        {
            // All sheet parts are created up front, one per grid, so the workbook can list them
            // before any sheet content exists; with zero grids the loop below never runs.
            List<PackagePart> sheets = this.CreateWorkbookParts(package, grids.Count);
            for (int i = 0; i < sheets.Count; i++)
            {
                GridControl grid = grids[i];
                PackagePart sheet = sheets[i];
                int sheetNumber = i + 1;
                IEnumerable<C13ExportTable> rows = this.ReadGridRows(grid, allCells);
                StreamWriter writer;
                this.OpenSheetWriter(sheet, out writer);
                // Row 1 is the header, so data rows are numbered from 2. After the loop rowNumber
                // is the last row written, header included, and this is the row count passed to
                // WriteTablePart.
                int rowNumber = 1;
                this.WriteRow(writer, _header, rowNumber);
                foreach (C13ExportTable row in rows)
                {
                    rowNumber = rowNumber + 1;
                    this.WriteRow(writer, row, rowNumber);
                    // Flushes the package every fixed number of rows while a sheet is being
                    // written.
                    if (rowNumber % TableAccessor.IntAt(219) == 0)
                    {
                        package.Flush();
                    }
                }
                this.CloseSheetWriter(sheet, sheetNumber, writer);
                // Must follow CloseSheetWriter: that call adds the sheet's relationship to a
                // table, and this one creates the table part for the same sheet number.
                this.WriteTablePart(package, sheetNumber, rowNumber);
            }
        }
        GeneratedFiles.Add(path);
    }

    /// <summary>
    /// Builds a header from only the columns that hold selected cells. Second is taken as
    /// one-based, so cells with Second 3, 1 and 3 give the sorted distinct columns [0, 2]. A
    /// missing name falls back to the grid column number, not the header position.
    /// </summary>
    private C13ExportTable BuildHeaderFromCells(StorageViewBase view, IEnumerable<ColumnInfo2> cells)
    {
        List<int> columns = cells
            .Select(c => c.Second - 1)
            .Distinct()
            .OrderBy(c => c)
            .ToList();
        C13ExportTable header = new C13ExportTable();
        header.IncludeHeader = true;
        // Names are compared case-insensitively and after XML escaping. With tables on, the names
        // Id, id, Id become Id, id2 and Id3.
        Dictionary<string, int> seen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (int column in columns)
        {
            IColumnInfo info = view.GetColumnInfo(column);
            C13ExportColumn headerColumn = new C13ExportColumn();
            headerColumn.CellType = this.GetCellType(typeof(string));
            headerColumn.SqlTypeName = info.GetDataTypeName().ToLower();
            string name = SecurityElement.Escape(info.GetName());
            // Names are only made unique when the table setting is on, since each table column
            // needs its own name; otherwise names are kept as given, duplicates and empty names
            // included.
            if (ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (column + 1).ToString();
                }
                if (seen.ContainsKey(name))
                {
                    seen[name] = seen[name] + 1;
                }
                else
                {
                    seen[name] = 0;
                }
                int count = seen[name];
                // The first time a name is seen its count is 0 and it is kept as is; the nth
                // repeat gets the suffix n+1.
                headerColumn.ColumnName = count <= 0 ? name : name + (count + 1).ToString();
            }
            else
            {
                headerColumn.ColumnName = name;
            }
            header.Columns.Add(headerColumn);
        }
        return header;
    }

    /// <summary>
    /// Same naming rules as BuildHeaderFromCells, but for every column in the view; a missing name
    /// uses the column's 1-based position.
    /// </summary>
    private C13ExportTable BuildHeaderFromView(StorageViewBase view)
    {
        C13ExportTable header = new C13ExportTable();
        header.IncludeHeader = true;
        Dictionary<string, int> seen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        int columnCount = view.NumColumns();
        for (int i = 0; i < columnCount; i++)
        {
            IColumnInfo info = view.GetColumnInfo(i);
            C13ExportColumn headerColumn = new C13ExportColumn();
            headerColumn.CellType = this.GetCellType(typeof(string));
            headerColumn.SqlTypeName = info.GetDataTypeName().ToLower();
            string name = SecurityElement.Escape(info.GetName());
            if (ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (i + 1).ToString();
                }
                if (seen.ContainsKey(name))
                {
                    seen[name] = seen[name] + 1;
                }
                else
                {
                    seen[name] = 0;
                }
                int count = seen[name];
                headerColumn.ColumnName = count <= 0 ? name : name + (count + 1).ToString();
            }
            else
            {
                headerColumn.ColumnName = name;
            }
            header.Columns.Add(headerColumn);
        }
        return header;
    }

    /// <summary>
    /// Same naming rules again, using the reader's field names and SQL type names. Every header
    /// cell gets the string cell type, so the header always writes as text.
    /// </summary>
    private C13ExportTable BuildHeaderFromReader(IDataReader reader)
    {
        C13ExportTable header = new C13ExportTable();
        header.IncludeHeader = true;
        Dictionary<string, int> seen = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            C13ExportColumn headerColumn = new C13ExportColumn();
            headerColumn.CellType = this.GetCellType(typeof(string));
            headerColumn.SqlTypeName = reader.GetDataTypeName(i).ToLower();
            string name = SecurityElement.Escape(reader.GetName(i));
            if (ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (i + 1).ToString();
                }
                if (seen.ContainsKey(name))
                {
                    seen[name] = seen[name] + 1;
                }
                else
                {
                    seen[name] = 0;
                }
                int count = seen[name];
                headerColumn.ColumnName = count <= 0 ? name : name + (count + 1).ToString();
            }
            else
            {
                headerColumn.ColumnName = name;
            }
            header.Columns.Add(headerColumn);
        }
        return header;
    }

    /// <summary>
    /// Lazy iterator: each Read happens only when the consumer asks for the next row. The SQL type
    /// name and CLR field type are read for each field of each row.
    /// </summary>
    private IEnumerable<C13ExportTable> ReadRows(IDataReader reader)
    {
        while (reader.Read())
        {
            C13ExportTable row = new C13ExportTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                C13ExportColumn cell = new C13ExportColumn();
                string dataTypeName = reader.GetDataTypeName(i).ToLower();
                Type fieldType = reader.GetFieldType(i);
                cell.SqlTypeName = dataTypeName;
                cell.CellType = this.GetCellType(fieldType);
                this.SetCellValue(cell, reader.GetValue(i), fieldType);
                row.Columns.Add(cell);
            }
            // The count is checked before it is incremented, so a report goes out for the very
            // first row and then every fixed number of rows after it.
            if (_readerRowCount % TableAccessor.IntAt(63) == 0)
            {
                _progress.g = string.Concat(StringTable.fh(93608), _readerRowCount.ToString());
                _progress.ReportProgress(_progress.i);
            }
            _readerRowCount = _readerRowCount + 1;
            yield return row;
        }
        // The final report gives the full row count, but it runs only if the consumer enumerates
        // to the end.
        _progress.g = string.Concat(StringTable.fh(93608), _readerRowCount.ToString());
        _progress.ReportProgress(_progress.i);
    }

    /// <summary>
    /// ColumnName carries the formatted cell value here, not a name. The branches run in order, and
    /// the first that matches sets the value and returns.
    /// </summary>
    private void SetCellValue(C13ExportColumn cell, object value, Type fieldType)
    {
        // Null and DBNull become either placeholder text with its own cell type, or an empty
        // value; WriteRow writes no cell at all for an empty value.
        if (value == null || value is DBNull)
        {
            if (ExcelExportSettings.Instance().ReplaceNullWithNullText)
            {
                cell.CellType = StringTable.fh(90782);
                cell.ColumnName = StringTable.fh(90779);
                return;
            }
            cell.ColumnName = "";
            return;
        }

        // The empty cell type is the one GetCellType returns for integer types. A value that,
        // after a substring is removed, is longer than a fixed limit is switched to another cell
        // type.
        if (cell.CellType == StringTable.fh(90792) || cell.CellType == "")
        {
            if (value.ToString().Replace(StringTable.fh(90794), "").Length > TableAccessor.IntAt(24))
            {
                cell.CellType = StringTable.fh(90782);
            }
            if (fieldType == typeof(decimal))
            {
                // Invariant culture keeps '.' as the decimal separator, so 1.5 stays "1.5" even
                // where the current culture would print "1,5".
                cell.ColumnName = Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            if (fieldType == typeof(float))
            {
                cell.ColumnName = Convert.ToSingle(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            if (fieldType == typeof(double))
            {
                cell.ColumnName = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            cell.ColumnName = value.ToString();
            return;
        }

        if (cell.CellType == StringTable.fh(90796))
        {
            cell.ColumnName = Convert.ToInt16(value).ToString();
            return;
        }

        // Date-like SQL types are stored as OLE Automation date numbers. The offset type is
        // converted to its UTC DateTime first, so its stored offset is dropped.
        if (cell.SqlTypeName.Contains(StringTable.fh(90798)))
        {
            DateTime date;
            if (cell.SqlTypeName == StringTable.fh(90805))
            {
                DateTimeOffset offset = (DateTimeOffset)value;
                date = offset.UtcDateTime;
            }
            else
            {
                date = (DateTime)value;
            }
            // Dates before a cutoff year are written as formatted text with the string cell type,
            // not as a number.
            if (date < new DateTime(TableAccessor.IntAt(559), 1, 1))
            {
                cell.CellType = this.GetCellType(typeof(string));
                cell.ColumnName = date.ToString(StringTable.fh(90818));
                return;
            }
            // Dates with ticks below a fixed threshold have a constant subtracted from their OLE
            // date value; later dates are written as is.
            if (date.Ticks < TableAccessor.LongAt(1))
            {
                cell.ColumnName = (date.ToOADate() - TableAccessor.DoubleAt(7)).ToString(CultureInfo.InvariantCulture);
                return;
            }
            cell.ColumnName = date.ToOADate().ToString(CultureInfo.InvariantCulture);
            return;
        }

        if (cell.SqlTypeName == StringTable.fh(90842))
        {
            TimeSpan time = (TimeSpan)value;
            // A TimeSpan under one day becomes a DateTime whose ticks are below one day, and
            // ToOADate treats that as a time only, so 06:00:00 gives 0.25.
            DateTime timeOfDay = new DateTime(time.Ticks);
            cell.ColumnName = timeOfDay.ToOADate().ToString(CultureInfo.InvariantCulture);
            return;
        }

        if (fieldType == typeof(byte[]))
        {
            cell.ColumnName = this.FormatBinary(value as byte[]);
            return;
        }

        // Any other value becomes text, cut to a fixed maximum length and then XML-escaped. The
        // escaping comes after the cut, so the escaped text can be longer than the limit.
        string text = value.ToString();
        if (text.Length > TableAccessor.IntAt(560))
        {
            text = text.Substring(0, TableAccessor.IntAt(560));
        }
        text = SecurityElement.Escape(text);
        cell.ColumnName = text;
    }

    /// <summary>
    /// Returns an empty string, which WriteRow skips, when the array is longer than a fixed limit
    /// or binary export is off. Otherwise each byte is formatted in turn, and a prefix is put in
    /// front.
    /// </summary>
    private string FormatBinary(byte[] bytes)
    {
        if (bytes.Length > TableAccessor.IntAt(561))
        {
            return "";
        }
        if (!ExcelExportSettings.Instance().ExportBinaryData)
        {
            return "";
        }
        // The builder's starting capacity allows two characters per byte.
        StringBuilder builder = new StringBuilder(bytes.Length * 2);
        foreach (byte b in bytes)
        {
            builder.AppendFormat(StringTable.fh(90849), b);
        }
        return StringTable.fh(90854) + builder.ToString();
    }

    /// <summary>
    /// The checks run in order. String, Guid and byte[] are caught first, then any type whose
    /// lower-cased name contains one of two substrings, before the numeric and bool checks. All
    /// integer types map to the empty type, and any other type falls back to the string type.
    /// </summary>
    private string GetCellType(Type type)
    {
        if (type == typeof(string) || type == typeof(Guid) || type == typeof(byte[]))
        {
            return StringTable.fh(90859);
        }
        if (type.Name.ToLower().Contains(StringTable.fh(90869)) || type.Name.ToLower().Contains(StringTable.fh(90872)))
        {
            return StringTable.fh(90879);
        }
        if (type == typeof(float) || type == typeof(double) || type == typeof(decimal))
        {
            return StringTable.fh(90625);
        }
        if (type == typeof(bool))
        {
            return StringTable.fh(90627);
        }
        if (type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(ushort)
            || type == typeof(uint) || type == typeof(ulong) || type == typeof(byte))
        {
            return "";
        }
        return StringTable.fh(90859);
    }

    /// <summary>
    /// Copies text one UTF-16 code unit at a time. Three specific codes and every code at or above
    /// a threshold pass through as they are; each other code is written as an escape sequence built
    /// from its numeric value.
    /// </summary>
    private void WriteEscapedText(StreamWriter writer, string text)
    {
        using (StringReader reader = new StringReader(text))
        {
            int code;
            while ((code = reader.Read()) >= 0)
            {
                char c = (char)code;
                if (c == TableAccessor.IntAt(32) || c == TableAccessor.IntAt(49) || c == TableAccessor.IntAt(28) || code >= TableAccessor.IntAt(40))
                {
                    writer.Write(c);
                }
                else
                {
                    writer.Write(StringTable.fh(90629) + code.ToString(StringTable.fh(90630)) + StringTable.fh(90635));
                }
            }
        }
    }

    /// <summary>
    /// Creates the workbook part and the package's relationship to it, then one sheet part per
    /// index from 1 to sheetCount, and records each sheet's relationship id in the workbook markup.
    /// Sheet parts start empty, and their content is written later through OpenSheetWriter.
    /// </summary>
    private List<PackagePart> CreateWorkbookParts(Package package, int sheetCount)
    {
        string mainNamespace = StringTable.fh(90637);
        string workbookContentType = StringTable.fh(91160);
        Uri workbookUri = PackUriHelper.CreatePartUri(new Uri(StringTable.fh(91532), UriKind.Relative));
        string documentRelationType = StringTable.fh(91550);
        string relationshipNamespace = StringTable.fh(91635);
        string stylesContentType = StringTable.fh(90695);
        string stylesRelationType = StringTable.fh(91447);
        string sheetContentType = StringTable.fh(91264);
        string sheetRelationType = StringTable.fh(91338);
        List<PackagePart> sheets = new List<PackagePart>();

        PackagePart workbook = package.CreatePart(workbookUri, workbookContentType, CompressionOption.Maximum);
        package.CreateRelationship(workbookUri, TargetMode.Internal, documentRelationType);

        using (StreamWriter writer = new StreamWriter(workbook.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The sheet entries must be written between the opening and closing workbook markup,
            // so the loop runs inside this writer's scope.
            writer.Write(string.Concat(StringTable.fh(91237), mainNamespace, StringTable.fh(92061), relationshipNamespace, StringTable.fh(92073)));
            for (int i = 1; i <= sheetCount; i++)
            {
                Uri sheetUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringTable.fh(92082), i), UriKind.Relative));
                PackagePart sheet = package.CreatePart(sheetUri, sheetContentType, CompressionOption.Maximum);
                PackageRelationship sheetRelationship = workbook.CreateRelationship(sheetUri, TargetMode.Internal, sheetRelationType);
                writer.Write(string.Format(StringTable.fh(92113), i, i, sheetRelationship.Id));
                sheets.Add(sheet);
            }
            writer.Write(StringTable.fh(91906));
        }

        Uri stylesUri = PackUriHelper.CreatePartUri(new Uri(StringTable.fh(91929), UriKind.Relative));
        PackagePart styles = package.CreatePart(stylesUri, stylesContentType, CompressionOption.Maximum);
        workbook.CreateRelationship(stylesUri, TargetMode.Internal, stylesRelationType);
        using (StreamWriter writer = new StreamWriter(styles.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The table-style fragment is only put into the styles part when tables are turned on.
            string tableStyles = _createExcelTable ? StringTable.fh(91945) : "";
            writer.Write(string.Concat(StringTable.fh(92025), mainNamespace, StringTable.fh(91827), tableStyles, StringTable.fh(92564)));
        }
        // Sheets are returned in creation order, so index i matches grid i in
        // WriteGridsToSingleFile.
        return sheets;
    }

    /// <summary>
    /// The caller owns the returned writer, which stays open while rows are written and must be
    /// ended with CloseSheetWriter.
    /// </summary>
    private void OpenSheetWriter(PackagePart sheet, out StreamWriter writer)
    {
        string sheetStart = StringTable.fh(92578);
        writer = new StreamWriter(sheet.GetStream(FileMode.Open, FileAccess.Write));
        writer.Write(sheetStart);
    }

    /// <summary>
    /// Each cell's reference is built from the letter for its position in the row plus the row
    /// number.
    /// </summary>
    private void WriteRow(StreamWriter writer, C13ExportTable row, int rowNumber)
    {
        writer.Write(StringTable.fh(92528) + rowNumber.ToString() + StringTable.fh(92539));
        for (int i = 0; i < row.Columns.Count; i++)
        {
            C13ExportColumn cell = row.Columns[i];
            // Cells with an empty value are left out, but the index still advances, so a row with
            // an empty second cell writes its cells under letters 0 and 2.
            if (cell.ColumnName == "")
            {
                continue;
            }
            string column = _columnLetters[i];
            string cellType = cell.CellType;
            // Integer cells (empty type) write their value with no type attribute. One text type
            // goes through WriteEscapedText. One type picks its markup by SQL type name, and all
            // other types write the type attribute and the value together.
            if (cellType == "")
            {
                writer.Write(string.Concat(StringTable.fh(92540), column, rowNumber.ToString(), StringTable.fh(92293), cell.ColumnName, StringTable.fh(92299)));
            }
            else if (cellType == StringTable.fh(92306))
            {
                writer.Write(string.Concat(StringTable.fh(92540), column, rowNumber.ToString(), StringTable.fh(92316), cellType, StringTable.fh(92322)));
                this.WriteEscapedText(writer, cell.ColumnName);
                writer.Write(StringTable.fh(92332));
            }
            else if (cellType == StringTable.fh(92346))
            {
                if (cell.SqlTypeName == StringTable.fh(92348))
                {
                    writer.Write(string.Concat(StringTable.fh(92540), column, rowNumber.ToString(), StringTable.fh(92355), cell.ColumnName, StringTable.fh(92299)));
                }
                else
                {
                    writer.Write(string.Concat(StringTable.fh(92540), column, rowNumber.ToString(), StringTable.fh(92367), cell.ColumnName, StringTable.fh(92299)));
                }
            }
            else
            {
                writer.Write(string.Concat(StringTable.fh(92540), column, rowNumber.ToString(), StringTable.fh(92316), cellType, StringTable.fh(92293), cell.ColumnName, StringTable.fh(92299)));
            }
        }
        writer.Write(StringTable.fh(92379));
    }

    /// <summary>
    /// When tables are on and the header has columns, adds a relationship from the sheet to a table
    /// URI numbered by sheetNumber and puts its id in the sheet's closing markup. WriteTablePart
    /// then creates the table part itself.
    /// </summary>
    private void CloseSheetWriter(PackagePart sheet, int sheetNumber, StreamWriter writer)
    {
        string tableParts = "";
        if (_createExcelTable && _header.Columns.Count > 0)
        {
            string tableRelationType = StringTable.fh(92384);
            Uri tableUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringTable.fh(92202), sheetNumber), UriKind.Relative));
            PackageRelationship tableRelationship = sheet.CreateRelationship(tableUri, TargetMode.Internal, tableRelationType);
            tableParts = StringTable.fh(92228) + tableRelationship.Id + StringTable.fh(92268);
        }
        string sheetEnd = StringTable.fh(92287) + tableParts + StringTable.fh(93066);
        writer.Write(sheetEnd);
        // Closing the writer also closes the part stream under it, which ends this sheet's
        // content.
        writer.Close();
    }

    /// <summary>
    /// Creates the table part that CloseSheetWriter's relationship points to; it is skipped under
    /// the same condition, so either both exist or neither does.
    /// </summary>
    private void WriteTablePart(Package package, int sheetNumber, long rowCount)
    {
        if (!_createExcelTable || _header.Columns.Count == 0)
        {
            return;
        }
        // A header-only sheet (rowCount 1) is widened to 2, so the table range always takes in at
        // least one row below the header.
        if (rowCount == 1)
        {
            rowCount = rowCount + 1;
        }
        string tableContentType = StringTable.fh(93081);
        Uri tableUri = PackUriHelper.CreatePartUri(new Uri(string.Format(StringTable.fh(93151), sheetNumber), UriKind.Relative));
        PackagePart table = package.CreatePart(tableUri, tableContentType, CompressionOption.Maximum);
        // The last header column sets the table's range: with 3 columns and rowCount 10, the range
        // ends at letter index 2 and row 10.
        string lastColumn = _columnLetters[_header.Columns.Count - 1];
        using (StreamWriter writer = new StreamWriter(table.GetStream(FileMode.Open, FileAccess.Write)))
        {
            writer.Write(string.Format(StringTable.fh(93174), sheetNumber, sheetNumber, sheetNumber, lastColumn, rowCount, lastColumn, rowCount, _header.Columns.Count));
            int columnId = 1;
            foreach (C13ExportColumn column in _header.Columns)
            {
                // Table columns get 1-based ids, and their names are the header names made unique
                // when tables are on.
                writer.Write(string.Format(StringTable.fh(92914), columnId, column.ColumnName));
                columnId = columnId + 1;
            }
            writer.Write(StringTable.fh(92695));
        }
    }

    /// <summary>
    /// Used both for the header, where IncludeHeader is set, and for each data row.
    /// </summary>
    public class C13ExportTable
    {
        public bool IncludeHeader;
        public List<C13ExportColumn> Columns = new List<C13ExportColumn>();

        public C13ExportTable()
        {
        }
    }

    public class C13ExportColumn
    {
        public string CellType;
        public string SqlTypeName;
        /// <summary>
        /// Holds the header text in header rows and the formatted cell value in data rows; an empty
        /// value makes WriteRow skip the cell.
        /// </summary>
        public string ColumnName;

        public C13ExportColumn()
        {
        }
    }
}
