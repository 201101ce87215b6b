using System;
using System.Collections.Generic;

internal sealed class SelmeTroSettingEntry
{
	private string name;
	private string title;
	private string value;
	private bool enabled;

	internal string GetName()
	{
		return name;
	}

	internal void SetName(string newName)
	{
		name = newName;
	}

	internal string GetTitle()
	{
		return title;
	}

	internal void SetTitle(string newTitle)
	{
		title = newTitle;
	}

	internal string GetValue()
	{
		return value;
	}

	internal void SetValue(string newValue)
	{
		value = newValue;
	}

	internal bool IsEnabled()
	{
		return enabled;
	}

	internal void SetEnabled(bool newEnabled)
	{
		enabled = newEnabled;
	}

	public override string ToString()
	{
		return GetTitle();
	}
}

internal sealed class SelmeTroSettingRegistry
{
	internal static List<SelmeTroSettingEntry> Entries;

	static SelmeTroSettingRegistry()
	{
		Entries = new List<SelmeTroSettingEntry>();

		var entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16613));
		entry.SetTitle(StringLookup.fh(16626));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(0) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16400));
		entry.SetTitle(StringLookup.fh(16412));
		entry.SetValue(StringLookup.fh(17386) + Environment.NewLine + StringLookup.fh(17333));
		entry.SetEnabled(EmbeddedDataReader.GetInt(0) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16569));
		entry.SetTitle(StringLookup.fh(16517));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(17239));
		entry.SetTitle(StringLookup.fh(17188));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16745));
		entry.SetTitle(StringLookup.fh(16756));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16546));
		entry.SetTitle(StringLookup.fh(16557));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16696));
		entry.SetTitle(StringLookup.fh(16649));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16501));
		entry.SetTitle(StringLookup.fh(16451));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16536));
		entry.SetTitle(StringLookup.fh(16486));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16466));
		entry.SetTitle(StringLookup.fh(16477));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16711));
		entry.SetTitle(StringLookup.fh(16673));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(17174));
		entry.SetTitle(StringLookup.fh(17129));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16576));
		entry.SetTitle(StringLookup.fh(16592));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(16430));
		entry.SetTitle(StringLookup.fh(16446));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);

		entry = new SelmeTroSettingEntry();
		entry.SetName(StringLookup.fh(17203));
		entry.SetTitle(StringLookup.fh(17156));
		entry.SetValue("");
		entry.SetEnabled(EmbeddedDataReader.GetInt(1) != 0);
		Entries.Add(entry);
	}
}
