/*
 * Type node that stores only an integer position, set at construction, and reports IsSentinel
 * true.
 */
using System.Diagnostics;

internal sealed class IndexNode : TypeNode
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int position;

	public int GetPosition()
	{
		return position;
	}

	public void SetPosition(int a)
	{
		position = a;
	}

	public IndexNode(int a)
	{
		SetPosition(a);
	}

    public override bool IsSentinel => true;
}
