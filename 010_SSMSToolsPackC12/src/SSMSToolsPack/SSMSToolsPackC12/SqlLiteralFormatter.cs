/*
 * Turns one grid cell value into literal text, choosing the form by the value's CLR type and, for
 * strings and dates, by the SQL data type name. FormatSqlValue always asks BuildSqlValue for
 * quoted output. With quoteValue false, strings, Guids, dates, offsets and times come back bare,
 * while binary, floating, decimal, boolean and other values are the same either way. GridControls
 * holds the grids that derived commands search for the focused one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.SqlServer.Management.UI.Grid;

internal partial class SqlLiteralFormatter : StatementWriter
{
    /// <summary>
    /// Derived commands fill this in ProcessValue before they search it.
    /// </summary>
    protected IList<GridControl> GridControls;

    protected string FormatSqlValue(Type type, object value, bool trimText, string dataTypeName)
    {
        return BuildSqlValue(type, value, trimText, dataTypeName, true);
    }

    protected string BuildSqlValue(Type type, object value, bool trimText, string dataTypeName, bool quoteValue)
    {
        // Unquoted strings are returned raw, with no replacement applied.
        if (type == typeof(string))
        {
            if (!quoteValue)
                return value.ToString();

            bool isUnicode = false;
            // These three type names select the alternative opening prefix; every other string
            // type starts with the plain delimiter.
            if (dataTypeName == StringTable.fi(52198) || dataTypeName == StringTable.fi(52201) || dataTypeName == StringTable.fi(52215))
                isUnicode = true;

            // The delimiter string is replaced inside the text before the text is wrapped in that
            // same delimiter.
            string text = value.ToString().Replace(StringTable.fi(52221), StringTable.fi(52223));
            // Trimming happens inside the delimiters, so the delimiters themselves are never
            // trimmed.
            if (trimText)
                text = string.Concat(isUnicode ? StringTable.fi(52216) : StringTable.fi(52221), text.Trim(), StringTable.fi(52221));
            else
                text = string.Concat(isUnicode ? StringTable.fi(52216) : StringTable.fi(52221), text, StringTable.fi(52221));
            return text;
        }

        if (type == typeof(Guid))
        {
            if (!quoteValue)
                return value.ToString();
            return string.Concat(StringTable.fi(52221), value.ToString().ToUpper(), StringTable.fi(52221));
        }

        // BitConverter.ToString turns {0x0A, 0xFF} into "0A-FF". A table string is then removed
        // from that text and a prefix is added. This branch ignores quoteValue.
        if (type == typeof(byte[]))
            return string.Concat(StringTable.fi(52101), BitConverter.ToString((byte[])value).Replace(StringTable.fi(52102), "").ToString());

        if (type == typeof(DateTime))
        {
            string format = "";
            // Two type names each get their own format and every other name uses a default. The
            // invariant culture makes the output independent of the machine's locale.
            if (dataTypeName == StringTable.fi(52096))
                format = StringTable.fi(52106);
            else if (dataTypeName == StringTable.fi(52142))
                format = StringTable.fi(52149);
            else
                format = StringTable.fi(52158);

            string dateText = ((DateTime)value).ToString(format, CultureInfo.InvariantCulture);
            if (!quoteValue)
                return dateText;
            return string.Concat(StringTable.fi(52221), dateText, StringTable.fi(52221));
        }

        if (type == typeof(DateTimeOffset))
        {
            string offsetText = ((DateTimeOffset)value).ToString(StringTable.fi(52054), CultureInfo.InvariantCulture);
            if (!quoteValue)
                return offsetText;
            return string.Concat(StringTable.fi(52221), offsetText, StringTable.fi(52221));
        }

        if (type == typeof(TimeSpan))
        {
            // TimeSpan's default format gives, for example, 1 h 2 min 3 s as "01:02:03".
            string timeText = ((TimeSpan)value).ToString();
            if (!quoteValue)
                return timeText;
            return string.Concat(StringTable.fi(52221), timeText, StringTable.fi(52221));
        }

        // The "R" round-trip format keeps enough digits for the text to parse back to the same
        // value, and the invariant culture keeps "." as the decimal separator.
        if (type == typeof(float) || type == typeof(double))
            return ((IFormattable)value).ToString("R", CultureInfo.InvariantCulture);

        // Decimal keeps its scale, so 1.50m becomes "1.50".
        if (type == typeof(decimal))
            return ((decimal)value).ToString(CultureInfo.InvariantCulture);

        if (type == typeof(bool))
            return (bool)value ? StringTable.fi(52080) : StringTable.fi(52086);

        // Any other type falls back to ToString and is never quoted. Every path calls
        // value.ToString() or casts, so value must not be null.
        return value.ToString();
    }
}
