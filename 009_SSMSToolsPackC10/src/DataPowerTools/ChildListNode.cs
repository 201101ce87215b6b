/*
 * Extends a wrapped type node by appending text built from its Children2 array to the wrapped
 * Name. That text is built on the first Name read and then cached, so later changes to Children2
 * don't show in Name.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

internal sealed class ChildListNode : DecoratorNode
{
	private string childText;

	public TypeNode[] Children2;

    public override int Kind => 2;

    public override bool IsGenericInstance => true;
    public bool HasChildren2()
	{
		int num;
		if (Children2 != null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return num == 0 && Children2.Length != 0;
	}

	public ChildListNode(TypeNode a)
		: base(a)
	{
	}

    public override string Name => base.Name + FormatChildText();

	private string FormatChildText()
	{
		if (childText == null)
		{
			childText = HasChildren2() ? FormatChildren(Children2) : "";
		}
		return childText;
	}
}
