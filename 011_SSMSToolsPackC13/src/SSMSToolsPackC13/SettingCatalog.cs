/*
 * Builds a fixed list of fifteen setting entries once per process, in a static constructor, and
 * exposes it to the assembly through the static Items list. Each entry's name and value come from
 * StringTable by number, and its enabled flag is true when a TableAccessor integer is nonzero.
 * Create fills a fresh SettingItem through its setters, so each entry is complete before it is
 * added.
 */
using System;
using System.Collections.Generic;

internal sealed class C13SettingCatalog
{
    /// <summary>
    /// Assigned only in the static constructor, but callers can still add, remove or reorder
    /// entries afterwards.
    /// </summary>
    internal static List<SettingItem> Items;

    /// <summary>
    /// Runs before the first use of Items, so the order of the Add calls below is the order callers
    /// see.
    /// </summary>
    static C13SettingCatalog()
    {
        Items = new List<SettingItem>();

        // The first two entries take their flag from index 0 and all later ones from index 1, so
        // each integer toggles a whole group.
        Items.Add(Create(StringTable.fh(4479), StringTable.fh(4234), "", TableAccessor.IntAt(0) != 0));
        // This is the only entry with a description: two looked-up strings joined by the platform
        // newline.
        Items.Add(Create(StringTable.fh(5080), StringTable.fh(5092),
            string.Concat(StringTable.fh(5106), Environment.NewLine, StringTable.fh(4927)),
            TableAccessor.IntAt(0) != 0));
        Items.Add(Create(StringTable.fh(4273), StringTable.fh(4285), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4127), StringTable.fh(4141), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(5003), StringTable.fh(5012), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4248), StringTable.fh(4261), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4302), StringTable.fh(4321), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4380), StringTable.fh(4394), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4204), StringTable.fh(4218), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4769), StringTable.fh(4778), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(5033), StringTable.fh(5059), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4154), StringTable.fh(4175), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4446), StringTable.fh(4461), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4411), StringTable.fh(4427), "", TableAccessor.IntAt(1) != 0));
        Items.Add(Create(StringTable.fh(4349), StringTable.fh(4108), "", TableAccessor.IntAt(1) != 0));
    }

    private static SettingItem Create(string name, string value, string description, bool enabled)
    {
        SettingItem item = new SettingItem();
        item.SetName(name);
        item.SetValue(value);
        item.SetDescription(description);
        item.SetEnabled(enabled);
        return item;
    }
}
