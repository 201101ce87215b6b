/*
 * Base for nodes that wrap another type node, forwarding Name and Scope to it. FullName adds a
 * separator and Scope's name only when a Scope exists. Setting Scope needs a wrapped node, while
 * reading it just yields null without one.
 */
using System.Diagnostics;

internal abstract class DecoratorNode : TypeNode
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private TypeNode wrapped;

	public TypeNode GetWrapped()
	{
		return wrapped;
	}

	public void SetWrapped(TypeNode a)
	{
		this.wrapped = a;
	}

    public override string Name => GetWrapped()?.Name;

    public override bool IsMethodContext => true;

    public override string FullName => Scope == null ? this.Name : this.Name + StringDecryptor.DecryptString("", 58098) + Scope.GetName();

    public override NameBox Scope
	{
		get
		{
			return GetWrapped()?.Scope;
		}
		set
		{
			GetWrapped().Scope = value;
		}
	}

	internal DecoratorNode(TypeNode a)
	{
		SetWrapped(a);
	}
}
