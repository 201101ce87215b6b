using System.Collections.Generic;

/// <summary>
/// Sorts the plan analyzer's operators into buckets: the warnings of each operator (by its id), and under -1
/// the warnings about the whole plan.
/// </summary>
internal interface IBucketMapper
{
    IDictionary<long, IList<Item>> MapToBuckets(IList<C12PageCache> pages);
}
