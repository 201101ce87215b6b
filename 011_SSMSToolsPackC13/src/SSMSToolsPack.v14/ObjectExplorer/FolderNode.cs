/// <summary>A custom folder in the Object Explorer tree: its caption counts the items it holds.</summary>
internal class FolderNode : ObjectNode
{
    public FolderNode(string text) : base(text)
    {
    }
}
