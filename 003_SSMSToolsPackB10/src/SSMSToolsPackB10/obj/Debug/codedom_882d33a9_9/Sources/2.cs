/*
 * Base node with text and a parent, plus one int that packs a kind into its top 8 bits and an
 * index into its low 24.
 */
using System.Diagnostics;

internal class BaseNode
{
	private string text;

	public TreeNode Parent;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int flags;

	public int GetFlags()
	{
		return flags;
	}

	public void SetFlags(int value)
	{
		flags = value;
	}

	public int GetKind()
	{
		// For example, flags 0x02000005 gives kind 2 here and index 5 below.
		return GetFlags() >> 24;
	}

	public int GetIndex()
	{
		return GetFlags() & 0xFFFFFF;
	}

	public virtual string Text
	{
		get
		{
			return text;
		}
		set
		{
			text = value;
		}
	}

	public BaseNode()
	{
		text = "";
	}

	public BaseNode(string text)
	{
		this.text = text;
	}
}
