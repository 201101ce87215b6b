using System;
using System.Collections.Generic;

/// <summary>
/// Base class holding a capacity, the used and reserved part of it, and what is still available.
/// </summary>
public abstract class ResourceBudget
{
    private long _capacity = 0;
    /// <summary>
    /// Used is not checked against Capacity, so Available can go negative: Capacity 100 and Used
    /// 130 give -30.
    /// </summary>
    private long _used = 0;
    /// <summary>
    /// Reserved is not subtracted from Available: Capacity 100, Used 30, Reserved 50 still leave
    /// 70.
    /// </summary>
    private long _reserved = 0;

    #region properties

    /// <summary>
    /// Total capacity
    /// </summary>
    public long Capacity { get { return _capacity; } set { _capacity = value; } }
    /// <summary>
    /// Part of the capacity in use
    /// </summary>
    public long Used { get { return _used; } set { _used = value; } }
    /// <summary>
    /// Capacity not in use
    /// </summary>
    public long Available { get { return (Capacity - Used); } }
    /// <summary>
    /// Reserved amount
    /// </summary>
    public long Reserved { get { return _reserved; } set { _reserved = value; } }

    #endregion

    public ResourceBudget()
    {
    }

    #region description methods

    public virtual String Describe()
    {
        // Prints Capacity, Used, Reserved, Available in that order, each ending with a newline.
        return "Logical Reads " + this.Capacity + System.Environment.NewLine
            + "Total Response Size Shown In Results " + Used + System.Environment.NewLine
            + "Total Response Size w/o minimal columns " + Reserved + System.Environment.NewLine
            + "CPU Usage " + Available + System.Environment.NewLine;
    }

    public virtual Dictionary<String, Object> ToDictionary()
    {
        // Returns a new, empty dictionary on every call.
        return new Dictionary<String, Object>();
    }

    #endregion
}
