/*
 * Builds one shared list of fifteen Setting objects in the static constructor, which runs once
 * before the class is first used. Each entry gets its key and display text from StringLookup.fg
 * and its enabled flag from a ResourceTables.IntAt value, where nonzero means enabled.
 * CreateSetting fills each new Setting through its setters.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

internal sealed class SettingCatalog
{
    /// <summary>
    /// Mutable and visible across the assembly, so adding, removing or editing entries changes them
    /// for every other reader.
    /// </summary>
    internal static List<Setting> Items;

    static SettingCatalog()
    {
        Items = new List<Setting>();
        Items.Add(CreateSetting(StringLookup.fg(9321), StringLookup.fg(9300), "", ResourceTables.IntAt(0) != 0));
        // The only entry with a non-empty value: two looked-up strings joined by
        // Environment.NewLine, so the value spans two lines.
        Items.Add(CreateSetting(StringLookup.fg(9120), StringLookup.fg(9132), string.Concat(StringLookup.fg(9114), Environment.NewLine, StringLookup.fg(9159)), ResourceTables.IntAt(0) != 0));
        // From here on, every entry takes its enabled flag from IntAt(1), while the two entries
        // above use IntAt(0).
        Items.Add(CreateSetting(StringLookup.fg(9581), StringLookup.fg(9561), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9716), StringLookup.fg(9699), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9680), StringLookup.fg(9693), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9380), StringLookup.fg(9361), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9546), StringLookup.fg(9661), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9625), StringLookup.fg(9607), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9373), StringLookup.fg(9355), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9464), StringLookup.fg(9445), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9041), StringLookup.fg(9035), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9499), StringLookup.fg(9484), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9529), StringLookup.fg(9513), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9282), StringLookup.fg(9394), "", ResourceTables.IntAt(1) != 0));
        Items.Add(CreateSetting(StringLookup.fg(9428), StringLookup.fg(9415), "", ResourceTables.IntAt(1) != 0));
    }

    private static Setting CreateSetting(string key, string displayText, string value, bool enabled)
    {
        Setting setting = new Setting();
        setting.SetKey(key);
        setting.SetDisplayText(displayText);
        setting.SetValue(value);
        setting.SetEnabled(enabled);
        return setting;
    }
}
