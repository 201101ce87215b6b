using System.Collections.Generic;

/// <summary>
/// A plan-analyzer rule over all operators of a plan: the warnings it finds.
/// </summary>
internal interface IItemResolver
{
    IList<Item> Resolve(IList<C12PageCache> pages);
}
