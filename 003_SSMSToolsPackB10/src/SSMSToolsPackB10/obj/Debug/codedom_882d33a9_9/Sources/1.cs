/// <summary>
/// Node holding links to other nodes and a bit field where bit 1 backs IsReadOnly and bit 2 backs
/// IsHidden.
/// </summary>
internal class FlaggedNode : BaseNode
{
	public int bits;

	public TreeNode[] items;

	public TreeNode[] links;

	public TreeNode target;

	public bool IsReadOnly()
	{
		return (bits & 1) == 1;
	}

	public void SetReadOnly(bool value)
	{
		if (value)
		{
			bits |= 1;
		}
		else
		{
			// -2 clears only the lowest bit and keeps the others, and -3 below clears only bit 2.
			bits &= -2;
		}
	}

	public bool IsHidden()
	{
		return (bits & 2) == 2;
	}

	public void SetHidden(bool value)
	{
		if (value)
		{
			bits |= 2;
		}
		else
		{
			bits &= -3;
		}
	}

	public FlaggedNode(string text)
		: base(text)
	{
	}
}
