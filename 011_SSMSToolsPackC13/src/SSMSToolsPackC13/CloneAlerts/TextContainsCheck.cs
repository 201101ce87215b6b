/*
 * Returns one sample when an operator's entry under a fixed key contains a fixed text, and an
 * empty list when the key is absent or the text is not found.
 */
using System.Collections.Generic;

/// <summary>
/// Reports operators where an entry contains a given text.
/// </summary>
internal sealed class TextContainsCheck : IItemRule
{
	public IList<LabeledSample> Match(C13CacheState a_oOperator)
	{
		List<LabeledSample> oSamples = new List<LabeledSample>();

		if(!a_oOperator.GetEntries().ContainsKey(StringTable.fh(6619))) {
			return oSamples;
		}

		// string.Contains compares ordinally, so letter case must match exactly.
		if(a_oOperator.GetEntries()[StringTable.fh(6619)].Contains(StringTable.fh(6629))) {
			LabeledSample oSample = new LabeledSample();
			oSample.SetWeight(TableAccessor.DoubleAt(15));
			oSample.SetLabel(StringTable.fh(6644));
			oSample.SetCode(StringTable.fh(6287));
			oSamples.Add(oSample);
		}

		return oSamples;
	}
}
