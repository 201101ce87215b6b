/*
 * Flags an entry whose CachedPlanSize, read as an integer, exceeds the configured
 * MaxCompileMemory, and returns either a list holding one weighted, labeled sample or an empty
 * list.
 */
using System;
using System.Collections.Generic;
using SSMSToolsPackFeatures;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class CompileMemoryRule : IItemRule
{
    public IList<LabeledSample> Match(C13CacheState a)
    {
        List<LabeledSample> errors = new List<LabeledSample>();
        bool isCompileMemoryPresed = a.GetEntries().ContainsKey("CachedPlanSize");
        if (!isCompileMemoryPresed)
            return errors;

        // The comparison is strict, so a value equal to the limit is not flagged; Convert.ToInt32
        // throws on text that is not an integer.
        if (Convert.ToInt32(a.GetEntries()["CachedPlanSize"]) > EPACustomSettings.Instance().MaxCompileMemory)
        {
            LabeledSample error = new LabeledSample();
            error.SetWeight(TableAccessor.DoubleAt(16));
            error.SetLabel("Number of compile memory is "
                + EPACustomSettings.Instance().MaxCompileMemory.ToString()
                + " KB which is high number for CachedPlanSize");
            error.SetCode(StaticData.AdvisorSolutionQueryCosts);
            errors.Add(error);
        }
        return errors;
    }
}
