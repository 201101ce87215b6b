/*
 * Parses an operator's actual and estimated values and returns one sample when the actual falls
 * outside a band around the estimate; the band's width comes from a user setting divided by a
 * table constant.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using SSMSToolsPackFeatures.SqlEPA;

/// <summary>
/// Reports operators whose actual value differs from the estimate by more than the user-defined percentage.
/// </summary>
internal sealed class EstimateDifferenceCheck : IItemRule
{
	public IList<LabeledSample> Match(C13CacheState a_oOperator)
	{
		List<LabeledSample> oSamples = new List<LabeledSample>();

		// Both entries are required, and if either is absent no comparison is made.
		if(!a_oOperator.GetEntries().ContainsKey(StringTable.fh(6031)) || !a_oOperator.GetEntries().ContainsKey(StringTable.fh(6043))) {
			return oSamples;
		}

		// Parsing uses the current culture and a number style read from the table, so text that is
		// not numeric in that culture throws FormatException.
		decimal fActual = decimal.Parse(a_oOperator.GetEntries()[StringTable.fh(6031)], (NumberStyles)TableAccessor.IntAt(114), CultureInfo.CurrentCulture);
		decimal fEstimated = decimal.Parse(a_oOperator.GetEntries()[StringTable.fh(6043)], (NumberStyles)TableAccessor.IntAt(114), CultureInfo.CurrentCulture);
		decimal fTolerance = Convert.ToDecimal(EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator) / new decimal(TableAccessor.IntAt(63));

		// The band's edges count as inside it: with an estimate of 1000 and a tolerance of 0.2,
		// actuals from 800 to 1200 pass, while 799 or 1201 are reported.
		if(fActual < fEstimated * (decimal.One - fTolerance) || fActual > fEstimated * (decimal.One + fTolerance)) {
			LabeledSample oSample = new LabeledSample();
			oSample.SetWeight(TableAccessor.DoubleAt(12));
			int nDifference = EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator;
			// The setting is written into the format text first, and the actual and estimated
			// values are the format arguments.
			oSample.SetLabel(string.Format(StringTable.fh(6054) + nDifference.ToString(StringTable.fh(6124)) + StringTable.fh(6133), fActual, fEstimated));
			oSample.SetCode(StringTable.fh(5981) + Environment.NewLine + StringTable.fh(5774));
			oSamples.Add(oSample);
		}

		return oSamples;
	}
}
