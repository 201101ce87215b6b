using System.Collections.Generic;

/// <summary>A plan rule checked on each operator.</summary>
internal interface IItemRule
{
    IList<LabeledSample> Match(C13CacheState state);
}
