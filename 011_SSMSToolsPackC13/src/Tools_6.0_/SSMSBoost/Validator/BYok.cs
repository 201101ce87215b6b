using System;
using System.Collections.Generic;

public abstract class ResourceUsage
{
    private long capacity;

    /// <summary>
    /// The total amount.
    /// </summary>
    public long Capacity
    {
        get
        {
            return this.capacity;
        }
        // Any value is stored unchecked, including negatives.
        set
        {
            this.capacity = value;
        }
    }

    private long used;

    /// <summary>
    /// The amount in use.
    /// </summary>
    public long Used
    {
        get
        {
            return this.used;
        }
        set
        {
            this.used = value;
        }
    }

    /// <summary>
    /// The amount still free.
    /// </summary>
    public long Available
    {
        // Reserved is not subtracted here, so Capacity 100, Used 30 and Reserved 20 give 70.
        // Nothing stops Used from exceeding Capacity, in which case the result is negative.
        get { return Capacity - Used; }
    }

    private long reserved;

    /// <summary>
    /// The reserved amount.
    /// </summary>
    public long Reserved
    {
        get
        {
            return this.reserved;
        }
        set
        {
            this.reserved = value;
        }
    }

    public ResourceUsage()
    {
    }

    /// <summary>
    /// Converts the data represented by this object to the localized 
    /// string format.
    /// </summary>
    /// <returns>The localized string format of data.</returns>
    public virtual string Describe()
    {
        // The output is unlabelled lines in the order Capacity, Used, Reserved, Available, each
        // ending with a newline. Readers depend on that order. Numbers use the current culture's
        // format.
        return string.Empty
            + string.Format("{0}", Capacity) + Environment.NewLine
            + string.Format("{0}", Used) + Environment.NewLine
            + string.Format("{0}", Reserved) + Environment.NewLine
            + string.Format("{0}", Available) + Environment.NewLine
            ;
    }

    /// <summary>
    /// Returns the dictionary format of this object.
    /// </summary>
    /// <returns>A new dictionary.</returns>
    public virtual Dictionary<string, object> ToDictionary()
    {
        var result = new Dictionary<string, object>();
        return result;
    }
}
