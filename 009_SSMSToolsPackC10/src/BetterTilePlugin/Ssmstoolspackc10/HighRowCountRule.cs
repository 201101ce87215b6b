/*
 * Warns about queries that touch many rows. Once a required entry is present, it takes either one
 * stored count or the product of two stored values. It compares that figure with
 * EPACustomSettings.HighNumberOfRows. On a hit it adds one row whose text embeds the threshold.
 * The constructor reports to ConstructorTraceHolder01's tracing attribute, and the static
 * constructor calls DoNothing on that holder first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PostSharp.Aspects;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class HighRowCountRule : AnalysisRuleBase
{
    public IList<SummaryRow> Evaluate(PageStore store)
    {
        var suggestions = new List<SummaryRow>();
        // Without this entry, none of the later tests run and the result is an empty list.
        if (!store.GetPages().ContainsKey(StringLookup.fg(11534)))
        {
            return suggestions;
        }

        // The flag starts from a table value and is only overwritten below when a count exceeds
        // the threshold.
        bool tooManyRows = ResourceTables.IntAt(0) != 0;
        if (store.GetPages().ContainsKey(StringLookup.fg(11643)))
        {
            // A direct count takes precedence, so the pair below is ignored whenever this key
            // exists, even if the direct count is under the limit. The text is parsed with the
            // current culture's number format. The comparison is strict, so a count equal to the
            // threshold is not flagged.
            if (Convert.ToDouble(store.GetPages()[StringLookup.fg(11643)], CultureInfo.CurrentCulture)
                > EPACustomSettings.Instance().HighNumberOfRows)
            {
                tooManyRows = ResourceTables.IntAt(1) != 0;
            }
        }
        else if (store.GetPages().ContainsKey(StringLookup.fg(11620))
                 && store.GetPages().ContainsKey(StringLookup.fg(11603)))
        {
            // With no direct count, the estimate is the product of two stored values. For example,
            // a threshold of 1000 with values 50 and 30 gives 1500, which is flagged. Values of 40
            // and 25 give exactly 1000, which is not. If either key is missing, the flag keeps its
            // initial value.
            double first = Convert.ToDouble(store.GetPages()[StringLookup.fg(11620)], CultureInfo.CurrentCulture);
            double second = Convert.ToDouble(store.GetPages()[StringLookup.fg(11603)], CultureInfo.CurrentCulture);
            if (first * second > EPACustomSettings.Instance().HighNumberOfRows)
            {
                tooManyRows = ResourceTables.IntAt(1) != 0;
            }
        }

        if (tooManyRows)
        {
            var row = new SummaryRow();
            row.SetAmount(ResourceTables.DoubleAt(15));
            // The threshold is read again here so the message states the same limit used in the
            // comparison above.
            int highNumberOfRows = EPACustomSettings.Instance().HighNumberOfRows;
            row.SetText(StringLookup.fg(11588) + highNumberOfRows.ToString() + StringLookup.fg(11711));
            row.SetDetail(StringLookup.fg(11690));
            suggestions.Add(row);
        }

        return suggestions;
    }

    public HighRowCountRule()
    {
        MethodExecutionArgs args;
        var constructorArguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, constructorArguments);
        // Constructor tracing: OnEntry, then OnException only if the empty body throws, then
        // OnExit from the finally.
        ConstructorTraceHolder01.TracingAttribute01.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            ConstructorTraceHolder01.TracingAttribute01.OnException(args);
            // The aspect's FlowBehavior picks between returning normally with the exception
            // cleared, throwing args.Exception, or rethrowing the caught one.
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
            ConstructorTraceHolder01.TracingAttribute01.OnExit(args);
        }
    }

    static HighRowCountRule()
    {
        ConstructorTraceHolder01.DoNothing();
    }
}
