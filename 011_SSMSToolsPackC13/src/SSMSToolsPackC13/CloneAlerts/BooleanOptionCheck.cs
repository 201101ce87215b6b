/*
 * Produces at most one weighted sample, for an operator whose entry under a fixed key converts to
 * true; an operator without that key yields an empty list.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Reports operators where an option is switched on.
/// </summary>
internal sealed class BooleanOptionCheck : IItemRule
{
	public IList<LabeledSample> Match(C13CacheState a_oOperator)
	{
		List<LabeledSample> oSamples = new List<LabeledSample>();

		if(!a_oOperator.GetEntries().ContainsKey(StringTable.fh(5696))) {
			return oSamples;
		}

		// Convert.ToBoolean on a string accepts only true or false, in any letter case, and throws
		// FormatException for any other text.
		if(Convert.ToBoolean(a_oOperator.GetEntries()[StringTable.fh(5696)])) {
			LabeledSample oSample = new LabeledSample();
			oSample.SetWeight(TableAccessor.DoubleAt(14));
			oSample.SetLabel(StringTable.fh(5705));
			oSample.SetCode(StringTable.fh(5741));
			oSamples.Add(oSample);
		}

		return oSamples;
	}
}
