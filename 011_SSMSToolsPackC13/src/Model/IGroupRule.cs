using System.Collections.Generic;

/// <summary>A plan rule checked on all operators together.</summary>
internal interface IGroupRule
{
    IList<LabeledSample> Match(IList<C13CacheState> states);
}
