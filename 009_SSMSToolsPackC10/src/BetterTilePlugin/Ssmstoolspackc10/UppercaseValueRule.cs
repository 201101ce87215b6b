/*
 * Checks a stored value against an expected text when a flag is on. Both looked-up entries must
 * exist, and the flag entry must read as true. The second entry, upper-cased, must then differ
 * from a looked-up string before one row is added. The constructor reports to TraceHolderEight's
 * aspect, and the static constructor calls TraceHolderEight.Prime before first use.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;

internal sealed class UppercaseValueRule : AnalysisRuleBase
{
    public IList<SummaryRow> Evaluate(PageStore store)
    {
        var suggestions = new List<SummaryRow>();
        // Both keys are required up front, so neither indexer below can throw for a missing entry.
        // If either key is absent, no row is produced.
        if (store.GetPages().ContainsKey(StringLookup.fg(10716))
            && store.GetPages().ContainsKey(StringLookup.fg(10692)))
        {
            // The flag text must read as a boolean or Convert.ToBoolean throws FormatException.
            if (Convert.ToBoolean(store.GetPages()[StringLookup.fg(10716)]))
            {
                // ToUpper uses the current culture, and the != comparison is ordinal and
                // case-sensitive. If the expected text is "ABC", a stored "abc" matches and adds
                // no row, while "abd" adds one.
                if (store.GetPages()[StringLookup.fg(10692)].ToUpper() != StringLookup.fg(10802))
                {
                    var row = new SummaryRow();
                    row.SetAmount(ResourceTables.DoubleAt(12));
                    row.SetText(StringLookup.fg(10813));
                    row.SetDetail(StringLookup.fg(10868));
                    suggestions.Add(row);
                }
            }
        }

        return suggestions;
    }

    public UppercaseValueRule()
    {
        MethodExecutionArgs args;
        var constructorArguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, constructorArguments);
        // Entry is reported before the empty body, and exit is reported from the finally on every
        // path.
        TraceHolderEight.TraceAspect1.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TraceHolderEight.TraceAspect1.OnException(args);
            // FlowBehavior from the aspect decides between returning with the exception cleared,
            // throwing args.Exception, or rethrowing the original exception.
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
            TraceHolderEight.TraceAspect1.OnExit(args);
        }
    }

    static UppercaseValueRule()
    {
        TraceHolderEight.Prime();
    }
}
