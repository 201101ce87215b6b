using System;
using System.Collections.Generic;

public abstract partial class CountTable<TKeyIn> : ResourceBudget
{
    TKeyIn _item;

    public TKeyIn Item
    {
        get { return _item; }
        set { _item = value; }
    }

    TKeyIn _tag;

    public TKeyIn Tag
    {
        get { return _tag; }
        set { _tag = value; }
    }

    Dictionary<TKeyIn, long> _counts;

    public Dictionary<TKeyIn, long> Counts
    {
        get { return _counts; }
        private set { _counts = value; }
    }

    public CountTable()
    {
        // Counts is created here and its setter is private, so it is never null.
        Counts = new Dictionary<TKeyIn, long>();
    }

    public override string Describe()
    {
        // The comma starts the line after Item, not the end of Item's line.
        return base.Describe() + ":"
            + Environment.NewLine
            + KeyToString(Item)
            + Environment.NewLine + ","
            + KeyToString(Tag)
            + Environment.NewLine;
    }

    /// <summary>
    /// Returns the string representation of the provided object, specific to the <typeparamref name="TKeyIn"/> generic parameter type.
    /// </summary>
    /// <param name="value">The typed object to convert to a string.</param>
    /// <returns>A string representing the value provided.</returns>
    public virtual string KeyToString(TKeyIn value)
    {
        
        // A null value throws here, and Describe passes Item and Tag, which stay at their default
        // until set, so a reference-type key must be assigned first or this overridden.
        return value.ToString();
    }

    private KeyValuePair<string, long> Convert(KeyValuePair<TKeyIn, long> value)
    {
        return new KeyValuePair<string, long>(KeyToString(value.Key), value.Value);
    }
}
