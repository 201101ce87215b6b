/*
 * Flags a page when its key-value data holds a first entry that converts to true and a second
 * entry that, uppercased, equals a fixed table string. A page lacking either entry yields no item.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class FlagComparisonRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache page)
    {
        List<Item> itemList = new List<Item>();
        if (!page.GetPages().ContainsKey(StringTable.Get(31273)) || !page.GetPages().ContainsKey(StringTable.Get(31281)))
            return itemList;
        // Convert.ToBoolean accepts only true or false text, ignoring case, and throws on anything
        // else. The second value is uppercased with the current culture, so only an uppercase
        // table string can ever match.
        if (Convert.ToBoolean(page.GetPages()[StringTable.Get(31273)])
            && page.GetPages()[StringTable.Get(31281)].ToUpper() == StringTable.Get(31687))
        {
            Item item = new Item();
            item.SetScore(ConstantLookup.GetDouble(13));
            item.SetText(StringTable.Get(31694));
            item.SetLabel(StringTable.Get(31617));
            itemList.Add(item);
        }
        return itemList;
    }

    public FlagComparisonRule()
    {
        // The validator aspect wraps an empty constructor body in its entry, exception and exit
        // hooks.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        ValidatorAspects.ValidatorCheckAspect.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            ValidatorAspects.ValidatorCheckAspect.OnException(executionArgs);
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
            ValidatorAspects.ValidatorCheckAspect.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static FlagComparisonRule() => ValidatorAspects.Reset();
}
