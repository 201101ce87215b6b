/*
 * Holds one record's label, byte payload, two flags and note behind plain get and set method pairs
 * that store and return values without checks or copying. Every field is hidden from debugger
 * variable windows.
 */
using System.Diagnostics;

internal sealed class SessionRecord
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string label;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private byte[] payload;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isFlagged;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isHidden;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string note;

	public string GetLabel()
	{
		return label;
	}

	public void SetLabel(string value)
	{
		this.label = value;
	}

	public byte[] GetPayload()
	{
		return payload;
	}

	/// <summary>
	/// The caller's array is kept by reference, so later changes to it show through GetPayload.
	/// </summary>
	public void SetPayload(byte[] value)
	{
		payload = value;
	}

	public bool GetIsFlagged()
	{
		return isFlagged;
	}

	public void SetIsFlagged(bool value)
	{
		isFlagged = value;
	}

	public bool GetIsHidden()
	{
		return isHidden;
	}

	public void SetIsHidden(bool value)
	{
		isHidden = value;
	}

	public string GetNote()
	{
		return note;
	}

	public void SetNote(string value)
	{
		note = value;
	}
}
