/*
 * Summarizes a list of byte arrays into one record: the smallest and largest hex strings, a count
 * for each distinct hex value, the shortest and longest arrays with their 1-based positions, a
 * figure derived from the total length, and the median length.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class DataStatistics
{
	public ResourceBudget ComputeStatistics(IList<byte[]> values, long capacity)
	{
		string firstHex = null;
		int index = 0;
		string hex = null;
		ResourceBudget result;
		RangeRecord record = new RangeRecord();
		record.Capacity = capacity;
		((CountTable<string>)record).Item = "";
		((CountTable<string>)record).Tag = "";
		// An empty list returns the record with only the capacity and the empty strings set.
		if (values.Count == 0)
		{
			result = record;
		}
		else
		{
			record.Used = values.Count;

			// These start values are sentinels: any length beats -1 and any length beats
			// int.MaxValue, so the first element sets both pairs.
			record.Tag = new KeyValuePair<long, long>(-1L, -1);
			record.Counts = new KeyValuePair<long, long>(-1L, int.MaxValue);

			index = 0;

			firstHex = "0x" + BitConverter.ToString(values[0]).Replace("-", "");

			((CountTable<string>)record).Tag = firstHex;
			((CountTable<string>)record).Item = firstHex;

			// The comparisons are strict, so ties keep the earliest position.
			for (; index < values.Count; index++)
			{
				byte[] bytes = values[index];

				hex = "0x" + BitConverter.ToString(bytes).Replace("-", "");

				// The hex strings are compared as text, ignoring case, not as numbers.
				if (string.Compare(hex, ((CountTable<string>)record).Item, true) < 0)
				{
					((CountTable<string>)record).Item = hex;
				}

				if (string.Compare(hex, ((CountTable<string>)record).Tag, true) > 0)
				{
					((CountTable<string>)record).Tag = hex;
				}

				if (!((CountTable<string>)record).Counts.ContainsKey(hex))
				{
					((CountTable<string>)record).Counts.Add(hex, 0L);
				}
				((CountTable<string>)record).Counts[hex]++;

				if (bytes.Length < record.Counts.Value)
				{
					record.Counts = new KeyValuePair<long, long>(index + 1, bytes.Length);
				}

				if (bytes.Length > record.Tag.Value)
				{
					record.Tag = new KeyValuePair<long, long>(index + 1, bytes.Length);
				}

				record.Reserved = record.Reserved + bytes.Length;
			}

			// The total length is divided by the count times a looked-up constant.
			record.Reserved = record.Reserved / (values.Count * ConstantLookup.GetDouble(7));

			((ResourceBudget)record).Reserved = ((CountTable<string>)record).Counts.Count;

			List<int> lengths = (from value in values
							 select value.Length into length
							 orderby length
							 select length).ToList();
			int count = lengths.Count;
			bool uneven = count % 2 != 0;
			// For the median, five sorted lengths give lengths[2], and four average lengths[1] and
			// lengths[2].
			record.Offset = (uneven ? lengths[Math.Max((count + 1) / 2 - 1, 0)] : ((double)lengths[count / 2 - 1] + lengths[count / 2]) / 2.0);
			result = record;
		}
		return result;
	}
}
