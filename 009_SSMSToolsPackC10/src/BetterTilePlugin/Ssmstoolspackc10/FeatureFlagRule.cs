/*
 * Turns a stored flag into a suggestion. When the entry under a looked-up key reads as true, it
 * adds one row with an amount from ResourceTables and text and detail from StringLookup. Otherwise
 * it returns an empty list. The constructor brackets its empty body with calls to
 * ConstructorTraceHolder02's tracing attribute. The static constructor touches that holder through
 * DoNothing before any instance exists.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;

internal sealed class FeatureFlagRule : AnalysisRuleBase
{
    public IList<SummaryRow> Evaluate(PageStore store)
    {
        var suggestions = new List<SummaryRow>();
        if (store.GetPages().ContainsKey(StringLookup.fg(12012)))
        {
            // The stored text must read as a boolean, or Convert.ToBoolean throws FormatException.
            // A false value simply produces no row.
            if (Convert.ToBoolean(store.GetPages()[StringLookup.fg(12012)]))
            {
                var row = new SummaryRow();
                row.SetAmount(ResourceTables.DoubleAt(0));
                row.SetText(StringLookup.fg(11993));
                row.SetDetail(StringLookup.fg(12113));
                suggestions.Add(row);
            }
        }

        return suggestions;
    }

    public FeatureFlagRule()
    {
        MethodExecutionArgs args;
        var constructorArguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, constructorArguments);
        // Entry, exception and exit are reported to the shared attribute in that order. OnExit is
        // reached through the finally even when the handler returns early.
        ConstructorTraceHolder02.TracingAttribute01.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            ConstructorTraceHolder02.TracingAttribute01.OnException(args);
            // Continue and Return swallow the exception after clearing it. ThrowException throws
            // whatever args.Exception holds. Other values rethrow the caught exception unchanged.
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
            ConstructorTraceHolder02.TracingAttribute01.OnExit(args);
        }
    }

    static FeatureFlagRule()
    {
        ConstructorTraceHolder02.DoNothing();
    }
}
