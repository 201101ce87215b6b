/*
 * Finds rule classes by reflection and applies them to cache states. The constructor instantiates
 * each class in ExtensionHost's assembly that implements IItemRule or IGroupRule. GroupMatches
 * runs the group rules over the whole list and the item rules on each state, keyed by ticks.
 */
using System;
using System.Collections.Generic;

internal sealed class MatchCollector : ExtensionHost
{
    List<IGroupRule> groupRules;
    List<IItemRule> itemRules;

    [PostSharpLogAspect]
    public MatchCollector()
    {
        groupRules = new List<IGroupRule>();
        itemRules = new List<IItemRule>();
        var hostType = typeof(ExtensionHost);
        foreach (var type in LoadableTypes.Of(hostType.Assembly))
        {
            if (type.IsClass)
            {
                // A class implementing both interfaces is instantiated twice, once per list, and
                // needs a public parameterless constructor.
                if (Array.IndexOf(type.GetInterfaces(), typeof(IItemRule)) >= 0)
                {
                    itemRules.Add(Activator.CreateInstance(type) as IItemRule);
                }
                if (Array.IndexOf(type.GetInterfaces(), typeof(IGroupRule)) >= 0)
                {
                    groupRules.Add(Activator.CreateInstance(type) as IGroupRule);
                }
            }
        }
    }


    public IDictionary<long, IList<LabeledSample>> GroupMatches(IList<C13CacheState> states)
    {
        IList<LabeledSample> samples;
        var resultsMap = new Dictionary<long, IList<LabeledSample>>();
        // Key -1 collects the group-rule samples and is present even when it stays empty.
        resultsMap[-1] = new List<LabeledSample>();

        foreach (var rule in groupRules)
        {
            var rs = rule.Match(states);
            if (rs.Count > 0)
            {
                (resultsMap[-1] as List<LabeledSample>).AddRange(rs);
            }
        }
        foreach (var state in states)
        {
            samples = CollectItems(state);
            // States with no item samples get no key, and a state with the same ticks as an
            // earlier one overwrites its entry.
            if (samples.Count > 0)
                resultsMap[state.GetTicks()] = samples;
        }
        return resultsMap;
    }

    [PostSharpLogAspect]
    private IList<LabeledSample> CollectItems(C13CacheState state)
    {
        var samples = new List<LabeledSample>();

        foreach (var rule in itemRules)
        {
            samples.AddRange(rule.Match(state));
        }
        return samples;
    }
}
