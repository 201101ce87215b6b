/// <summary>A custom folder node that holds the folder's definition (its NodeGroup).</summary>
internal sealed class ValueHolder : FolderNode
{
    private NodeGroup value;

    public ValueHolder(string text) : base(text)
    {
    }

    public NodeGroup GetValue()
    {
        return value;
    }

    public void SetValue(NodeGroup group)
    {
        value = group;
    }
}
