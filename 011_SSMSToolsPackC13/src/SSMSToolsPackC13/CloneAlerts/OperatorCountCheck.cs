/*
 * Returns one sample naming the plan's operator count when it exceeds the user's maximum, and an
 * empty list when the count is equal to or below it.
 */
using System.Collections.Generic;
using SSMSToolsPackFeatures.SqlEPA;

/// <summary>
/// Reports plans with more operators than the user-defined maximum.
/// </summary>
internal sealed class OperatorCountCheck : IGroupRule
{
	public IList<LabeledSample> Match(IList<C13CacheState> a_oOperators)
	{
		List<LabeledSample> oSamples = new List<LabeledSample>();

		int nCount = a_oOperators.Count;
		if(nCount > EPACustomSettings.Instance().MaxNumberOfPlanOperators) {
			LabeledSample oSample = new LabeledSample();
			oSample.SetWeight(TableAccessor.DoubleAt(11));
			// The count is placed between two table strings in the label.
			oSample.SetLabel(StringTable.fh(5183) + nCount.ToString() + StringTable.fh(5203));
			oSample.SetCode(StringTable.fh(5215));
			oSamples.Add(oSample);
		}

		return oSamples;
	}
}
