/*
 * Carries a tolerance, rounded to four decimals, and a precision as event data, and collects items
 * into buckets using resolver classes found by reflection. The registry's constructor fills both
 * resolver lists; MapToBuckets then files whole-list results under key -1 and per-page results
 * under each page's count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class ToleranceChangedArgs : EventArgs
{
    private double tolerance;
    private int precision;

    internal ToleranceChangedArgs(double tolerance, int precision)
    {
        // Rounding happens once here, so 0.123456 is stored and returned as 0.1235.
        SetTolerance(Math.Round(tolerance, 4));
        SetPrecision(precision);
    }

    internal double GetTolerance()
    {
        return tolerance;
    }

    private void SetTolerance(double value)
    {
        tolerance = value;
    }

    internal int GetPrecision()
    {
        return precision;
    }

    private void SetPrecision(int value)
    {
        precision = value;
    }
}

internal sealed class ProviderRegistry : IBucketMapper
{
    private List<IItemResolver> resolvers;
    private List<ISingleItemResolver> singleResolvers;

    public ProviderRegistry()
    {
        resolvers = new List<IItemResolver>();
        singleResolvers = new List<ISingleItemResolver>();

        // Scans the assembly declaring IBucketMapper; a class implementing both resolver
        // interfaces is instantiated twice, once for each list.
        Type[] types = LoadableTypes.Of(typeof(IBucketMapper).Assembly);
        foreach (Type type in types)
        {
            if (!type.IsClass)
                continue;

            if (type.GetInterfaces().Contains(typeof(ISingleItemResolver)))
                singleResolvers.Add(Activator.CreateInstance(type) as ISingleItemResolver);

            if (type.GetInterfaces().Contains(typeof(IItemResolver)))
                resolvers.Add(Activator.CreateInstance(type) as IItemResolver);
        }
    }

    public IDictionary<long, IList<Item>> MapToBuckets(IList<C12PageCache> pages)
    {
        Dictionary<long, IList<Item>> buckets = new Dictionary<long, IList<Item>>();
        // Key -1 holds items from resolvers that see all pages together, and it is present even
        // when they return nothing.
        buckets[-1L] = new List<Item>();

        foreach (IItemResolver resolver in resolvers)
        {
            IList<Item> items = resolver.Resolve(pages);
            if (items.Count > 0)
                ((List<Item>)buckets[-1L]).AddRange(items);
        }

        foreach (C12PageCache page in pages)
        {
            IList<Item> items = ResolveSingle(page);
            if (items.Count > 0)
                buckets[page.GetCount()] = items;
        }

        return buckets;
    }

    private IList<Item> ResolveSingle(C12PageCache page)
    {
        List<Item> items = new List<Item>();
        foreach (ISingleItemResolver resolver in singleResolvers)
            items.AddRange(resolver.ResolveOne(page));
        return items;
    }
}
