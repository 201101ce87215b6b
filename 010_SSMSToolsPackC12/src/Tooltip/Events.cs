/// <summary>
/// Two event-argument carriers whose fields are set once, through private setters called only from
/// their constructors, and read back through internal getters. One pairs a string with an int; the
/// other holds a long, an int and a flag.
/// </summary>
internal sealed class NamedValueEventArgs : System.EventArgs {
    private string mGridName;
    private int mGridID;
    internal NamedValueEventArgs(string gridName, int gridID) {
        this.SetName(gridName);
        this.SetValue(gridID);
    }
    internal string GetName() {
        return mGridName;
    }
    private void SetName(string value) {
        mGridName = value;
    }
    internal int GetValue() {
        return mGridID;
    }
    private void SetValue(int value) {
        mGridID = value;
    }
}
internal sealed class TimestampedEventArgs : System.EventArgs {
    private long mCount;
    private int mTimerID;
    private bool mCancel;
    /// <summary>
    /// The flag is true only when ConstantLookup.GetInt(0) returns nonzero.
    /// </summary>
    internal TimestampedEventArgs(long count, int id) : this(count, id, ConstantLookup.GetInt(0) != 0) {
    }
    internal TimestampedEventArgs(long count, int id, bool cancel) {
        this.SetTimestamp(count);
        this.SetPriority(id);
        this.SetEnabled(cancel);
    }
    internal long GetTimestamp() {
        return mCount;
    }
    private void SetTimestamp(long value) {
        mCount = value;
    }
    /// <summary>
    /// Returns the id constructor argument.
    /// </summary>
    internal int GetPriority() {
        return mTimerID;
    }
    private void SetPriority(int value) {
        mTimerID = value;
    }
    /// <summary>
    /// Returns the cancel constructor argument.
    /// </summary>
    internal bool IsEnabled() {
        return mCancel;
    }
    private void SetEnabled(bool value) {
        mCancel = value;
    }
}
