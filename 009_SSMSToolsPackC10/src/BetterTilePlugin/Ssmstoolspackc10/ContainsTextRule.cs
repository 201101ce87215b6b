/*
 * Produces at most one suggestion row. It does so when the page store has an entry under a
 * looked-up key whose text contains a second looked-up string. The row's amount comes from
 * ResourceTables, and its text and detail come from StringLookup. The constructor reports entry,
 * exception and exit to TraceHolderTen's aspect. The static constructor calls TraceHolderTen.Prime
 * before the first instance is built.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;

internal sealed class ContainsTextRule : AnalysisRuleBase
{
    public IList<SummaryRow> Evaluate(PageStore store)
    {
        var suggestions = new List<SummaryRow>();
        // The key check guards the indexer on the next test, so a missing entry yields an empty
        // list instead of a KeyNotFoundException.
        if (store.GetPages().ContainsKey(StringLookup.fg(11052)))
        {
            if (store.GetPages()[StringLookup.fg(11052)].Contains(StringLookup.fg(11030)))
            {
                var row = new SummaryRow();
                row.SetAmount(ResourceTables.DoubleAt(14));
                row.SetText(StringLookup.fg(11017));
                row.SetDetail(StringLookup.fg(11232));
                suggestions.Add(row);
            }
        }

        return suggestions;
    }

    public ContainsTextRule()
    {
        MethodExecutionArgs args;
        var constructorArguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, constructorArguments);
        // OnEntry runs before the empty try, and the finally makes OnExit run on every path,
        // including the early return in the handler.
        TraceHolderTen.TraceAspect1.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TraceHolderTen.TraceAspect1.OnException(args);
            // FlowBehavior set by the aspect decides the outcome. Continue or Return clears the
            // exception and leaves the constructor normally. ThrowException throws args.Exception,
            // which the aspect may have replaced. Anything else rethrows the original exception
            // with its stack.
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
            TraceHolderTen.TraceAspect1.OnExit(args);
        }
    }

    static ContainsTextRule()
    {
        TraceHolderTen.Prime();
    }
}
