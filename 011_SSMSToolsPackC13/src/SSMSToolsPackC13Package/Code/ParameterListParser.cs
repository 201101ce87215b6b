/*
 * Reads one entry from the cache state, splits it into name and flag pairs, and builds text from
 * the pairs. A pair adds text when its name is the special name and its flag is true, or when it
 * has any other name and its flag is false. The result is at most one labeled sample, or an empty
 * list when the entry is missing or no text was added.
 */
using PostSharp.Aspects;
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class ParameterListParser : IItemRule
{
	public IList<LabeledSample> Match(C13CacheState state)
	{
		List<LabeledSample> samples = new List<LabeledSample>();
		// When the key is missing, the method returns an empty list without throwing.
		if (!state.GetEntries().ContainsKey(StringTable.fh(453)))
		{
			return samples;
		}
		string text = state.GetEntries()[StringTable.fh(453)].Replace(StringTable.fh(473), "");
		// Split with the current culture's list separator, so the same text may split differently
		// on other locales.
		string[] array = text.Split(new string[] { CultureInfo.CurrentCulture.TextInfo.ListSeparator }, StringSplitOptions.RemoveEmptyEntries);
		string summary = "";
		string[] array2 = array;
		for (int i = 0; i < array2.Length; i++)
		{
			string[] array3 = array2[i].Split(new char[] { (char)TableAccessor.IntAt(352) });
			string[] array4 = array3;
			string[] array5 = array4;
			// Each pair needs a second part, and Convert.ToBoolean accepts only "true" or "false",
			// ignoring case.
			bool flag = Convert.ToBoolean(array5[1]);
			if (array5[0] == StringTable.fh(475) && flag)
			{
				summary += StringTable.fh(492);
			}
			if (array5[0] != StringTable.fh(475) && !flag)
			{
				summary += string.Format(StringTable.fh(295), array5[0]);
			}
		}
		// An empty summary means no pair added text.
		if (summary == "")
		{
			return samples;
		}
		LabeledSample sample = new LabeledSample();
		sample.SetWeight(TableAccessor.DoubleAt(12));
		sample.SetLabel(summary);
		sample.SetCode(StringTable.fh(337));
		samples.Add(sample);
		return samples;
	}
}
