using System;
using System.Collections.Generic;

/// <summary>
/// Reports operators where a flag is set and a second entry holds a given value.
/// </summary>
internal sealed class FlagAndValueCheck : IItemRule
{
	public IList<LabeledSample> Match(C13CacheState a_oOperator)
	{
		List<LabeledSample> oSamples = new List<LabeledSample>();

		// Both entries must exist before either is read, so the indexers below never throw.
		if(!a_oOperator.GetEntries().ContainsKey(StringTable.fh(5803))) {
			return oSamples;
		}

		if(!a_oOperator.GetEntries().ContainsKey(StringTable.fh(5811))) {
			return oSamples;
		}

		// The second entry is upper-cased with the current culture, so mixed-case stored values
		// match; && skips reading it unless the flag is true.
		if(Convert.ToBoolean(a_oOperator.GetEntries()[StringTable.fh(5803)]) && a_oOperator.GetEntries()[StringTable.fh(5811)].ToUpper() == StringTable.fh(5825)) {
			LabeledSample oSample = new LabeledSample();
			oSample.SetWeight(TableAccessor.DoubleAt(13));
			oSample.SetLabel(StringTable.fh(5832));
			oSample.SetCode(StringTable.fh(5635));
			oSamples.Add(oSample);
		}

		return oSamples;
	}
}
