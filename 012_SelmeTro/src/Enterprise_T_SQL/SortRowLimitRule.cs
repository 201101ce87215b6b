/*
 * Estimates how many rows a sort handles from stored settings, and reports one ClientProfile when
 * that estimate exceeds MaxRowsForSort from EPACustomSettings. Evaluate first requires a gate key
 * holding one exact text. It then takes the estimate from a first key, or else from a second key
 * optionally multiplied by a third. If neither key exists, it keeps an embedded default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PostSharp.Aspects;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class SortRowLimitRule : ItemExpander
{
    [PostSharp.Aspects.Internals.DebuggerAspectGeneratedCodeAttribute()]
    static SortRowLimitRule()
    {
        MethodCacheHolder04.Initialize();
    }

    public SortRowLimitRule()
    {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder04.b.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            MethodCacheHolder04.b.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MethodCacheHolder04.b.OnExit(args);
        }
    }

    public IList<ClientProfile> Evaluate(SettingsStore store)
    {
        List<ClientProfile> evidences = new List<ClientProfile>();
        // Stays zero unless the second-key path finds a count.
        double estimatedSortRows = default(double);
        if (!store.GetEntries().ContainsKey(StringLookup.fh(22179)))
            return evidences;
        if (store.GetEntries()[StringLookup.fh(22179)] != StringLookup.fh(22190))
            return evidences;

        double estimatedSort = EmbeddedDataReader.GetDouble(2);
        // The first key wins when present, and the second and third keys are then ignored.
        if (store.GetEntries().ContainsKey(StringLookup.fh(22195)))
        {
            estimatedSort = Convert.ToDouble(store.GetEntries()[StringLookup.fh(22195)], CultureInfo.CurrentCulture);
        }
        else if (store.GetEntries().ContainsKey(StringLookup.fh(22206)))
        {
            estimatedSort = Convert.ToDouble(store.GetEntries()[StringLookup.fh(22206)], CultureInfo.CurrentCulture);
            if (store.GetEntries().ContainsKey(StringLookup.fh(22155)))
            {
                estimatedSortRows = Convert.ToDouble(store.GetEntries()[StringLookup.fh(22155)], CultureInfo.CurrentCulture);
                // The multiplier applies only above an embedded threshold. For example, an
                // estimate of 3 with 4000 rows gives 12000 if 4000 exceeds that threshold, and
                // 12000 is flagged when MaxRowsForSort is 10000.
                if (estimatedSortRows > EmbeddedDataReader.GetDouble(2))
                {
                    estimatedSort *= estimatedSortRows;
                }
            }
        }

        // The int setting widens to double for the comparison, so an estimate equal to the limit
        // is not flagged. Instance() is read again below so the label shows the current limit.
        if (estimatedSort > EPACustomSettings.Instance().MaxRowsForSort)
        {
            ClientProfile evidence = new ClientProfile();
            evidence.SetScale(EmbeddedDataReader.GetDouble(17));
            int maxRowsForSort = EPACustomSettings.Instance().MaxRowsForSort;
            evidence.SetLabel(StringLookup.fh(22174) + maxRowsForSort.ToString() + StringLookup.fh(22131));
            evidence.SetHost(StringLookup.fh(22024));
            evidences.Add(evidence);
        }
        return evidences;
    }
}
