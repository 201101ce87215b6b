/*
 * Caches MethodInvocationInfo under an integer key and returns it from Get, or null on a miss. An
 * entry holds either one shared Value, or, when info.e is set, a dictionary of values keyed by the
 * method's declaring type. Every 501st Add runs Trim. Trim drops entries whose hit count has not
 * changed since the previous Trim marked them, then marks a new batch to be checked next time.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

internal sealed class MethodInfoCache {
    private int addCount;
    private Dictionary<int, CacheEntry> entries;
    private List<CacheEntry> trimCandidates;
    public MethodInfoCache() {
        this.entries = new Dictionary<int, CacheEntry>();
    }
    /// <summary>
    /// A shared Value takes precedence over any per-type lookup, and only a successful lookup
    /// increments Hits.
    /// </summary>
    public MethodInvocationInfo Get(int key, MethodBase method) {
        CacheEntry entry;
        if (!this.entries.TryGetValue(key, out entry)) {
            return null;
        }
        if (entry.Value != null) {
            entry.Hits++;
            return entry.Value;
        }
        if (entry.HasValue) {
            MethodInvocationInfo info;
            if (entry.ValuesByType.TryGetValue(method.DeclaringType, out info)) {
                entry.Hits++;
                return info;
            }
        }
        return null;
    }
    public void Add(int key, MethodBase method, MethodInvocationInfo info) {
        int count = addCount + 1;
        addCount = count;
        // The counter is reset before trimming, so trims run once per 500 further adds.
        if (count > 500) {
            addCount = 0;
            this.Trim();
        }
        CacheEntry entry;
        if (!this.entries.TryGetValue(key, out entry)) {
            entry = new CacheEntry(key);
            this.entries.Add(key, entry);
        }
        if (!info.e) {
            entry.Value = info;
            return;
        }
        entry.HasValue = true;
        if (entry.ValuesByType == null) {
            entry.ValuesByType = new Dictionary<Type, MethodInvocationInfo>();
        }
        // Dictionary.Add throws if the same declaring type is added twice under one key.
        entry.ValuesByType.Add(method.DeclaringType, info);
    }
    private void Trim() {
        // The count is taken before removals, so the new batch size comes from the size before
        // pruning.
        int count = this.entries.Count;
        if (trimCandidates != null) {
            foreach (CacheEntry candidate in trimCandidates) {
                // Unchanged Hits means the entry was not read since being marked. A kept entry
                // gains Weight and is unmarked so it can be picked again.
                if (candidate.Hits == candidate.LastAccess) {
                    this.entries.Remove(candidate.Key);
                } else {
                    candidate.Weight++;
                    candidate.LastAccess = 0L;
                }
            }
        }
        // Convert.ToInt32 rounds to even. For example, 12 entries give 2.4, so 2 candidates; 10000
        // entries give 2000, capped to 1000.
        int limit = Convert.ToInt32(count * 20d / 100d);
        if (limit > 1000) {
            limit = 1000;
        }
        trimCandidates = new List<CacheEntry>(limit);
        foreach (CacheEntry entry in this.entries.Values) {
            if (trimCandidates.Count >= limit) {
                break;
            }
            // Entries that have survived more than three checks are never picked again.
            if (entry.Weight > 3L) {
                continue;
            }
            if (entry.LastAccess == 0L) {
                // Hits is recorded at marking time. An entry marked with 0 hits keeps LastAccess
                // 0.
                entry.LastAccess = entry.Hits;
                trimCandidates.Add(entry);
            }
        }
    }
    private sealed class CacheEntry {
        internal int Key;
        internal long Hits;
        internal long LastAccess;
        internal long Weight;
        internal MethodInvocationInfo Value;
        internal bool HasValue;
        internal Dictionary<Type, MethodInvocationInfo> ValuesByType;
        public CacheEntry(int key) {
            Key = key;
        }
    }
} // class MethodInfoCache
