using System;
using System.Collections.Generic;

public abstract partial class C13Tally<T> : ResourceUsage
{
	private T m_keyGetFreqs;
	private T m_Key;
	private Dictionary<T, long> m_adjustFactorVectors;

	///<summary>
	///<para>Gets or sets the value of the '<c>Primary</c>' property.</para>
	///</summary>
	public T Primary
	{
		get
		{
			return m_keyGetFreqs;
		}
		set
		{
			m_keyGetFreqs = value;
		}
	}

	///<summary>
	///<para>Gets or sets the value of the '<c>Secondary</c>' property.</para>
	///</summary>
	public T Secondary
	{
		get
		{
			return m_Key;
		}
		set
		{
			m_Key = value;
		}
	}

	///<summary>
	///<para>Gets the count kept for each key.</para>
	///</summary>
	public Dictionary<T, long> Counts
	{
		get
		{
			return m_adjustFactorVectors;
		}
		private set
		{
			m_adjustFactorVectors = value;
		}
	}

	///<summary>
	///Initializes a new instance of the <see cref="Tally{T}" /> class. 
	///</summary>
	public C13Tally()
	{
		// Counts is assigned only here because the setter is private, so it is never null after
		// construction; callers still share and can change this same dictionary.
		Counts = new Dictionary<T, long>();
	}

	///<summary>
	///<para>Gets a string representation of the current state of the counter.</para>
	///</summary>
	public override string Describe()
	{
		// Primary and Secondary start as default(T); for a reference type, FormatKey calls
		// ToString on null and throws unless both were set.
		return base.Describe() + "\t" + FormatKey(Primary) + Environment.NewLine + "\t" + FormatKey(Secondary) + Environment.NewLine;
	}

	///<summary>
	///<para>Turns a key into its text form.</para>
	///</summary>
	public virtual string FormatKey(T value)
	{
		return value.ToString();
	}

	/// <summary>
	/// Only the key is converted; distinct keys with equal FormatKey text give equal labels.
	/// </summary>
	private KeyValuePair<string, long> ToLabeledPair(KeyValuePair<T, long> entry)
	{
		return new KeyValuePair<string, long>(FormatKey(entry.Key), entry.Value);
	}

	[Serializable]
	private sealed class Selectors
	{
		public static Func<KeyValuePair<string, long>, long> ValueSelector;
		public static Func<KeyValuePair<string, long>, string> LabelFormatter;
		public static Func<KeyValuePair<string, long>, string> DetailFormatter;
		public static readonly Selectors Instance = new Selectors();

		internal long SelectValue(KeyValuePair<string, long> entry)
		{
			return entry.Value;
		}

		internal string FormatLabel(KeyValuePair<string, long> entry)
		{
			// Argument {0} is the label and {1} the count.
			return string.Format(StringTable.fh(38459), entry.Key, entry.Value);
		}

		internal string FormatDetail(KeyValuePair<string, long> entry)
		{
			return string.Format(StringTable.fh(38466), entry.Key, entry.Value);
		}
	}
}
