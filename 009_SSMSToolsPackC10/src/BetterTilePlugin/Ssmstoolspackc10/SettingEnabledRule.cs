/*
 * Reports a setting that is switched on. When the entry under a looked-up key converts to true, it
 * returns one row with an amount from ResourceTables and text and detail from StringLookup.
 * Otherwise it returns no rows. The constructor notifies TraceHolderNine's aspect on entry,
 * exception and exit, and the static constructor calls TraceHolderNine.Prime before first use.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;

internal sealed class SettingEnabledRule : AnalysisRuleBase
{
    public IList<SummaryRow> Evaluate(PageStore store)
    {
        var suggestions = new List<SummaryRow>();
        // Checking the key first keeps the indexer from throwing when the setting was never
        // recorded.
        if (store.GetPages().ContainsKey(StringLookup.fg(10933)))
        {
            // The stored text must read as a boolean or Convert.ToBoolean throws FormatException.
            // False gives an empty result.
            if (Convert.ToBoolean(store.GetPages()[StringLookup.fg(10933)]))
            {
                var row = new SummaryRow();
                row.SetAmount(ResourceTables.DoubleAt(13));
                row.SetText(StringLookup.fg(10938));
                row.SetDetail(StringLookup.fg(10910));
                suggestions.Add(row);
            }
        }

        return suggestions;
    }

    public SettingEnabledRule()
    {
        MethodExecutionArgs args;
        var constructorArguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, constructorArguments);
        // The tracing aspect sees entry here, and sees exit from the finally, whichever way the
        // constructor ends.
        TraceHolderNine.TraceAspect1.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TraceHolderNine.TraceAspect1.OnException(args);
            // The aspect's FlowBehavior chooses between suppressing the exception and returning,
            // throwing args.Exception, or rethrowing the caught exception.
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
            TraceHolderNine.TraceAspect1.OnExit(args);
        }
    }

    static SettingEnabledRule()
    {
        TraceHolderNine.Prime();
    }
}
