/*
 * Flags a page when one entry of its key-value data contains a fixed substring from the string
 * table. The result is a single item with a fixed score, text and label.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class C12ContainsTextRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache page)
    {
        List<Item> itemList = new List<Item>();
        // The key check short-circuits the indexer, so a page without the entry yields an empty
        // list rather than throwing. string.Contains here is case-sensitive.
        if (page.GetPages().ContainsKey(StringTable.Get(29913)) && page.GetPages()[StringTable.Get(29913)].Contains(StringTable.Get(29923)))
        {
            Item item = new Item();
            item.SetScore(ConstantLookup.GetDouble(15));
            item.SetText(StringTable.Get(29938));
            item.SetLabel(StringTable.Get(29717));
            itemList.Add(item);
        }
        return itemList;
    }

    public C12ContainsTextRule()
    {
        // The logger aspect's hooks surround an empty constructor body, and OnExit runs in finally
        // whatever the outcome.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        LoggerAspects.LoggerEmitAspect.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            LoggerAspects.LoggerEmitAspect.OnException(executionArgs);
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
            LoggerAspects.LoggerEmitAspect.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static C12ContainsTextRule() => LoggerAspects.Reset();
}
