/*
 * Writes query results as .xlsx workbooks built part by part with System.IO.Packaging, taking rows
 * either from an IDataReader or from SSMS grid controls, whose backing storage view is read
 * through reflection. Each export first builds a header ExportTable into sheetInfo, then produces
 * data rows lazily as ExportTable objects whose cells carry a SpreadsheetML cell type and text.
 * SaveRow turns each row into a row element in the sheet stream. A multi-sheet workbook is written
 * in a fixed order: workbook and styles parts first, then for each sheet its header, rows, footer
 * and optional table part. sheetInfo, the row counters and the progress reporter are instance
 * fields shared by these steps, and paths of finished files are collected in ExportedFiles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Microsoft.SqlServer.Management.UI.Grid;
using System.IO;
using System.Text;
using System.Globalization;
using System.Security;
using SSMSToolsPackFeatures.ExcelExport;
using System.Linq;
using System.IO.Packaging;
using System.Reflection;

public partial class GridPackageExporter
{
    /// <summary>
    /// In writeMultipleGrids the package is flushed each time the sheet row number is a multiple of
    /// this, so buffered part data is pushed out during long exports.
    /// </summary>
    private const int FlushRowInterval = 10000;
    /// <summary>
    /// Progress is reported when the processed row count is a multiple of this: at 0, 1000, 2000
    /// and so on.
    /// </summary>
    private const int ProgressRowInterval = 1000;
    /// <summary>
    /// Cell text longer than this many characters is cut to this length before it is escaped.
    /// </summary>
    private const int MaxCellTextLength = 32767;

    /// <summary>
    /// Dates from 1900-01-01 up to, but not including, this instant get one day subtracted from
    /// their OLE Automation value. Excel's serial numbers count a nonexistent 1900-02-29, so the
    /// two systems only agree from 1900-03-01 onward.
    /// </summary>
    private static readonly long ExcelLeapYearBugTicks = new DateTime(1900, 3, 1).Ticks;

    int startRowNumber;
    string filePath;
    /// <summary>
    /// Column letters by zero-based index: 0 is "A" and 26 is "AA". SaveRow and CreateTablePart
    /// index into this list, so a sheet can have at most 700 columns.
    /// </summary>
    static IList<string> excelColumns;
    /// <summary>
    /// Progress target, cast to BackgroundWorker when reporting and also used for its StatusText
    /// and ProgressValue.
    /// </summary>
    Couple backgroundWorker;
    long processedCellCount;
    long processedRowCount;
    ExportTable sheetInfo;
    /// <summary>
    /// Captured from the settings once, at construction, and used when writing styles, sheet
    /// footers and table parts.
    /// </summary>
    bool createExcelTable = ExcelExportSettings.Instance().CreateExcelTable;
    private List<string> m_ExportedFiles;

    static GridPackageExporter()
    {
        // 26 one-letter, 676 two-letter and 17576 three-letter names are built in sorted order and
        // concatenated. Because only the first 700 are taken, the list runs from "A" through "ZX".
        char[] characters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
        var firstLevel = characters.Select(character => character.ToString()).OrderBy(character => character);
        var secondLevel = characters.SelectMany(firstCharacter => characters, (firstCharacter, secondCharacter) => firstCharacter.ToString() + secondCharacter.ToString()).OrderBy(character => character);
        var thirdLevel = characters.SelectMany(firstCharacter => characters, (firstCharacter, secondCharacter) => new { firstCharacter, secondCharacter })
                                   .SelectMany(u => characters, (u, thirdCharacter) => u.firstCharacter.ToString() + u.secondCharacter.ToString() + thirdCharacter.ToString()).OrderBy(character => character);

        excelColumns = firstLevel.Concat(secondLevel).Concat(thirdLevel).Take(700).ToList();
    }

    public GridPackageExporter(string path, int startRow) : this(path, startRow, null)
    {
    }

    // Backgroundworker can be passed to report progress
    public GridPackageExporter(string path, int startRow, Couple backgroundWorker)
    {
        filePath = path;
        startRowNumber = startRow;

        Couple backgroundWorkerValue = backgroundWorker;
        // A fresh Couple stands in when none is passed, so ExtractResults can always set status
        // and report progress without a null check.
        if (backgroundWorker == null)
        {
            backgroundWorkerValue = new Couple();
        }
        this.backgroundWorker = backgroundWorkerValue;
        this.ExportedFiles = new List<string>();
    }

    public List<string> ExportedFiles
    {
        get
        {
            return m_ExportedFiles;
        }
        private set
        {
            m_ExportedFiles = value;
        }
    }

    public void ExportDataReader(IDataReader reader, string suffix)
    {
        // The header is built from the reader's schema before any row is read, because the row
        // sequence is lazy. Rows are only read from the reader while writeSingleSheet enumerates
        // them, so the reader must stay open until that call returns.
        object exportState = BeginExport();
        processedRowCount = 0;
        sheetInfo = GetHeaderRowInformation(reader);
        IEnumerable<ExportTable> allResults = ExtractResults(reader);
        writeSingleSheet(suffix, allResults);
        backgroundWorker = null;
        EndExport(exportState);
    }

    public void ExportGrids(IList<GridControl> grids, bool separateFiles)
    {
        object exportState = BeginExport();
        DateTime now = DateTime.Now;
        // All files from one call share this second-resolution timestamp in their names.
        string dateTimeStamp = now.ToString("yyyyMMdd_HHmmss");
        // With separate files, each grid becomes its own workbook, numbered 1, 2, 3 in grid order.
        // Otherwise, all grids go into one workbook with one sheet per grid.
        if (separateFiles)
        {
            int sheetIndex = 1;
            foreach (GridControl currentGrid in grids)
            {
                // ExtractGridResults also resets the counters and replaces sheetInfo. That is how
                // each grid's header row gets its own columns.
                processedCellCount = 0;
                IEnumerable<ExportTable> allResults = ExtractGridResults(currentGrid, true);
                writeSingleSheet("SQLResults_" + dateTimeStamp + "_" + sheetIndex.ToString(), allResults);
                sheetIndex += 1;
            }
        }
        else
        {
            writeMultipleGrids("SQLResults_" + dateTimeStamp, grids, true);
        }
        backgroundWorker = null;
        EndExport(exportState);
    }

    public void ExportSelectedGrids(IList<GridControl> grids, bool separateFiles)
    {
        object exportState = BeginExport();
        DateTime now = DateTime.Now;
        string dateTimeStamp = now.ToString("yyyyMMdd_HHmmss");
        if (separateFiles)
        {
            int sheetIndex = 1;
            foreach (GridControl currentGrid in grids)
            {
                processedCellCount = 0;
                // Grids without a selection are skipped and do not consume a number. Selections in
                // the first and third grids therefore produce files ending in _1 and _2.
                if (currentGrid.SelectedCells.Count != 0)
                {
                    IEnumerable<ExportTable> selectedResults = ExtractGridResults(currentGrid, false);
                    writeSingleSheet("SQLSelection_" + dateTimeStamp + "_" + sheetIndex.ToString(), selectedResults);
                    sheetIndex += 1;
                }
            }
        }
        else
        {
            writeMultipleGrids("SQLSelection_" + dateTimeStamp, grids, false);
        }
        backgroundWorker = null;
        EndExport(exportState);
    }

    private void writeMultipleGrids(string suffix, IList<GridControl> grids, bool exportAll)
    {
        // FileMode.Create replaces any existing file of the same name in the target folder.
        string fileName = suffix + ".xlsx";
        string filePathTmp = Path.Combine(filePath, fileName);
        Package package = Package.Open(filePathTmp, FileMode.Create);
        try
        {
            // Sheet parts are created up front, one per grid, and returned in grid order. Element
            // i therefore belongs to grids[i] and is named Sheet(i+1).
            List<PackagePart> sheets = InitializeWorksheetPackages(package, grids.Count);
            for (int gridIndex = 0; gridIndex < sheets.Count; gridIndex++)
            {
                GridControl currentGrid = grids[gridIndex];
                PackagePart currentSheetPackage = sheets[gridIndex];
                int sheetId = gridIndex + 1;

                // The sequence returned here is lazy, but sheetInfo has already been set for this
                // grid, so the header row written next matches its columns.
                IEnumerable<ExportTable> allResults = ExtractGridResults(currentGrid, exportAll);
                StreamWriter writer = null;
                WriteWorkSheetHeader(currentSheetPackage, out writer);
                // Row 1 is the header. Data rows start at 2, so after the loop rowNumber equals
                // the last row used, which CreateTablePart needs for the table range.
                int rowNumber = 1;
                SaveRow(writer, sheetInfo, rowNumber);
                foreach (ExportTable resultRow in allResults)
                {
                    rowNumber = rowNumber + 1;
                    SaveRow(writer, resultRow, rowNumber);
                    if (rowNumber % FlushRowInterval == 0)
                    {
                        package.Flush();
                    }
                }
                // The footer must be written before the table part is created. The footer adds the
                // relationship from the sheet to /xl/tables/table{sheetId}.xml, and
                // CreateTablePart then creates a part at that same URI.
                UpdateWorkSheetFooter(currentSheetPackage, sheetId, writer);
                CreateTablePart(package, sheetId, rowNumber);
            }
        }
        finally
        {
            if (package != null)
                ((IDisposable)package).Dispose();
        }
        // The path is recorded only after the package has been disposed without an exception
        // escaping.
        this.ExportedFiles.Add(filePathTmp);
    }

    private IEnumerable<ExportTable> ExtractGridResults(GridControl currentGrid, bool exportAll)
    {
        processedCellCount = 0;
        IGridStorage gridStorage = currentGrid.GridStorage;
        // The grid's row data is read from the storage's non-public instance field m_dataView,
        // taken as a StorageViewBase.
        var storageView = gridStorage.GetType().GetField("m_dataView", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase).GetValue(gridStorage) as StorageViewBase;
        processedRowCount = 0;

        // A full export uses every storage column. A selection export turns the selected blocks
        // into single cell positions and builds the header from just the columns they touch.
        if (exportAll)
        {
            sheetInfo = GetHeaderRowInformation(storageView);
            return ExtractResults(storageView);
        }

        IEnumerable<CellPosition> selectedCells = BlockOfCellsToMatchedRanges(currentGrid.SelectedCells);
        sheetInfo = GetHeaderRowInformationFromSelected(storageView, selectedCells);
        return ExtractResults(storageView, selectedCells);
    }

    private ExportTable GetHeaderRowInformationFromSelected(StorageViewBase gridData, IEnumerable<CellPosition> selectedCells)
    {
        // Each selected column appears once and in ascending order, even when blocks overlap or
        // are listed out of order. For example, blocks covering data columns 3 and 1 give a header
        // for 1 then 3.
        List<int> columns = selectedCells.Select(cell => cell.Column).Distinct().OrderBy(column => column).ToList();
        ExportTable results = new ExportTable();
        results.HasHeader = true;
        Dictionary<string, int> headerOccurenceCheck = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        foreach (int column in columns)
        {
            IColumnInfo colInfo = gridData.GetColumnInfo(column);
            ExportColumn colInfoHeader = new ExportColumn();
            colInfoHeader.CellType = DetermineColumnType(typeof(string));
            colInfoHeader.SqlType = colInfo.GetDataTypeName().ToLower();
            string name = SecurityElement.Escape(colInfo.GetName());
            // The setting is read again here at each call rather than from the createExcelTable
            // field.
            if (ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    // The fallback name uses the one-based data column, so an unnamed data column
                    // 0 becomes "Column1".
                    name = "Column" + (column + 1).ToString();
                }
                // Names are counted case-insensitively after escaping. A second "Id" or "id" gets
                // a suffix of its count plus one: "Id", "id2", "ID3". The first occurrence keeps
                // its name.
                if (headerOccurenceCheck.ContainsKey(name))
                {
                    var tmp = headerOccurenceCheck[name];
                    headerOccurenceCheck[name] = tmp + 1;
                }
                else
                {
                    headerOccurenceCheck[name] = 0;
                }
                int value = headerOccurenceCheck[name];
                colInfoHeader.Text = (value > 0 ? name + (value + 1).ToString() : name);
            }
            else
            {
                // Without a table, header names are written as they come, including empty or
                // repeated ones.
                colInfoHeader.Text = name;
            }
            results.Columns.Add(colInfoHeader);
        }
        return results;
    }

    private ExportTable GetHeaderRowInformation(StorageViewBase gridData)
    {
        ExportTable results = new ExportTable();
        results.HasHeader = true;
        int columnCount = gridData.NumColumns();
        Dictionary<string, int> headerOccurenceCheck = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < columnCount; i++)
        {
            IColumnInfo colInfo = gridData.GetColumnInfo(i);
            ExportColumn colInfoHeader = new ExportColumn();
            // Header cells are always typed as strings, whatever the column's data type. Only
            // SqlType keeps the lower-cased source type name.
            colInfoHeader.CellType = DetermineColumnType(typeof(string));
            colInfoHeader.SqlType = colInfo.GetDataTypeName().ToLower();
            string name = SecurityElement.Escape(colInfo.GetName());
            // Same empty-name and duplicate-name handling as for a selection, with i + 1 as the
            // fallback number.
            if (ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (i + 1).ToString();
                }
                if (headerOccurenceCheck.ContainsKey(name))
                {
                    var tmp = headerOccurenceCheck[name];
                    headerOccurenceCheck[name] = tmp + 1;
                }
                else
                {
                    headerOccurenceCheck[name] = 0;
                }
                int value = headerOccurenceCheck[name];
                colInfoHeader.Text = (value > 0 ? name + (value + 1).ToString() : name);
            }
            else
            {
                colInfoHeader.Text = name;
            }
            results.Columns.Add(colInfoHeader);
        }

        return results;
    }

    private ExportTable GetHeaderRowInformation(IDataReader reader)
    {
        ExportTable results = new ExportTable();
        results.HasHeader = true;
        Dictionary<string, int> headerOccurenceCheck = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < reader.FieldCount; i++)
        {
            ExportColumn colInfoHeader = new ExportColumn();
            colInfoHeader.CellType = DetermineColumnType(typeof(string));
            colInfoHeader.SqlType = reader.GetDataTypeName(i).ToLower();
            // Names are XML-escaped here because CreateTablePart writes header text straight into
            // an attribute.
            string name = SecurityElement.Escape(reader.GetName(i));
            if (ExcelExportSettings.Instance().CreateExcelTable)
            {
                if (string.IsNullOrEmpty(name))
                {
                    name = "Column" + (i + 1).ToString();
                }
                if (headerOccurenceCheck.ContainsKey(name))
                {
                    var tmp = headerOccurenceCheck[name];
                    headerOccurenceCheck[name] = tmp + 1;
                }
                else
                {
                    headerOccurenceCheck[name] = 0;
                }
                int value = headerOccurenceCheck[name];
                colInfoHeader.Text = (value > 0 ? name + (value + 1).ToString() : name);
            }
            else
            {
                colInfoHeader.Text = name;
            }
            results.Columns.Add(colInfoHeader);
        }

        return results;
    }

    // The grid tracks the selection as blocks of cells; every cell of every block is returned.
    private IEnumerable<CellPosition> BlockOfCellsToMatchedRanges(BlockOfCellsCollection blockOfCells)
    {
        for (int blockIndex = 0; blockIndex < blockOfCells.Count; blockIndex++)
        {
            BlockOfCells current = blockOfCells[blockIndex];
            // Rows run from Y to Y + Height - 1 and columns from X to X + Width - 1, giving every
            // cell in the block row by row. Overlapping blocks yield the shared cells more than
            // once.
            for (long rectangleY = current.Y; rectangleY < current.Y + current.Height; rectangleY++)
            {
                for (int rectangleX = current.X; rectangleX < current.X + current.Width; rectangleX++)
                {
                    // Grid column X is stored as data column X - 1, so grid column 1 becomes data
                    // column 0 in the storage view.
                    yield return new CellPosition
                    {
                        Row = rectangleY,
                        Column = rectangleX - 1
                    };
                }
            }
        }
    }

    private IEnumerable<ExportTable> ExtractResults(IDataReader reader)
    {
        // This is an iterator, so nothing is read until the caller enumerates it. Each Read then
        // produces exactly one ExportTable, with one cell per field.
        while (reader.Read())
        {
            ExportTable row = new ExportTable();
            for (int columnIndex = 0; columnIndex < reader.FieldCount; columnIndex++)
            {
                ExportColumn column = new ExportColumn();
                string dataTypeName = reader.GetDataTypeName(columnIndex).ToLower();
                Type fieldType = reader.GetFieldType(columnIndex);
                column.SqlType = dataTypeName;
                // The cell type comes from the .NET field type, and the SQL type name decides the
                // date and time handling in addValueToNameCell.
                column.CellType = DetermineColumnType(fieldType);
                addValueToNameCell(column, reader.GetValue(columnIndex), fieldType);
                row.Columns.Add(column);
            }

            // The check runs before the count is incremented, so the first report says 0 rows. A
            // final report with the full count is sent after the last row.
            if (processedRowCount % ProgressRowInterval == 0)
            {
                backgroundWorker.StatusText = "Successfully exported: " + processedRowCount.ToString();
                ((BackgroundWorker)backgroundWorker).ReportProgress(backgroundWorker.ProgressValue);
            }
            processedRowCount = processedRowCount + 1;
            yield return row;
        }

        backgroundWorker.StatusText = "Successfully exported: " + processedRowCount.ToString();
        ((BackgroundWorker)backgroundWorker).ReportProgress(backgroundWorker.ProgressValue);
    }

    private void addValueToNameCell(ExportColumn column, object value, Type type)
    {
        // A null value becomes the text NULL as a string cell when that setting is on. Otherwise
        // it gets empty text, and SaveRow writes no cell for it.
        if (value == null || value is DBNull)
        {
            if (ExcelExportSettings.Instance().ReplaceNullWithNullText)
            {
                column.Text = "NULL";
                column.CellType = "inlineStr";
                return;
            }
            column.Text = "";
            return;
        }

        // "n" is floating and decimal types and "" is integer types. Both are written as numbers
        // unless they are too long.
        if (column.CellType == "n" || column.CellType == "")
        {
            // Values of more than 20 characters, not counting decimal points, switch to a string
            // cell while keeping their text. For example, 123456789012345678901.5 has 22 such
            // characters.
            if (value.ToString().Replace(".", "").Length > 20)
            {
                column.CellType = "inlineStr";
            }
            // Invariant culture keeps the decimal separator a period, as cell values require.
            if (type == typeof(decimal))
            {
                column.Text = Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            if (type == typeof(float))
            {
                column.Text = Convert.ToSingle(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            if (type == typeof(double))
            {
                column.Text = Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
                return;
            }
            column.Text = value.ToString();
            return;
        }

        if (column.CellType == "b")
        {
            // Booleans become "1" or "0".
            column.Text = Convert.ToInt16(value).ToString();
            return;
        }

        // Matches date, datetime, datetime2, smalldatetime and datetimeoffset. Offsets are first
        // converted to UTC.
        if (column.SqlType.Contains("date"))
        {
            DateTime dateVal;
            if (column.SqlType == "datetimeoffset")
            {
                DateTimeOffset offsetDateVal = (DateTimeOffset)value;
                dateVal = offsetDateVal.UtcDateTime;
            }
            else
            {
                dateVal = (DateTime)value;
            }

            // Dates before 1900 have no Excel serial number, so they are written as text such as
            // "1899-12-31".
            if (dateVal < new DateTime(1900, 1, 1))
            {
                column.CellType = DetermineColumnType(typeof(string));
                column.Text = dateVal.ToString("yyyy-MM-dd");
                return;
            }
            if (dateVal.Ticks < ExcelLeapYearBugTicks)
            {
                // ToOADate gives 2 for 1900-01-01 because its day zero is 1899-12-30, while Excel
                // numbers that day 1. Subtracting one makes them line up until 1900-03-01.
                column.Text = (dateVal.ToOADate() - 1.0).ToString(CultureInfo.InvariantCulture);
                return;
            }
            column.Text = dateVal.ToOADate().ToString(CultureInfo.InvariantCulture);
            return;
        }

        if (column.SqlType == "time")
        {
            TimeSpan timeVal = (TimeSpan)value;
            // A SQL time value is under one day, so this DateTime falls on day one of year 1.
            // ToOADate treats such a value as a time only and returns a fraction of a day: 06:00
            // gives 0.25.
            DateTime dateVal = new DateTime(timeVal.Ticks);
            column.Text = dateVal.ToOADate().ToString(CultureInfo.InvariantCulture);
            return;
        }

        // byte[] columns are string-typed, so binary values reach this branch.
        if (type == typeof(byte[]))
        {
            column.Text = convertHexToBinaryValue(value as byte[]);
            return;
        }

        var strVal = value.ToString();
        if (strVal.Length > MaxCellTextLength)
        {
            strVal = strVal.Substring(0, MaxCellTextLength);
        }
        // Truncation happens before escaping, so the escaped text can still exceed the limit when
        // it contains characters such as & or <.
        strVal = SecurityElement.Escape(strVal);
        column.Text = strVal;
    }

    /// <summary>
    /// Returns "0x" followed by two lower-case hex digits per byte: bytes 0A and FF give "0x0aff".
    /// Values over 1000 bytes, or any value while binary export is off, give empty text, so no cell
    /// is written.
    /// </summary>
    private string convertHexToBinaryValue(byte[] hexa)
    {
        int length = hexa.Length;
        int maxCharsToExport = 1000;
        if (length > maxCharsToExport)
        {
            return "";
        }

        if (!ExcelExportSettings.Instance().ExportBinaryData)
        {
            return "";
        }

        StringBuilder builder = new StringBuilder(hexa.Length * 2);
        for (int index = 0; index < hexa.Length; index++)
        {
            byte number = hexa[index];
            builder.AppendFormat("{0:x2}", number);
        }
        return "0x" + builder.ToString();
    }

    /// <summary>
    /// Maps a .NET type to the SpreadsheetML cell type code stored in ExportColumn.CellType. ""
    /// means no type attribute, so the cell is a plain number. The order of the checks matters
    /// because string, Guid and byte[] are tested first.
    /// </summary>
    private string DetermineColumnType(Type theType)
    {
        if (theType == typeof(string) || theType == typeof(Guid) || theType == typeof(byte[]))
        {
            return "inlineStr";
        }

        // Only the type's name is compared here, so a type is matched by name alone.
        if (theType.Name.ToLower().Contains("varbinary") || theType.Name.ToLower().Contains("binary"))
        {
            return "str";
        }

        if (theType == typeof(float) || theType == typeof(double) || theType == typeof(decimal))
        {
            return "n";
        }
        if (theType == typeof(bool))
        {
            return "b";
        }
        if (theType == typeof(short) || theType == typeof(int) || theType == typeof(long) || theType == typeof(ushort) || theType == typeof(uint) || theType == typeof(ulong) || theType == typeof(byte))
        {
            return "";
        }

        // Any thing else is string
        return "inlineStr";
    }

    /// <summary>
    /// Characters below 32, other than tab, newline and carriage return, are not allowed in XML
    /// text. They are written as _xHHHH_ escapes, so character 1 becomes "_x0001_".
    /// </summary>
    private void WriteEscapedText(StreamWriter writer, string text)
    {
        using (StringReader reader = new StringReader(text))
        {
            int code;
            while ((code = reader.Read()) >= 0)
            {
                char character = (char)code;
                if (code >= 32 || character == '\t' || character == '\n' || character == '\r')
                {
                    writer.Write(character);
                }
                else
                {
                    writer.Write("_x" + code.ToString("X4") + "_");
                }
            }
        }
    }

    private List<PackagePart> InitializeWorksheetPackages(Package wpkg, int worksheets)
    {
        string xmlnsMain = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
        string xmlnsRelationships = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        string workbookContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        string worksheetRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
        string stylesContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml";
        string officeDocumentRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        string stylesRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/styles";
        string worksheetContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";

        Uri wbPartUri = PackUriHelper.CreatePartUri(new Uri("/xl/workbook.xml", UriKind.Relative));
        // The workbook part is referenced from the package root as the office document. Sheets and
        // styles are then related to the workbook part.
        PackagePart wbPackagePart = wpkg.CreatePart(wbPartUri, workbookContentType, CompressionOption.Maximum);

        // Create parts and relationships
        var sheetParts = new List<PackagePart>();

        wpkg.CreateRelationship(wbPartUri, TargetMode.Internal, officeDocumentRelationshipType);
        using (var wkpg = new StreamWriter(wbPackagePart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The workbook XML is written while the sheet parts are created, so each sheet element
            // can carry the relationship id just generated for it.
            wkpg.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?><x:workbook xmlns:x=\"" + xmlnsMain + "\" xmlns:r=\"" + xmlnsRelationships + "\"><x:sheets>");

            // Create parts for each of the sheets
            for (int sheetId = 1; sheetId <= worksheets; sheetId++)
            {
                var prtBasicuri = PackUriHelper.CreatePartUri(new Uri(string.Format("/xl/worksheets/sheet{0}.xml", sheetId), UriKind.Relative));
                var prtBasic = wpkg.CreatePart(prtBasicuri, worksheetContentType, CompressionOption.Maximum);
                var wpkgRel = wbPackagePart.CreateRelationship(prtBasicuri, TargetMode.Internal, worksheetRelationshipType);
                // sheetId here must match the one used later for the sheet's table part. Both are
                // the one-based grid index.
                wkpg.Write(string.Format("<x:sheet name=\"Sheet{0}\" sheetId=\"{1}\" r:id=\"{2}\"/>", sheetId, sheetId, wpkgRel.Id));
                sheetParts.Add(prtBasic);
            }

            wkpg.Write("</x:sheets></x:workbook>");
        }

        // Create the part for the stylesheet.
        var stylesPartUri = PackUriHelper.CreatePartUri(new Uri("/xl/styles.xml", UriKind.Relative));
        var stylesPart = wpkg.CreatePart(stylesPartUri, stylesContentType, CompressionOption.Maximum);
        wbPackagePart.CreateRelationship(stylesPartUri, TargetMode.Internal, stylesRelationshipType);

        using (StreamWriter stylesWriter = new StreamWriter(stylesPart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The table style defaults are added only when Excel tables are created; they give
            // TableStyleMedium2 as the default.
            string addCreateExcel = createExcelTable ? "<x:dxfs count=\"0\"/><x:tableStyles count=\"0\" defaultTableStyle=\"TableStyleMedium2\" defaultPivotStyle=\"PivotStyleLight16\"/>" : "";
            // Defines one Calibri 11 font, the two required fills and one empty border, plus two
            // cell formats. Format 1 adds text wrapping.
            stylesWriter.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?><x:styleSheet xmlns:x=\"" + xmlnsMain + @""">
            <x:fonts count=""1"">
                <x:font>
                    <x:name val=""Calibri"" />
                    <x:family val=""2"" />
                    <x:color theme=""1"" />
                    <x:sz val=""11"" />
                    <x:scheme val=""minor"" />
                </x:font>
            </x:fonts>
            <x:fills count=""2"">
                <x:fill>
                    <x:patternFill patternType=""none"" />
                </x:fill>
                <x:fill>
                    <x:patternFill patternType=""gray125"" />
                </x:fill>
            </x:fills>
            <x:borders count=""1"">
                <x:border>
                    <x:left />
                    <x:right />
                    <x:top />
                    <x:bottom />
                    <x:diagonal />
                </x:border>
            </x:borders>
            <x:cellStyleXfs count=""1"">
                <x:xf numFmtId=""0"" fontId=""0"" fillId=""0"" applyNumberFormat=""1"" borderId=""0"" />
            </x:cellStyleXfs>
            <x:cellXfs count=""2"">
                <x:xf numFmtId=""0"" fontId=""0"" fillId=""0"" applyNumberFormat=""1"" borderId=""0"" xfId=""0"" />
                <x:xf numFmtId=""0"" fontId=""0"" fillId=""0"" applyNumberFormat=""1"" borderId=""0"" xfId=""0"" applyAlignment=""1"">
                    <x:alignment wrapText=""1"" />
                </x:xf>
            </x:cellXfs>
            <x:cellStyles count=""1"">
                <x:cellStyle name=""Normal"" xfId=""0"" builtinId=""0"" />
            </x:cellStyles>" + addCreateExcel + "</x:styleSheet>");
        }
        return sheetParts;
    }

    private void WriteWorkSheetHeader(PackagePart currentSheetPackage, out StreamWriter writer)
    {
        // Opens the sheet and its sheetData element. The writer is left open for SaveRow, and
        // UpdateWorkSheetFooter must close both elements and the writer.
        string sheetHeader = "<?xml version=\"1.0\" encoding=\"utf-8\"?><x:worksheet xmlns:x=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><x:sheetData>";
        writer = new StreamWriter(currentSheetPackage.GetStream(FileMode.Open, FileAccess.Write));
        writer.Write(sheetHeader);
    }

    private void SaveRow(StreamWriter writer, ExportTable rowInfo, int rowNumber)
    {
        writer.Write("<x:row r=\"" + rowNumber.ToString() + "\">");
        for (int columnIndex = 0; columnIndex < rowInfo.Columns.Count; columnIndex++)
        {
            ExportColumn cellValue = rowInfo.Columns[columnIndex];
            // Empty text writes no cell element. Letters come from the column position, not from a
            // running count, so later cells still land in their own columns.
            if (cellValue.Text == "")
            {
                continue;
            }

            // The cell reference is letter plus row number: column index 2 in row 5 gives "C5".
            string columnLetter = excelColumns[columnIndex];
            string cellType = cellValue.CellType;
            if (cellType == "")
            {
                // Integers are written without a type attribute, which SpreadsheetML reads as a
                // number.
                writer.Write("<x:c r=\"" + columnLetter + rowNumber.ToString() + "\"><x:v>" + cellValue.Text + "</x:v></x:c>");
            }
            else if (cellType == "inlineStr")
            {
                writer.Write("<x:c r=\"" + columnLetter + rowNumber.ToString() + "\" t=\"" + cellType + "\"><x:is><x:t>");
                // String text goes through the control-character escaping and is placed in an
                // inline string element.
                WriteEscapedText(writer, cellValue.Text);
                writer.Write("</x:t></x:is></x:c>");
            }
            else if (cellType == "b")
            {
                // Only columns whose SQL type is bit get t="b". Other boolean-typed values are
                // written as plain numbers.
                if (cellValue.SqlType == "bit")
                {
                    writer.Write("<x:c r=\"" + columnLetter + rowNumber.ToString() + "\" t=\"b\"><x:v>" + cellValue.Text + "</x:v></x:c>");
                }
                else
                {
                    writer.Write("<x:c r=\"" + columnLetter + rowNumber.ToString() + "\"><x:v>" + cellValue.Text + "</x:v></x:c>");
                }
            }
            else
            {
                // Every other type, such as "n" or "str", is written with that type attribute and
                // the text as a raw value.
                writer.Write("<x:c r=\"" + columnLetter + rowNumber.ToString() + "\" t=\"" + cellType + "\"><x:v>" + cellValue.Text + "</x:v></x:c>");
            }
        }

        writer.Write("</x:row>");
    }

    /// <summary>
    /// Write the end of sheet.xml after saving all the data
    /// </summary>
    private void UpdateWorkSheetFooter(PackagePart wpkgPart, int sheetId, StreamWriter sw)
    {
        string tableValue = "";
        // The table relationship is added only when tables are enabled and the header has columns.
        // CreateTablePart uses the same test, so the two always agree.
        if (createExcelTable && sheetInfo.Columns.Count > 0)
        {
            string tableRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/table";
            Uri prtInsideUri = PackUriHelper.CreatePartUri(new Uri(string.Format("/xl/tables/table{0}.xml", sheetId), UriKind.Relative));
            PackageRelationship wpkgRel = wpkgPart.CreateRelationship(prtInsideUri, TargetMode.Internal, tableRelationshipType);
            tableValue = "<x:tableParts count=\"1\"><x:tablePart r:id=\"" + wpkgRel.Id + "\"/></x:tableParts>";
        }

        string footer = "</x:sheetData>" + tableValue + "</x:worksheet>";
        sw.Write(footer);
        // Closing the writer also closes the part stream opened in WriteWorkSheetHeader.
        sw.Close();
    }

    private void CreateTablePart(Package wpkg, int sheetId, long lastRow)
    {
        if (!createExcelTable || sheetInfo.Columns.Count == 0)
        {
            return;
        }

        // A sheet with only a header row is given a range that includes one empty data row.
        if (lastRow == 1)
        {
            lastRow += 1;
        }

        string tableContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.table+xml";
        Uri tablePartUri = PackUriHelper.CreatePartUri(new Uri(string.Format("/xl/tables/table{0}.xml", sheetId), UriKind.Relative));
        PackagePart tablePart = wpkg.CreatePart(tablePartUri, tableContentType, CompressionOption.Maximum);
        // The table spans from A1 to the header's last column letter and the last row. For
        // example, 3 columns and 50 data rows give "A1:C51".
        string lastColumn = excelColumns[sheetInfo.Columns.Count - 1];
        using (StreamWriter swTable = new StreamWriter(tablePart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            swTable.Write(string.Format("<?xml version=\"1.0\" encoding=\"utf-8\"?><x:table xmlns:x=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" id=\"{0}\" name=\"Table{1}\" displayName=\"Table{2}\" ref=\"A1:{3}{4}\" totalsRowShown=\"0\"><x:autoFilter ref=\"A1:{5}{6}\"/><x:tableColumns count=\"{7}\">",
                sheetId, sheetId, sheetId, lastColumn, lastRow, lastColumn, lastRow, sheetInfo.Columns.Count));
            int columnId = 1;
            foreach (ExportColumn column in sheetInfo.Columns)
            {
                // Column names come from the header text, which was XML-escaped when the header
                // was built. With tables on, that text is non-empty and unique regardless of case.
                swTable.Write(string.Format("<x:tableColumn id=\"{0}\" name=\"{1}\"/>", columnId, column.Text));
                columnId += 1;
            }
            swTable.Write("</x:tableColumns><x:tableStyleInfo name=\"TableStyleMedium2\" showFirstColumn=\"0\" showLastColumn=\"0\" showRowStripes=\"1\" showColumnStripes=\"0\"/></x:table>");
        }
    }

    /// <summary>
    /// One row, either the header or a data row, holding cells in column order.
    /// </summary>
    public class ExportTable
    {
        /// <summary>
        /// Set to true on header rows; SaveRow does not read it.
        /// </summary>
        public bool HasHeader;
        public List<ExportColumn> Columns = new List<ExportColumn>();
    }

    /// <summary>
    /// One cell. CellType is a SpreadsheetML type code or "", SqlType is the lower-cased source
    /// type name, and Text is the value as written to the sheet.
    /// </summary>
    public class ExportColumn
    {
        public string CellType;
        public string SqlType;
        public string Text;
    }

    /// <summary>
    /// A single selected cell. Row is the grid row, and Column is the zero-based storage column.
    /// </summary>
    private class CellPosition
    {
        public long Row;
        public int Column;
    }
}
