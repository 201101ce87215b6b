/// <summary>
/// Node that also carries title, owner, category and comment strings, set once by the constructor
/// and read-only afterwards. Label, data and index pass through to Node.
/// </summary>
public class TitledNode : Node {
    public TitledNode(string label, byte[] data, int index, string title, string owner, string category, string comment) : base(label, data, index) {
        this.Title = title;
        this.Comment = comment;
        this.Owner = owner;
        this.Category = category;
    }
    public string Title { get; private set; }
    public string Owner { get; private set; }
    public string Category { get; private set; }
    public string Comment { get; private set; }
}
