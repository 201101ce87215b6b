/*
 * Holds three unrelated values (a string-to-string dictionary, a long and a string), each read and
 * written through its own get/set method pair, with no checks or links between them.
 */
using System.Collections.Generic;

internal sealed class C13CacheState
{
    private Dictionary<string, string> m_frozenViewObjOptions;
    private long m_textStreamPosition;
    private string m_unmarshaledObjName;

    /// <summary>
    /// Returns the stored dictionary itself, so caller edits change this state; null until
    /// SetEntries runs.
    /// </summary>
    public Dictionary<string, string> GetEntries()
    {
        return this.m_frozenViewObjOptions;
    }

    public void SetEntries(Dictionary<string, string> value)
    {
        this.m_frozenViewObjOptions = value;
    }

    /// <summary>
    /// Zero until SetTicks runs.
    /// </summary>
    public long GetTicks()
    {
        return this.m_textStreamPosition;
    }

    public void SetTicks(long value)
    {
        this.m_textStreamPosition = value;
    }

    public string GetLabel()
    {
        return this.m_unmarshaledObjName;
    }

    public void SetLabel(string value)
    {
        this.m_unmarshaledObjName = value;
    }
}
