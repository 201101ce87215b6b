/*
 * Decorator reporting Kind 4 and IsArray. Its Name appends a bracketed dimension string that is
 * built from count on the first read and then cached.
 */
using System.Text;

internal sealed class SequenceNode : DecoratorNode
{
	private int count;

	private string dimensions;

	public int GetCount()
	{
		return count;
	}

    public override int Kind => 4;

    public override bool IsArray => true;

	public SequenceNode(TypeNode element, int count)
		: base(element)
	{
		this.count = count;
	}

    public override string Name => base.Name + FormatDimensions();

	private string FormatDimensions()
	{
		if (dimensions == null)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(StringDecryptor.DecryptString("", 58602));
			// A separator goes in count-1 times between the opening and closing text, so a count
			// of 3 gives two separators and a count of 0 or 1 gives none.
			for (int i = 0; i < count; i++)
			{
				if (i < count - 1)
				{
					builder.Append(StringDecryptor.DecryptString("", 62514));
				}
			}
			builder.Append(StringDecryptor.DecryptString("", 58508));
			dimensions = builder.ToString();
		}
		return dimensions;
	}
}
