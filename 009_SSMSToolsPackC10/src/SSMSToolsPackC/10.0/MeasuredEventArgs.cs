/*
 * Event data carrying a tick value, a count and an active flag. The constructors set each one once
 * through private setters; afterwards callers can only read them through the internal getters.
 */
using System;

internal sealed class MeasuredEventArgs : EventArgs
{
	private long ticks;

	private int count;

	private bool active;

	/// <summary>
	/// When the caller omits the flag, it becomes true exactly when ResourceTables.IntAt(0) returns
	/// a nonzero value.
	/// </summary>
	internal MeasuredEventArgs(long ticks, int count)
		: this(ticks, count, ResourceTables.IntAt(0) != 0)
	{
	}

	internal MeasuredEventArgs(long ticks, int count, bool active)
	{
		this.SetTicks(ticks);
		this.SetCount(count);
		this.SetActive(active);
	}

	internal long GetTicks()
	{
		return this.ticks;
	}

	private void SetTicks(long value)
	{
		this.ticks = value;
	}

	internal int GetCount()
	{
		return this.count;
	}

	private void SetCount(int value)
	{
		this.count = value;
	}

	internal bool IsActive()
	{
		return this.active;
	}

	private void SetActive(bool value)
	{
		this.active = value;
	}
}
