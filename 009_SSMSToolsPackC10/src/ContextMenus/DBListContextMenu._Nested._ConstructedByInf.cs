/*
 * Stores a value object and an integer number on a type node that reports Kind 1 and
 * IsGenericParameter true. Both fields are read and written only through their paired get and set
 * methods.
 */
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

internal sealed class ValueNode : TypeNode
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private object value;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int number;

	public object GetValue2()
	{
		return value;
	}

	public void SetValue(object a)
	{
		value = a;
	}

	public int GetNumber()
	{
		return number;
	}

	public void SetNumber(int a)
	{
		number = a;
	}

    public override int Kind => 1;

    public override bool IsGenericParameter => true;
    public ValueNode(string a)
		: base(a)
	{
	}
}
