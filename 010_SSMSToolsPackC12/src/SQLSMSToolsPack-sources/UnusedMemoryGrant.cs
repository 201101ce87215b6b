/*
 * Raises one warning item when the number of pages passed in exceeds the configured maximum number
 * of plan operators, and otherwise returns an empty list.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class OperatorCountRule : IItemResolver
{
    public IList<Item> Resolve(IList<C12PageCache> pages)
    {
        List<Item> itemList = new List<Item>();
        int count = pages.Count;
        // The test is strict: with a maximum of 50, 51 pages yield an item and 50 pages do not. An
        // empty list counts as 0.
        if (count > EPACustomSettings.Instance().MaxNumberOfPlanOperators)
        {
            Item item = new Item();
            item.SetScore(ConstantLookup.GetDouble(11));
            // The message is the page count placed between two table strings.
            item.SetText(StringTable.Get(31045) + count.ToString() + StringTable.Get(31057));
            item.SetLabel(StringTable.Get(31077));
            itemList.Add(item);
        }
        return itemList;
    }

    public OperatorCountRule()
    {
        // The parser aspect's OnEntry, OnException and OnExit hooks wrap an empty constructor
        // body, with the same flow rules as the other rules.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ParserAspects.ParserParseAspect.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            ParserAspects.ParserParseAspect.OnException(executionArgs);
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
            ParserAspects.ParserParseAspect.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static OperatorCountRule() => ParserAspects.Reset();
}
