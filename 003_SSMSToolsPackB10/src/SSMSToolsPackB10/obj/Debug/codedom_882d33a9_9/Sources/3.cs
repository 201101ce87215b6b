/*
 * Holds one named byte payload with loaded and dirty markers and a free-form tag. Each field sits
 * behind a get/set pair that only reads or writes it. Nothing links the fields, so setting data
 * leaves isLoaded and isDirty unchanged.
 */
using System.Diagnostics;

internal sealed class CacheEntry
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string name;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private byte[] data;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isLoaded;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isDirty;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string tag;

	public string GetName()
	{
		return name;
	}

	public void SetName(string value)
	{
		name = value;
	}

	public byte[] GetData()
	{
		return data;
	}

	/// <summary>
	/// Only the array reference is stored, so later writes to that array by the caller show through
	/// GetData.
	/// </summary>
	public void SetData(byte[] value)
	{
		data = value;
	}

	public bool GetIsLoaded()
	{
		return isLoaded;
	}

	public void SetIsLoaded(bool value)
	{
		isLoaded = value;
	}

	public bool GetIsDirty()
	{
		return isDirty;
	}

	public void SetIsDirty(bool value)
	{
		isDirty = value;
	}

	public string GetTag()
	{
		return tag;
	}

	public void SetTag(string value)
	{
		tag = value;
	}
}
