/// <summary>
/// Defines two explorer node types: Tracker keeps an ItemGroup for later retrieval, while Recorder
/// adds only constructors.
/// </summary>
internal sealed class Tracker : ExplorerNode, ITrackable {
    private ItemGroup payload;

    public Tracker() {
    }

    public Tracker(string name) : base(name) {
    }

    /// <summary>
    /// Returns the group last passed to SetPayload, or null if SetPayload has not been called.
    /// </summary>
    public ItemGroup RefreshText() {
        return payload;
    }

    public void SetPayload(ItemGroup group) {
        payload = group;
    }
}

internal sealed class Recorder : ExplorerNode, ITrackable {
    public Recorder() {
    }

    public Recorder(string name) : base(name) {
    }
}
