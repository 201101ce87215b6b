/// <summary>
/// The other half of <see cref="ObjectExplorerNode"/>: a node made for a name shows the name.
/// </summary>
partial class ObjectExplorerNode
{
    public ObjectExplorerNode(string name)
        : base(name)
    {
        setValidatableName(name);
    }
}
