/*
 * Turns rows of the results grids into INSERT statement text and delivers it either into the query
 * editor (mode 3) or onto the clipboard (mode 4). Mark stores the mode and the grid list, then
 * formats only the focused grid and delivers it at once. DoWork builds text for every grid,
 * checking for cancellation between grids, and DoWork2 delivers that text. DoWork2 then resets the
 * shared exportMode and gridControls state. FormatValue turns each cell value into a SQL literal
 * by its CLR type, and GetSafeString escapes text placed between quotes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;
using PostSharp.Patterns.Diagnostics;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class GridRowExporter : SqlValueFormatter
{
    #region private methods

    [Log]
    private bool DoWork(SelmeTroTriple e)
    {
        // On entry e.f carries the file number; a null means there is nothing to run, so the
        // method reports failure.
        if (e.f == null)
        {
            return false;
        }

        long fileNumber = (long)e.f;
        StringBuilder sb = new StringBuilder();
        long sum = 0;
        BackgroundWorker backgroundWorker1 = (BackgroundWorker)(object)e;

        // Cancellation is checked only between grids, so a grid already being written is finished
        // before the method stops.
        for (int i = 0; i < gridControls.Count; i++)
        {
            if (backgroundWorker1.CancellationPending)
            {
                return false;
            }

            GridControl con = gridControls[i];

            // Grids are numbered from 1, and sum is the count of rows in earlier grids. With three
            // grids of 10, 5 and 7 rows, the third grid gets index 3 and offset 15.
            WriteInsertForGrid(con, i + 1, sb, e, sum, fileNumber);
            sum += con.GridStorage.NumRows();
        }
        backgroundWorker1.ReportProgress(100);

        // e.f is reused, so after this line it holds the StringBuilder instead of the file number.
        // DoWork2 relies on that and calls ToString on it.
        e.f = sb;
        return true;
    }

    [Log]
    private bool DoWork2(SelmeTroTriple e)
    {
        if (e.f == null)
        {
            return false;
        }

        // Any mode other than 3 or 4 delivers nothing but still falls through to the reset below.
        switch (exportMode)
        {
            case 3:
                {
                    try
                    {
                        // Redraw is switched off while the text goes in, and the finally block
                        // turns it back on even if InsertText throws.
                        EditorContext.EditorRedrawGuard.e(false, false);
                        InsertText(e.f.ToString());
                    }
                    finally
                    {
                        EditorContext.EditorRedrawGuard.e(true, false);
                    }
                }
                break;
            case 4:
                {
                    Clipboard.SetText(e.f.ToString(), TextDataFormat.UnicodeText);
                    _ = MessageBox.Show("Done", "SSMS Tools Pack", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                break;
        }

        // The mode and grid list are cleared only after delivery, so the next export starts from a
        // clean state.
        exportMode = 0;
        gridControls.Clear();
        return true;
    }

    #endregion private methods
}

internal sealed partial class InsertStatementsGenerator : SqlValueFormatter
{
    [Log]
    public override void Mark(int parameter)
    {
        // If the feature is turned off in settings, the method returns before exportMode or
        // gridControls are changed.
        if (!InsertStatementsSettings.GetInstance().Enabled)
        {
            _ = MessageBox.Show("Enabled is set to false in Tools > Options > SSMS Tools Pack > Insert Statements settings. Please set to true to continue.", "SSMS Tools Pack", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        exportMode = parameter;
        // a() runs before c.e.c is read, and the grid list is taken from it afterwards.
        EditorContext.ResultsGridHost.a();
        gridControls = EditorContext.ResultsGridHost.c.e.c;
        // Only the grid that has focus is exported. If no grid has focus, the method does nothing
        // and the mode stays set.
        var con = gridControls.Where(c => c.Focused).FirstOrDefault();
        if (con == null)
        {
            return;
        }
        var statement = GetInsertStatement(con);
        WriteToClipboardInternal(statement);
    }

    #region private methods

    /// <summary>
    /// Doubles single quotes so the text stays inside a SQL string literal. Newline, carriage
    /// return, tab, backslash, double quote, backspace and form feed pass through unchanged. For
    /// example, O'Neil becomes O''Neil.
    /// </summary>
    [Log]
    private string GetSafeString(string input)
    {
        StringBuilder sb = new StringBuilder();
        string procStr = input;
        for (int i = 0; i < procStr.Length; i++)
        {
            char currentChar = procStr[i];
            switch (currentChar)
            {
                case '\n':
                    {
                        _ = sb.Append(currentChar);
                    }

                    break;
                case '\r':
                    {
                        _ = sb.Append(currentChar);
                    }

                    break;
                case '\t':
                    {
                        _ = sb.Append(currentChar);
                    }

                    break;
                case '\\':
                    {
                        _ = sb.Append(currentChar);
                    }

                    break;
                case '\"':
                    {
                        _ = sb.Append(currentChar);
                    }

                    break;
                case '\'':
                    {
                        _ = sb.Append("''");
                    }

                    break;
                case '\b':
                    {
                        _ = sb.Append(currentChar);
                    }

                    break;
                case '\f':
                    {
                        _ = sb.Append(currentChar);
                    }

                    break;
                default:
                    {
                        if (char.IsControl(currentChar))
                        {
                            _ = sb.AppendFormat("\\u{0:x4}", (int)currentChar);
                        }
                        else
                        {
                            _ = sb.Append(currentChar);
                        }
                    }
                    break;
            }
        }
        return sb.ToString();
    }

    [Log]
    private void WriteToClipboardInternal(string statement)
    {
        // This is the same delivery as DoWork2, but it does not reset exportMode or gridControls.
        if (exportMode == 3)
        {
            try
            {
                EditorContext.EditorRedrawGuard.e(false, false);
                InsertText(statement);
            }
            finally
            {
                EditorContext.EditorRedrawGuard.e(true, false);
            }
        }
        else if (exportMode == 4)
        {
            Clipboard.SetText(statement, TextDataFormat.UnicodeText);
            _ = MessageBox.Show("Done", "SSMS Tools Pack", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }

    [Log]
    protected override string FormatValue(Type t, object value, bool b, string s)
    {
        string stringValue = value?.ToString();
        string retVal;
        string format;

        if (t == typeof(string))
        {
            retVal = $"'{GetSafeString(stringValue)}'";
        }
        else if (t == typeof(Guid))
        {
            retVal = $"'{stringValue.ToUpper()}'";
        }
        else if (t == typeof(byte[]))
        {
            // Bytes become a SQL binary literal. For example, {0x0A, 0xFF} gives BitConverter's
            // "0A-FF", which becomes 0x0AFF once the dashes are removed.
            retVal = "0x" + BitConverter.ToString((byte[])value).Replace("-", "");
        }
        else if (t == typeof(DateTime))
        {
            format = "";

            // s selects the date layout. One match gives a space between date and time, the other
            // a T, and any other value uses the round-trip "o" format with seven fraction digits.
            if (s == "SQL Server 2014")
            {
                format = "yyyy-MM-dd HH:mm:ss.fff";
            }
            else if (s == "SQL Server 2016")
            {
                format = "yyyy-MM-ddTHH:mm:ss.fff";
            }
            else
            {
                format = "o";
            }

            DateTime dt = (DateTime)value;
            var temp = dt.ToString(format, CultureInfo.InvariantCulture);

            retVal = $"'{temp}'";
        }
        else if (t == typeof(DateTimeOffset))
        {
            var dt = (DateTimeOffset)value;
            // The offset is kept as zzz, so a value at +02:00 ends in " +02:00" after seven
            // fraction digits.
            var temp = dt.ToString("yyyy-MM-dd HH:mm:ss.fffffff zzz", CultureInfo.InvariantCulture);

            retVal = $"'{temp}'";
        }
        else if (t == typeof(TimeSpan))
        {
            var dt = (TimeSpan)value;
            var temp = dt.ToString();

            retVal = $"'{temp}'";
        }
        else if (t == typeof(float) || t == typeof(double))
        {
            // float is widened to double and written with the invariant culture, so 1.5 is always
            // written as 1.5 and never as 1,5.
            double v = Convert.ToDouble(value);
            retVal = v.ToString(CultureInfo.InvariantCulture);
        }
        else if (t == typeof(decimal))
        {
            retVal = ((decimal)value).ToString(CultureInfo.InvariantCulture);
        }
        else if (t == typeof(bool))
        {
            // Booleans become bit literals 1 or 0 with no quotes.
            retVal = (bool)value
                ? "1" : "0";
        }
        else if (t == typeof(short) || t == typeof(int) || t == typeof(long) ||
                 t == typeof(ushort) || t == typeof(uint) || t == typeof(ulong))
        {
            retVal = value.ToString();
        }
        else
        {
            // Any type not listed above is quoted and escaped the same way as a string.
            retVal = $"'{GetSafeString(stringValue)}'";
        }

        return retVal;
    }

    #endregion private methods
}
