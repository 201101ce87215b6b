using System;

public class MemoryUsage
{
    public long Capacity { get { return _capacity; } set { _capacity = value; } }
    private long _capacity;
    public long Used { get { return _used; } set { _used = value; } }
    private long _used;
    /// <summary>
    /// Computed on each read as Capacity minus Used, with no backing field; Capacity 100 and Used
    /// 30 give 70, and it turns negative when Used exceeds Capacity.
    /// </summary>
    public long Available { get { return Capacity - Used; } }
    public long Reserved { get { return _reserved; } set { _reserved = value; } }
    private long _reserved;

    /// <summary>
    /// Builds four newline-terminated lines showing Capacity, Used, Reserved, then Available under
    /// the labels shown.
    /// </summary>
    public virtual string Describe()
    {
        string result = string.Empty;
        // Assigns rather than appends, replacing the initial value.
        result = string.Format("Connections ended on {0}{1}", Capacity, Environment.NewLine);
        result += string.Format("Connections started on {0}{1}", Used, Environment.NewLine);
        result += string.Format("Actual time connections were active during above elapsed time {0}{1}", Reserved, Environment.NewLine);
        result += string.Format("Elapsed time between starting and ending connections {0}{1}", Available, Environment.NewLine);
        return result;
    }
}
