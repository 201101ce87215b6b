/*
 * Builds, when SettingRegistry is first used, one shared ordered list of fifteen SettingEntry
 * objects, each holding a name, value, text and enabled flag. The static constructor fills the
 * list through Add, and callers then read SettingRegistry.Entries.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A plain holder with get/set pairs and no validation, so any string field stays null until it is
/// set.
/// </summary>
internal sealed class SettingEntry
{
    private string name;
    private string value;
    private string text;
    private bool enabled;

    internal string GetName()
    {
        return name;
    }

    internal void SetName(string a)
    {
        name = a;
    }

    internal string GetValue()
    {
        return value;
    }

    internal void SetValue(string a)
    {
        value = a;
    }

    internal string GetText()
    {
        return text;
    }

    internal void SetText(string a)
    {
        text = a;
    }

    internal bool GetEnabled()
    {
        return enabled;
    }

    internal void SetEnabled(bool a)
    {
        enabled = a;
    }

    /// <summary>
    /// Shows the value rather than the name, so a list control bound to these entries displays
    /// values; this returns null if no value was set.
    /// </summary>
    public override string ToString()
    {
        return GetValue();
    }
}

internal sealed class SettingRegistry
{
    /// <summary>
    /// A public, mutable shared list, so any change a caller makes is seen by every other reader.
    /// </summary>
    internal static List<SettingEntry> Entries;

    /// <summary>
    /// Entries are appended in this order, so list indexes follow these lines. Only the second
    /// entry has non-empty text, which is two strings joined by Environment.NewLine.
    /// </summary>
    static SettingRegistry()
    {
        Entries = new List<SettingEntry>();
        // Enabled is true only when the looked-up integer is nonzero. The first two entries use
        // lookup key 0, and the rest use key 1.
        Add(StringTable.fi(32265), StringTable.fi(32284), "", ConstantLookup.GetInt(0) != 0);
        Add(StringTable.fi(31898), StringTable.fi(31918), string.Concat(StringTable.fi(31932), Environment.NewLine, StringTable.fi(31745)), ConstantLookup.GetInt(0) != 0);
        Add(StringTable.fi(32454), StringTable.fi(32458), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32373), StringTable.fi(32376), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32506), StringTable.fi(32399), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32290), StringTable.fi(32311), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32154), StringTable.fi(32181), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32487), StringTable.fi(32501), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32135), StringTable.fi(32149), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32227), StringTable.fi(32244), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32408), StringTable.fi(32434), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32073), StringTable.fi(32090), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32123), StringTable.fi(32011), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32331), StringTable.fi(32347), "", ConstantLookup.GetInt(1) != 0);
        Add(StringTable.fi(32037), StringTable.fi(32052), "", ConstantLookup.GetInt(1) != 0);
    }

    /// <summary>
    /// Does not check for duplicate names.
    /// </summary>
    private static void Add(string name, string value, string text, bool enabled)
    {
        SettingEntry entry = new SettingEntry();
        entry.SetName(name);
        entry.SetValue(value);
        entry.SetText(text);
        entry.SetEnabled(enabled);
        Entries.Add(entry);
    }
}
