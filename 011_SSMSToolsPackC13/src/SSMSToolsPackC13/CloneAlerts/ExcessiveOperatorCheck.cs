/*
 * Finds the operators that IsFlaggedEntry flags, then lists in one sample every other operator
 * whose ticks fall strictly between the lowest and the highest flagged ticks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Lists the operators whose ticks lie between those of the flagged operators.
/// </summary>
internal sealed partial class ExcessiveOperatorCheck : IGroupRule
{
	public IList<LabeledSample> Match(IList<C13CacheState> a_oOperators)
	{
		bool bIsEnabled = false;
		List<LabeledSample> oSamples = new List<LabeledSample>();

		// An operator is yielded once for each of its entries that matches, so it can appear more
		// than once; the query is lazy and runs again for each Count, Min, Max and Except.
		IEnumerable<C13CacheState> oFlagged = from o in a_oOperators
		                                   from kvp in o.GetEntries()
		                                   where IsFlaggedEntry(o, kvp, bIsEnabled)
		                                   select o;

		if(oFlagged.Count() == 0) {
			return oSamples;
		}

		// Operators strictly between the first and the last flagged operator
		IEnumerable<C13CacheState> oBetween = a_oOperators.Where(o => o.GetTicks() > oFlagged.Min(x => x.GetTicks()) && o.GetTicks() < oFlagged.Max(x => x.GetTicks())).Except(oFlagged);
		if(oBetween.Count() == 0) {
			return oSamples;
		}

		LabeledSample oSample = new LabeledSample();
		oSample.SetLabel(StringTable.fh(5286));
		oSample.SetWeight(TableAccessor.DoubleAt(10));
		oSample.SetCode(StringTable.fh(5354));

		// Each listed operator adds a line with its ticks, a separator and its label.
		foreach(C13CacheState oOperator in oBetween) {
			oSample.SetLabel(oSample.GetLabel() + Environment.NewLine + oOperator.GetTicks().ToString() + StringTable.fh(5171) + oOperator.GetLabel());
		}

		oSamples.Add(oSample);
		return oSamples;
	}
}
