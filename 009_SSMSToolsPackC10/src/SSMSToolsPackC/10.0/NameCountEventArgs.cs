/*
 * Event data pairing a title with a count, both set once in the constructor and read back through
 * internal getters; the title is stored as given, with no null check.
 */
using System;

internal sealed class NameCountEventArgs : EventArgs
{
	private string title;

	private int count;

	internal NameCountEventArgs(string title, int count)
	{
		this.SetTitle(title);
		this.SetCount(count);
	}

	internal string GetTitle()
	{
		return this.title;
	}

	private void SetTitle(string value)
	{
		this.title = value;
	}

	internal int GetCount()
	{
		return this.count;
	}

	private void SetCount(int value)
	{
		this.count = value;
	}
}
