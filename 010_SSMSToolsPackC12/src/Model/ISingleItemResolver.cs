using System.Collections.Generic;

/// <summary>
/// A plan-analyzer rule over one operator: the warnings it finds in it.
/// </summary>
internal interface ISingleItemResolver
{
    IList<Item> ResolveOne(C12PageCache page);
}
