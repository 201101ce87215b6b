/*
 * Reports one sample when the value stored under StaticData.RemoteBoolElement is present and reads
 * as true; otherwise it returns an empty list.
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class FlagRule : IItemRule
{
    public IList<LabeledSample> Match(C13CacheState a)
    {
        List<LabeledSample> errors = new List<LabeledSample>();
        if (!a.GetEntries().ContainsKey(StaticData.RemoteBoolElement))
            return errors;

        // Convert.ToBoolean on text accepts only true/false spellings, ignoring case, and throws
        // FormatException on other text.
        if (Convert.ToBoolean(a.GetEntries()[StaticData.RemoteBoolElement]))
        {
            LabeledSample error = new LabeledSample();
            error.SetWeight(TableAccessor.DoubleAt(0));
            error.SetLabel("Attribute " + StaticData.IndexScanElement + " for " + StaticData.RelOpStr + " element");
            error.SetCode(StaticData.AdvisorSolutionIndexOperators);
            errors.Add(error);
        }
        return errors;
    }
}
