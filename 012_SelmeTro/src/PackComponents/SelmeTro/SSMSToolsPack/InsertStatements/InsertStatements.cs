/*
 * Turns .NET values into SQL literal text, and has two handlers that build an insert script from
 * the focused results grid and write it out. Each handler first checks that the feature is
 * enabled. It then stores the mode, connects the results host and caches its grid controls in the
 * shared field. Next it builds the script from the first focused grid and hands it to WriteOutput,
 * which reads the stored mode.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.InsertStatements;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

internal class SqlValueFormatter : ScriptWriterBase
{
    /// <summary>
    /// Stays null until a handler fills it from the results host, just before building a script.
    /// </summary>
    protected IList<GridControl> gridControls;

    /// <summary>
    /// The default path always quotes. Being virtual, derived handlers can change how every value
    /// is formatted.
    /// </summary>
    protected virtual string FormatValue(Type type, object value, bool trim, string sqlTypeName)
    {
        return FormatValueCore(type, value, trim, sqlTypeName, true);
    }

    /// <summary>
    /// Matches exact types, not assignable ones, and every branch dereferences value, so it must be
    /// non-null. Only strings, Guids, dates, offsets and TimeSpans use the quote flag; binary,
    /// numeric and bool values are never quoted.
    /// </summary>
    protected string FormatValueCore(Type type, object value, bool trim, string sqlTypeName, bool quote)
    {
        if (type == typeof(string))
        {
            if (!quote)
                return value.ToString();

            // The == comparison is ordinal and case-sensitive, so the type name must match one of
            // the three looked-up names exactly to get the alternate prefix.
            bool isUnicode = sqlTypeName == StringLookup.Get(50862)
                             || sqlTypeName == StringLookup.Get(50871)
                             || sqlTypeName == StringLookup.Get(50877);

            // Quotes are replaced before the wrapping quotes are added, so the outer quotes
            // themselves are never replaced.
            string text = value.ToString().Replace("'", StringLookup.Get(50821));
            string prefix = isUnicode ? StringLookup.Get(50824) : "'";

            // Trim happens inside the quotes, so " ab " becomes the prefix, then ab, then a
            // closing quote.
            if (trim)
                text = string.Concat(prefix, text.Trim(), "'");
            else
                text = string.Concat(prefix, text, "'");

            return text;
        }

        if (type == typeof(Guid))
        {
            if (!quote)
                return value.ToString();

            return "'" + value.ToString().ToUpper() + "'";
        }

        if (type == typeof(byte[]))
        {
            // BitConverter gives "0A-FF", and removing the dashes leaves "0AFF" after the
            // looked-up prefix. This ignores the quote flag.
            return StringLookup.Get(50827) + BitConverter.ToString((byte[])value).Replace(@"-", "");
        }

        if (type == typeof(DateTime))
        {
            string format;
            // The format depends only on sqlTypeName. Invariant culture keeps separators
            // independent of the user's locale.
            if (sqlTypeName == StringLookup.Get(50832))
                format = StringLookup.Get(50842);
            else if (sqlTypeName == StringLookup.Get(50806))
                format = StringLookup.Get(50811);
            else
                format = StringLookup.Get(50758);

            string text = ((DateTime)value).ToString(format, CultureInfo.InvariantCulture);
            if (!quote)
                return text;

            return "'" + text + "'";
        }

        if (type == typeof(DateTimeOffset))
        {
            string text = ((DateTimeOffset)value).ToString(StringLookup.Get(50782), CultureInfo.InvariantCulture);
            if (!quote)
                return text;

            return "'" + text + "'";
        }

        if (type == typeof(TimeSpan))
        {
            // The default TimeSpan format is constant, so one day and two hours becomes
            // 1.02:00:00.
            string text = ((TimeSpan)value).ToString();
            if (!quote)
                return text;

            return "'" + text + "'";
        }

        if (type == typeof(float) || type == typeof(double))
        {
            // Invariant culture always writes a dot as the decimal separator.
            return Convert.ToDouble(value).ToString(CultureInfo.InvariantCulture);
        }

        if (type == typeof(decimal))
        {
            return ((decimal)value).ToString(CultureInfo.InvariantCulture);
        }

        if (type == typeof(bool))
        {
            // Written as a bit literal.
            return (bool)value ? "1" : "0";
        }

        // Any other type falls back to its own ToString.
        return value.ToString();
    }
}

internal sealed partial class GridCellInsertHandler : SqlValueFormatter
{
    /// <summary>
    /// Always passes false as the option.
    /// </summary>
    public override void Mark(int mode)
    {
        InsertCellValue(mode, false);
    }

    public void InsertCellValue(int mode, bool option)
    {
        if (InsertStatementsSettings.GetInstance().Enabled == false)
        {
            MessageBox.Show(
               @"The Insert Statements are disabled. Please enable them in the settings under Tools -> SSMSToolsPack -> Features -> Query Results -> Copy Insert Results and enable the options 'Enabled'",
                @"Copy Insert Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        exportMode = mode;
        EditorContext.ResultsGridHost.Connect();
        gridControls = EditorContext.ResultsGridHost.Container.Results.GridControls;

        // If several grids were focused, the first is used. With none, nothing is built or
        // written.
        GridControl gridControl = gridControls.Where(x => x.Focused).FirstOrDefault();
        if (gridControl == null) return;

        string clipboardData = BuildCellInsertScript(gridControl, option);

        WriteOutput(clipboardData);
    }

    private void WriteOutput(string clipboardData)
    {
        // Redraw is turned off while the text is inserted. The finally block turns it back on even
        // if the insert throws. Modes other than 3 and 4 produce no output.
        if (exportMode == 3)
        {
            try
            {
                EditorContext.EditorRedrawGuard.SetRedraw(false, false);
                InsertText(clipboardData);
            }
            finally
            {
                EditorContext.EditorRedrawGuard.SetRedraw(true, false);
            }
        }
        else if (exportMode == 4)
        {
            // The script is placed on the clipboard as Unicode text, then a confirmation is shown.
            Clipboard.SetText(clipboardData, TextDataFormat.UnicodeText);
            MessageBox.Show(@"Data transformed and inserts made now in the clipboard...",
                @"Insert Statement Replace Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}

internal sealed partial class GridRowInsertHandler : SqlValueFormatter
{
    /// <summary>
    /// Same sequence as the cell handler, but the script comes from BuildRowInsertScript.
    /// </summary>
    public override void Mark(int mode)
    {
        if (InsertStatementsSettings.GetInstance().Enabled == false)
        {
            MessageBox.Show(@"The Insert Statements are disabled. Please enable them in the settings under Tools -> SSMSToolsPack -> Features -> Query Results -> Copy Insert Results and enable the options 'Enabled'", @"Copy Insert Results", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        exportMode = mode;
        EditorContext.ResultsGridHost.Connect();
        gridControls = EditorContext.ResultsGridHost.Container.Results.GridControls;

        GridControl gridControl = gridControls.Where(x => x.Focused).FirstOrDefault();
        if (gridControl == null) return;

        string clipboardData = BuildRowInsertScript(gridControl);
        WriteOutput(clipboardData);
    }

    private void WriteOutput(string clipboardData)
    {
        if (exportMode == 3)
        {
            try
            {
                EditorContext.EditorRedrawGuard.SetRedraw(false, false);
                base.InsertText(clipboardData);
            }
            finally
            {
                EditorContext.EditorRedrawGuard.SetRedraw(true, false);
            }
        }
        else if (exportMode == 4)
        {
            Clipboard.SetText(clipboardData, TextDataFormat.UnicodeText);
            MessageBox.Show(@"Data transformed and inserts made now in the clipboard...",
                @"Insert Statement Replace Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
