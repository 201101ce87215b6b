/*
 * Holds a count for each value of T, plus two values labelled most and least frequent, and renders
 * them as text; every value passes through the overridable FormatValue before it is printed.
 */
#region Using Directives
using System;
using System.Collections.Generic;
#endregion

public class Tally<T> : MemoryUsage
{
	public T Primary
	{ get; set; }

	public T Secondary
	{ get; set; }

	public Dictionary<T, long> Counts
	{ get; private set; }

	public Tally()
		:base()
	{
		// Counts can only be assigned here, so callers fill this one dictionary, and its keys
		// cannot be null.
		Counts = new Dictionary<T, long>();
	}

	public override string Describe()
	{
		return base.Describe() +
			"Most Frequent Object: " + this.FormatValue(Primary) + System.Environment.NewLine +
			"Least Frequent Object: " + this.FormatValue(Secondary) + System.Environment.NewLine;
	}

	/// <summary>The values and how often each occurs, most frequent first, one a line.</summary>
	public string DescribeCounts()
	{
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		// The sort is stable, so values with equal counts keep dictionary order; for example,
		// {a:1, b:3} prints b: 3 then a: 1.
		foreach (KeyValuePair<T, long> kvp in System.Linq.Enumerable.OrderByDescending(Counts, c => c.Value))
		{
			KeyValuePair<string, long> escaped = EscapeKVP(kvp);
			result.Append(escaped.Key).Append(": ").Append(escaped.Value).Append(System.Environment.NewLine);
		}
		return result.ToString();
	}

	protected string GetDictStr() => DescribeCounts();

	protected string f() => DescribeCounts();

	protected virtual string FormatValue(T o)
	{
		return o.ToString();
	}

	KeyValuePair<string, long> EscapeKVP(KeyValuePair<T, long> kvp)
	{
		return new KeyValuePair<string, long>(this.FormatValue(kvp.Key), kvp.Value);
	}
}
