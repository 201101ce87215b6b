/*
 * Scans stored text for pattern matches. It splits the value under a looked-up key into pieces on
 * a separator character taken from ResourceTables. It runs a looked-up regular expression over
 * each piece. A match adds a row only when the text before it contains one looked-up marker or the
 * text after it contains another. The row's text holds the piece and its detail holds the matched
 * value. The constructor reports to ConstructorTraceHolder03's tracing attribute, and the static
 * constructor calls DoNothing on that holder.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PostSharp.Aspects;

internal sealed class TokenScanRule : AnalysisRuleBase
{
    public IList<SummaryRow> Evaluate(PageStore store)
    {
        var suggestions = new List<SummaryRow>();
        if (store.GetPages().ContainsKey(StringLookup.fg(4215)))
        {
            // The separator array's length, the slot that is filled and the character stored there
            // all come from ResourceTables.
            char[] separators = new char[ResourceTables.IntAt(1)];
            separators[ResourceTables.IntAt(0)] = (char)ResourceTables.IntAt(32);
            string[] array = store.GetPages()[StringLookup.fg(4215)].Split(separators);
            // The start index and step of this loop are also table values, so which pieces are
            // visited depends on them.
            for (int i = ResourceTables.IntAt(0); i < array.Length; i += ResourceTables.IntAt(1))
            {
                string text = array[i];
                var regex = new Regex(StringLookup.fg(4193));
                // Regex.Matches yields non-overlapping matches from left to right. Every
                // qualifying match adds its own row, so one piece can contribute several rows.
                foreach (Match match in regex.Matches(text))
                {
                    // Only matches starting after the table-supplied position are examined. A
                    // match at or before it is ignored.
                    if (match.Index > ResourceTables.IntAt(0))
                    {
                        // The prefix runs up to the match start, and the suffix is everything
                        // after the match. A match is skipped only when neither marker appears on
                        // its side.
                        if (!text.Substring(ResourceTables.IntAt(0), match.Index).Contains(StringLookup.fg(4200))
                            && !text.Substring(match.Index + match.Length).Contains(StringLookup.fg(4202)))
                        {
                            continue;
                        }

                        var row = new SummaryRow();
                        row.SetAmount(ResourceTables.DoubleAt(11));
                        row.SetText(StringLookup.fg(4204) + text + StringLookup.fg(4175));
                        row.SetDetail(StringLookup.fg(4227) + match.Value + StringLookup.fg(4314));
                        suggestions.Add(row);
                    }
                }
            }
        }

        return suggestions;
    }

    public TokenScanRule()
    {
        MethodExecutionArgs args;
        var constructorArguments = Arguments.Empty;
        args = new MethodExecutionArgs(null, constructorArguments);
        // OnEntry runs first, and the finally guarantees OnExit even when the handler returns.
        ConstructorTraceHolder03.TracingAttribute01.OnEntry(args);
        try
        {
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            ConstructorTraceHolder03.TracingAttribute01.OnException(args);
            // Continue or Return clears the exception and returns. ThrowException throws
            // args.Exception. Any other value rethrows the caught exception.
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
            ConstructorTraceHolder03.TracingAttribute01.OnExit(args);
        }
    }

    static TokenScanRule()
    {
        ConstructorTraceHolder03.DoNothing();
    }
}
