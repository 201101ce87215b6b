/*
 * Flags a page when its key-value data holds a particular entry set to true, producing one item
 * with a fixed score, text and label. An absent or false entry gives an empty list.
 */
using System;
using System.Collections.Generic;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed class SettingPresenceRule : ISingleItemResolver
{
    public IList<Item> ResolveOne(C12PageCache page)
    {
        List<Item> itemList = new List<Item>();
        // The value must be true or false text, in any case. Other text makes Convert.ToBoolean
        // throw rather than skip the page.
        if (page.GetPages().ContainsKey(StringTable.Get(31558)) && Convert.ToBoolean(page.GetPages()[StringTable.Get(31558)]))
        {
            Item item = new Item();
            item.SetScore(ConstantLookup.GetDouble(14));
            item.SetText(StringTable.Get(31567));
            item.SetLabel(StringTable.Get(31595));
            itemList.Add(item);
        }
        return itemList;
    }

    public SettingPresenceRule()
    {
        // The registry aspect's entry and exit hooks bracket an empty body. The static
        // constructor's Reset runs before the first of them.
        MethodExecutionArgs executionArgs = new MethodExecutionArgs(null, Arguments.Empty);
        RegistryAspects.RegistryLookupAspect.OnEntry(executionArgs);
        try
        {
        }
        catch (Exception ex)
        {
            executionArgs.Exception = ex;
            RegistryAspects.RegistryLookupAspect.OnException(executionArgs);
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
            RegistryAspects.RegistryLookupAspect.OnExit(executionArgs);
        }
    }

    [DebuggerAspectGeneratedCode]
    static SettingPresenceRule() => RegistryAspects.Reset();
}
