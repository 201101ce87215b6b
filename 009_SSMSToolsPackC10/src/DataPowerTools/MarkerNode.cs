/// <summary>
/// Decorator reporting Kind 3 and IsPointer, whose Name is the wrapped name plus a fixed suffix.
/// </summary>
internal sealed class MarkerNode : DecoratorNode
{
	public MarkerNode(TypeNode a)
		: base(a)
	{
	}

    public override int Kind => 3;

    public override bool IsPointer => true;

    public override string Name => base.Name + StringDecryptor.DecryptString("", 58500);
}
