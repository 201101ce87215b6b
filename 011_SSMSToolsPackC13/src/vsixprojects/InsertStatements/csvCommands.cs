/*
 * Turns one grid cell value into SQL literal text, chosen by the value's CLR type and, for strings
 * and dates, by the type name passed as columnName. FormatValue always asks for quoting. With
 * columnNeedsQuoting false, FormatValueCore returns bare text for strings, GUIDs, dates, offsets
 * and times, while binary, numeric and boolean output is the same either way. Dates and
 * non-integer numbers use the invariant culture, so regional settings do not change the text.
 */
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Forms;

internal class SqlLiteralFormatterBase : StatementWriterBase
{
    /// <summary>
    /// Derived commands set this in Prepare to the active window's result grids, and the focused
    /// grid is picked from it.
    /// </summary>
    protected IList<GridControl> GridControls;

    protected string FormatValue(Type dataType, object value, bool isMinValue, string columnName)
    {
        return this.FormatValueCore(dataType, value, isMinValue, columnName, true);
    }

    protected string FormatValueCore(Type dataType, object value, bool isMinValue, string columnName, bool columnNeedsQuoting)
    {
        string returnValue = null;
        if (dataType == typeof(string))
        {
            if (!columnNeedsQuoting)
            {
                returnValue = value.ToString();
            }
            else
            {
                // columnName is compared with type names here, so the UnicodeSingleQuote opening
                // is used only for ntext, nchar and nvarchar.
                Boolean UseUnicode = false;
                if (columnName == StringConstants.ntext ||
                    columnName == StringConstants.nchar ||
                    columnName == StringConstants.nvarchar)
                {
                    UseUnicode = true;
                }
                string outputVal;
                // Doubling embedded quotes keeps the literal intact: O'Brien becomes O''Brien
                // before the surrounding quotes are added.
                outputVal = value.ToString().Replace("'", "''");
                // When isMinValue is set, leading and trailing whitespace is trimmed from the
                // escaped text. The closing quote is the plain SingleQuote in both cases.
                if (isMinValue)
                    outputVal = (UseUnicode ? StringConstants.UnicodeSingleQuote : StringConstants.SingleQuote) + outputVal.Trim() + StringConstants.SingleQuote;
                else
                    outputVal = (UseUnicode ? StringConstants.UnicodeSingleQuote : StringConstants.SingleQuote) + outputVal + StringConstants.SingleQuote;
                returnValue = outputVal;
            }
        }
        else if (dataType == typeof(Guid))  /* If value is GUID */
        {
            if (!columnNeedsQuoting)
            {
                returnValue = value.ToString();
            }
            else
            {
                returnValue = StringConstants.SingleQuote + value.ToString().ToUpper() + StringConstants.SingleQuote;
            }
        }
        else if (dataType == typeof(byte[])) /* If value is ByteArray */
        {
            // Binary data is never quoted. BitConverter.ToString gives pairs such as 0A-FF, and
            // removing the Hyphen separator leaves 0AFF after the Hexadecimal prefix.
            returnValue = StringConstants.Hexadecimal + BitConverter.ToString((byte[])value).Replace(StringConstants.Hyphen, "").ToString();
        }
        else if (dataType == typeof(DateTime)) /* If value is datetime */
        {
            // Only datetime and smalldatetime get their own formats, and any other type name falls
            // back to the datetime2 format.
            string format = "";
            if (columnName == StringConstants.datetime)
            {
                format = StringConstants.DateTimeStandardFormat;
            }
            else if (columnName == StringConstants.smalldatetime)
            {
                format = StringConstants.smalldatetimestandardformat;
            }
            else
            {
                format = StringConstants.datetime2standardformat;// Default
            }

            String outputVal = ((DateTime)value).ToString(format, CultureInfo.InvariantCulture);
            if (!columnNeedsQuoting)
            {
                returnValue = outputVal;
            }
            else
            {
                returnValue = StringConstants.SingleQuote + outputVal + StringConstants.SingleQuote;
            }
        }
        else if (dataType == typeof(DateTimeOffset))
        {
            String outputVal = ((DateTimeOffset)value).ToString(StringConstants.datetimeoffsetformat, CultureInfo.InvariantCulture);
            if (!columnNeedsQuoting)
            {
                returnValue = outputVal;
            }
            else
            {
                returnValue = StringConstants.SingleQuote + outputVal + StringConstants.SingleQuote;
            }
        }
        else if (dataType == typeof(TimeSpan))
        {
            // TimeSpan.ToString uses the invariant constant format, so 1 hour 2 minutes 3.5
            // seconds prints as 01:02:03.5000000.
            String outputVal = ((TimeSpan)value).ToString();
            if (!columnNeedsQuoting)
            {
                returnValue = outputVal;
            }
            else
            {
                returnValue = StringConstants.SingleQuote + outputVal + StringConstants.SingleQuote;
            }
        }
        else if (dataType == typeof(Single) || dataType == typeof(Double))
        {
            // Single is widened to Double first, so a float cell may print extra digits of its
            // binary value. The invariant culture always writes a period as the decimal separator.
            returnValue = Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }
        else if (dataType == typeof(Decimal))
        {
            returnValue = ((Decimal)value).ToString(CultureInfo.InvariantCulture);
        }
        else if (dataType == typeof(Boolean))
        {
            // Booleans map to the two bit constants and are never quoted.
            if ((bool)value)
            {
                returnValue = StringConstants.nBitValue1;
            }
            else
            {
                returnValue = StringConstants.nBitValue0;
            }
        }
        else if (dataType == typeof(Int16)
            || dataType == typeof(Int32)
            || dataType == typeof(Int64)
            || dataType == typeof(UInt16)
            || dataType == typeof(UInt32)
            || dataType == typeof(UInt64))
        {
            returnValue = value.ToString();
        }
        else
        {
            // Types not listed above, Byte among them, are written with their own ToString and no
            // quotes.
            returnValue = value.ToString();
        }

        return returnValue;
    }
}
