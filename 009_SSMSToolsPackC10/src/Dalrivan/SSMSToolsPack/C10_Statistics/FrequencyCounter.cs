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
		Counts = new Dictionary<T, long>();
	}

	public override string Describe()
	{
		return base.Describe() +
			"Most Frequent Object: " + this.FormatValue(Primary) + System.Environment.NewLine +
			"Least Frequent Object: " + this.FormatValue(Secondary) + System.Environment.NewLine;
	}

	protected virtual string FormatValue(T o)
	{
		return o.ToString();
	}

	KeyValuePair<string, long> EscapeKVP(KeyValuePair<T, long> kvp)
	{
		return new KeyValuePair<string, long>(this.FormatValue(kvp.Key), kvp.Value);
	}
}
