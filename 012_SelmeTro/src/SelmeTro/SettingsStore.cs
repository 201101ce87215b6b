/*
 * Holds a named set of string entries with a revision number; each getter and setter only reads or
 * writes its field, with no checks.
 */
using System.Collections.Generic;

internal sealed class SettingsStore
{
    /// <summary>
    /// Null until SetEntries runs; the getter hands callers this same dictionary object, so their
    /// edits change the store.
    /// </summary>
    private Dictionary<string, string> entries;
    private long revision;
    private string name;

    public SettingsStore()
    {
    }

    public Dictionary<string, string> GetEntries()
    {
        return entries;
    }

    public void SetEntries(Dictionary<string, string> value)
    {
        entries = value;
    }

    public long GetRevision()
    {
        return revision;
    }

    public void SetRevision(long value)
    {
        revision = value;
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }
}
