/*
 * Growable int list that starts with 16 slots, doubles its capacity when full, and copies only the
 * filled part out in ToArray.
 */
using System;
using System.Reflection;

[DefaultMember("Item")]
internal sealed class IntList2
{
	private int[] items;

	private int count;

	public IntList2()
	{
		items = new int[16];
	}

	public int Count()
	{
		return count;
	}

	public int ValueAt(int index)
	{
		return items[index];
	}

	/// <summary>
	/// Returns the slot the value was stored in, which equals the count before the add.
	/// </summary>
	public int Add(int value)
	{
		if (count == items.Length)
		{
			int[] array = new int[count * 2];
			Array.Copy(items, 0, array, 0, count);
			items = array;
		}
		items[count] = value;
		int index = count;
		count = index + 1;
		return index;
	}

	public int[] ToArray()
	{
		int[] array = new int[count];
		Array.Copy(items, 0, array, 0, count);
		return array;
	}
}
