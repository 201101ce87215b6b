/*
 * Pairs a fixed name, source and level with a ResourceBudget that is read on demand. The label is
 * fixed at construction, while Duration and Attributes are recomputed from the budget on each
 * access.
 */
using System.Collections.Generic;

public class TraceRecord
{
	private ResourceBudget budget;

	private int level;

	private string name;

	private string label;

	private string source;

	public TraceRecord(string name, string source, int level, ResourceBudget budget)
	{
		this.Name = name;
		this.Source = source;
		this.Level = level;
		// Built once, so it never reflects later changes; name "q", level 5 and source "app" give
		// "q : LIMIT 5 / app".
		this.Label = string.Format("{0} : LIMIT {1} / {2}", name, level, source);
		this.budget = budget;
	}

	public int Level
	{
		get
		{
			return this.level;
		}
		private set
		{
			this.level = value;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		private set
		{
			this.name = value;
		}
	}

	public string Label
	{
		get
		{
			return this.label;
		}
		private set
		{
			this.label = value;
		}
	}

	public string Source
	{
		get
		{
			return this.source;
		}
		private set
		{
			this.source = value;
		}
	}

	public long Duration
	{
		get
		{
			return this.budget.Used;
		}
	}

	public Dictionary<string, object> Attributes
	{
		get
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			dictionary.Add("@applicationName", this.Source);
			// A budget key of "@applicationName" makes Add throw ArgumentException, since that key
			// is already present.
			foreach (KeyValuePair<string, object> keyValuePair in this.budget.ToDictionary())
			{
				dictionary.Add(keyValuePair.Key, keyValuePair.Value);
			}
			return dictionary;
		}
	}
}
