/// <summary>
/// Decorator reporting Kind 5 and IsByRef, whose Name is the wrapped name plus a fixed suffix.
/// </summary>
internal sealed class TerminatorNode : DecoratorNode
{
    public override int Kind => 5;

    public override bool IsByRef => true;
    public TerminatorNode(TypeNode a)
		: base(a)
	{
	}

    public override string Name => base.Name + StringDecryptor.DecryptString("", 58611);
}
