/*
 * Extends the counting table with a format string chosen from the key type, so DateTime and
 * DateTimeOffset keys are written with a fixed pattern under the invariant culture. The
 * constructor picks the format, and KeyToString applies it when ToDictionary turns Tag and Item
 * into text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

public class FormattedRange<T> : CountTable<T>
{
    private string format;

    public FormattedRange()
    {
        if (typeof(T) == typeof(DateTime))
        {
            this.Used = StringTable.fi(62784);
        }
        else if (typeof(T) == typeof(DateTimeOffset))
        {
            this.Used = StringTable.fi(62820);
        }
        else if (typeof(T) == typeof(TimeSpan))
        {
            this.Used = StringTable.fi(62725);
        }
        else
        {
            this.Used = "";
        }
    }

    public override Dictionary<string, object> ToDictionary()
    {
        // Math.Sign adds -1, 0 or 1 to Reserved; for example, Reserved 3 with a positive Available
        // gives 4.
        return new Dictionary<string, object>
        {
            { StringTable.fi(62740), base.Capacity },
            { StringTable.fi(62750), base.Used },
            { StringTable.fi(62767), this.Available },
            { StringTable.fi(62768), this.Reserved + Math.Sign(this.Available) },
            { StringTable.fi(63169), this.KeyToString(this.Tag) },
            { StringTable.fi(63181), this.KeyToString(base.Item) }
        };
    }

    public override string Describe()
    {
        return string.Concat(base.Describe(), this.i());
    }

    public override string KeyToString(T value)
    {
        // TimeSpan keys always take the base conversion, as do keys whose type is not IFormattable
        // or when the format is empty.
        if (this.Used != "" && (object)value is IFormattable && !((object)value is TimeSpan))
        {
            return ((IFormattable)(object)value).ToString(this.Used, CultureInfo.InvariantCulture);
        }
        return base.KeyToString(value);
    }

    /// <summary>
    /// Hides the base Used, so here Used means the format string, and the base count must be
    /// reached through base.Used or a cast.
    /// </summary>
    public new string Used
    {
        get { return this.format; }
        private set { this.format = value; }
    }
}
