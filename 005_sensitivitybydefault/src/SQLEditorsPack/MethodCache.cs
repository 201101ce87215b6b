/*
 * Caches method handlers by integer key. A key holds either one handler or, for handlers whose e
 * flag is set, one handler per declaring type. Get reads the cache and counts each hit in the
 * entry's Usage. Add stores handlers and calls Trim once every 501 calls. Trim evicts the entries
 * it chose last time whose Usage has not changed since, then picks a new batch of seldom-promoted
 * entries to watch until the next trim.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

internal sealed class MethodCache
{
    private int addCount;
    /// <summary>
    /// Each key maps to exactly one entry, which is created on the first Add for that key.
    /// </summary>
    private Dictionary<int, CacheEntry> entries;
    /// <summary>
    /// Entries chosen by the last Trim, each with its Usage copied into LastUsage; null until the
    /// first Trim.
    /// </summary>
    private List<CacheEntry> candidates;

    public MethodCache()
    {
        this.entries = new Dictionary<int, CacheEntry>();
    }

    /// <summary>
    /// Returns null on a miss. A single Value takes precedence; the per-type map is only consulted
    /// when the entry is pending and holds a handler for the method's declaring type.
    /// </summary>
    public MethodHandler Get(int key, MethodBase method)
    {
        MethodHandler handler;
        CacheEntry entry;
        if (this.entries.TryGetValue(key, out entry))
        {
            if (entry.Value != null)
            {
                entry.Usage++;
                return entry.Value;
            }
            if (entry.IsPending && entry.ValuesByType.TryGetValue(method.DeclaringType, out handler))
            {
                entry.Usage++;
                return handler;
            }
        }
        return null;
    }

    public void Add(int key, MethodBase method, MethodHandler handler)
    {
        CacheEntry entry;
        // The counter resets once it passes 500, so Trim runs on the 501st, 1002nd and later Adds,
        // before the new handler is stored.
        this.addCount++;
        if (this.addCount > 500)
        {
            this.addCount = 0;
            this.Trim();
        }
        if (!this.entries.TryGetValue(key, out entry))
        {
            entry = new CacheEntry(key);
            this.entries.Add(key, entry);
        }
        // Dictionary.Add throws ArgumentException if the same declaring type is added twice under
        // one key, whereas a single Value is simply overwritten.
        if (handler.e)
        {
            entry.IsPending = true;
            if (entry.ValuesByType == null)
            {
                entry.ValuesByType = new Dictionary<Type, MethodHandler>();
            }
            entry.ValuesByType.Add(method.DeclaringType, handler);
        }
        else
        {
            entry.Value = handler;
        }
    }

    private void Trim()
    {
        // The count is taken before any eviction, so the next batch size is based on the size
        // before trimming.
        int count = this.entries.Count;
        if (this.candidates != null)
        {
            foreach (CacheEntry candidate in this.candidates)
            {
                // Usage equal to its snapshot means Get found this entry no times since the last
                // trim, so it is dropped. A used entry instead has Frequency raised and LastUsage
                // cleared, which makes it eligible to be picked again.
                if (candidate.Usage == candidate.LastUsage)
                {
                    this.entries.Remove(candidate.Key);
                }
                else
                {
                    candidate.Frequency++;
                    candidate.LastUsage = 0L;
                }
            }
        }
        // The batch is 20% of the count, capped at 1000. For example, 600 entries give 120, and
        // 8000 give 1600, which is capped to 1000.
        int capacity = Convert.ToInt32(count * 20d / 100d);
        if (capacity > 1000)
        {
            capacity = 1000;
        }
        this.candidates = new List<CacheEntry>(capacity);
        using (Dictionary<int, CacheEntry>.ValueCollection.Enumerator enumerator = this.entries.Values.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                CacheEntry current = enumerator.Current;
                if (this.candidates.Count >= capacity)
                {
                    break;
                }
                // Only entries with a Frequency of at most 3 and a cleared LastUsage qualify. They
                // are taken in dictionary order until the batch is full.
                if (current.Frequency <= 3L && current.LastUsage == 0L)
                {
                    current.LastUsage = current.Usage;
                    this.candidates.Add(current);
                }
            }
        }
    }

    private sealed class CacheEntry
    {
        internal int Key;
        internal long Usage;
        internal long LastUsage;
        internal long Frequency;
        internal MethodHandler Value;
        internal bool IsPending;
        internal Dictionary<Type, MethodHandler> ValuesByType;

        public CacheEntry(int key)
        {
            this.Key = key;
        }
    }
}
