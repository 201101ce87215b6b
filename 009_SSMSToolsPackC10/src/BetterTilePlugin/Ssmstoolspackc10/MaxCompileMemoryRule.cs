/*
 * Flags a plan whose compile memory exceeds the user's limit. It parses the stored value under a
 * looked-up key as an integer and compares it with EPACustomSettings.MaxCompileMemory. When it is
 * larger, it adds one row whose text embeds that limit. The constructor reports to
 * TraceHolderEleven's aspect, and the static constructor primes that holder before any instance is
 * created.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class MaxCompileMemoryRule : AnalysisRuleBase
{
    public IList<SummaryRow> Evaluate(PageStore store)
    {
        var suggestions = new List<SummaryRow>();
        if (store.GetPages().ContainsKey(StringLookup.fg(11369)))
        {
            // Convert.ToInt32 uses the current culture and throws on text that is not an integer
            // or exceeds Int32. The test is strict: with a limit of 512, a stored 600 yields a row
            // and a stored 512 yields none.
            if (Convert.ToInt32(store.GetPages()[StringLookup.fg(11369)])
                > EPACustomSettings.Instance().MaxCompileMemory)
            {
                var row = new SummaryRow();
                row.SetAmount(ResourceTables.DoubleAt(15));
                // The limit is fetched from the settings instance again so the message shows the
                // value the comparison used.
                row.SetText(StringLookup.fg(11351) + EPACustomSettings.Instance().MaxCompileMemory.ToString() + StringLookup.fg(11436));
                row.SetDetail(StringLookup.fg(11402));
                suggestions.Add(row);
            }
        }

        return suggestions;
    }

    public MaxCompileMemoryRule()
    {
        MethodExecutionArgs args;
        var constructorArguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, constructorArguments);
        // OnEntry precedes the empty body, and OnExit in the finally runs on every exit path.
        TraceHolderEleven.TraceAspect1.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TraceHolderEleven.TraceAspect1.OnException(args);
            // Continue or Return ends the constructor normally with the exception cleared.
            // ThrowException throws args.Exception. Any other value rethrows the original
            // exception.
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
            TraceHolderEleven.TraceAspect1.OnExit(args);
        }
    }

    static MaxCompileMemoryRule()
    {
        TraceHolderEleven.Prime();
    }
}
