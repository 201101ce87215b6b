/*
 * Flags one page when two values read from its key-value data differ by more than a configured
 * relative tolerance around the second, actual value. A page missing either entry produces no
 * item.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class EstimateDifferenceRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache page)
    {
        List<Item> itemList = new List<Item>();
        if (!page.GetPages().ContainsKey(StringTable.Get(30996)) || !page.GetPages().ContainsKey(StringTable.Get(31001)))
            return itemList;
        // Both values are parsed with the current culture and a number style from the constant
        // lookup. Text that does not parse throws instead of yielding no item.
        Decimal estimated = Decimal.Parse(page.GetPages()[StringTable.Get(30996)], (NumberStyles) ConstantLookup.GetInt(114), (IFormatProvider) CultureInfo.CurrentCulture);
        Decimal actual = Decimal.Parse(page.GetPages()[StringTable.Get(31001)], (NumberStyles) ConstantLookup.GetInt(114), (IFormatProvider) CultureInfo.CurrentCulture);
        // The configured difference is divided by a looked-up constant to give the tolerance as a
        // fraction of the actual value.
        Decimal difference = Convert.ToDecimal(EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator) / new Decimal(ConstantLookup.GetInt(63));
        // With a tolerance of 0.5 and an actual of 100, estimates below 50 or above 150 are
        // flagged, while 50 and 150 are not. An actual of 0 flags any nonzero estimate.
        if (estimated < actual * (Decimal.One - difference) || estimated > actual * (Decimal.One + difference))
        {
            Item item = new Item();
            item.SetScore(ConstantLookup.GetDouble(12));
            // The setting is formatted into the message text, and the estimated and actual values
            // are passed as its format arguments.
            item.SetText(string.Format(StringTable.Get(31020) + EPACustomSettings.Instance().DiffBetweenActualAndEstimatedForAnyOperator.ToString(StringTable.Get(31466)) + StringTable.Get(31475), (object) estimated, (object) actual));
            item.SetLabel(StringTable.Get(31323) + Environment.NewLine + StringTable.Get(31252));
            itemList.Add(item);
        }
        return itemList;
    }

    public EstimateDifferenceRule()
    {
        // The exporter aspect's hooks bracket an empty body, and OnExit runs in finally.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ExporterAspects.ExporterWriteAspect.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            ExporterAspects.ExporterWriteAspect.OnException(executionArgs);
            switch (executionArgs.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    executionArgs.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw executionArgs.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            ExporterAspects.ExporterWriteAspect.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static EstimateDifferenceRule() => ExporterAspects.Reset();
}
