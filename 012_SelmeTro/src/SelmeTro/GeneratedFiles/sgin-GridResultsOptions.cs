/*
 * Keeps a priority, a title and distinct tags, with a lock flag that latches true once a newly
 * added tag asks for it.
 */
using System.Collections.Generic;

internal sealed class TagCollector
{
	private List<string> tags;

	private int priority;

	private string title;

	private bool isLocked;

	public TagCollector(int priority, string title)
	{
		tags = new List<string>();
		SetTitle(title);
		SetPriority(priority);
	}

	public int GetPriority()
	{
		return priority;
	}

	private void SetPriority(int value)
	{
		priority = value;
	}

	public string GetTitle()
	{
		return title;
	}

	private void SetTitle(string value)
	{
		title = value;
	}

	public bool IsLocked()
	{
		return isLocked;
	}

	private void SetLocked(bool value)
	{
		isLocked = value;
	}

	public string GetTagsText()
	{
		return string.Join(",", tags);
	}

	public void AddTag(string tag, bool locked)
	{
		// A duplicate tag changes nothing, not even the lock.
		if (!tags.Contains(tag))
		{
			tags.Add(tag);
			// The lock never resets: adding "a" locked, then "b" unlocked, leaves it locked.
			if (!IsLocked())
			{
				SetLocked(locked);
			}
		}
	}
}
