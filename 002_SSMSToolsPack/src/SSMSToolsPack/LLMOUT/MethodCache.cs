/*
 * Caches CachedBinding objects by integer key. A key holds either a single binding, or, once a
 * binding with c set is stored, a map from declaring type to binding. Lookup counts hits. Every
 * 501st Store runs Trim, which evicts entries that had no hits since the previous Trim chose them,
 * and then picks the candidates for the next round.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
internal sealed class MethodCache
{
	private sealed class CacheEntry
	{
		internal int Key;
		internal long Hits;
		internal long Stamp;
		internal long Weight;
		internal CachedBinding Value;
		internal bool IsPinned;
		internal Dictionary<Type, CachedBinding> ByType;
		public CacheEntry(int key)
		{
			this.Key = key;
		}
	}
	private int _storeCount;
	private Dictionary<int, MethodCache.CacheEntry> _entries;
	private List<MethodCache.CacheEntry> _candidates;
	public MethodCache()
	{
		this._entries = new Dictionary<int, MethodCache.CacheEntry>();
	}
	public CachedBinding Lookup(int key, MethodBase method)
	{
		MethodCache.CacheEntry entry;
		if (!this._entries.TryGetValue(key, out entry))
		{
			return null;
		}
		if (entry.Value != null)
		{
			entry.Hits++;
			return entry.Value;
		}
		if (!entry.IsPinned)
		{
			return null;
		}
		CachedBinding byType;
		if (!entry.ByType.TryGetValue(method.DeclaringType, out byType))
		{
			return null;
		}
		entry.Hits++;
		return byType;
	}
	public void Store(int key, MethodBase method, CachedBinding binding)
	{
		int count = this._storeCount + 1;
		this._storeCount = count;
		// The counter resets to 0 here, so a trim happens once every 501 stores.
		if (count > 500)
		{
			this._storeCount = 0;
			this.Trim();
		}
		MethodCache.CacheEntry entry;
		if (!this._entries.TryGetValue(key, out entry))
		{
			entry = new MethodCache.CacheEntry(key);
			this._entries.Add(key, entry);
		}
		if (!binding.c)
		{
			entry.Value = binding;
			return;
		}
		entry.IsPinned = true;
		if (entry.ByType == null)
		{
			entry.ByType = new Dictionary<Type, CachedBinding>();
		}
		// Dictionary.Add throws if this key already holds a binding for this declaring type.
		entry.ByType.Add(method.DeclaringType, binding);
	}
	private void Trim()
	{
		int count = this._entries.Count;
		if (this._candidates != null)
		{
			foreach (MethodCache.CacheEntry current in this._candidates)
			{
				// If Hits is unchanged since stamping, the entry went unused for a whole round and
				// is removed. Otherwise its Weight rises, and a Stamp of 0 makes it eligible
				// again.
				if (current.Hits == current.Stamp)
				{
					this._entries.Remove(current.Key);
				}
				else
				{
					current.Weight++;
					current.Stamp = 0L;
				}
			}
		}
		// Candidates are capped at 20% of the entry count taken before removals, and at 1000: 2000
		// entries give 400, and 7000 give 1000.
		int capacity = Convert.ToInt32(count * 20.0 / 100.0);
		if (capacity > 1000)
		{
			capacity = 1000;
		}
		this._candidates = new List<MethodCache.CacheEntry>(capacity);
		foreach (MethodCache.CacheEntry current2 in this._entries.Values)
		{
			if (this._candidates.Count >= capacity)
			{
				break;
			}
			// An entry whose Weight exceeds 3 is never chosen again, so it is never evicted.
			if (current2.Weight <= 3L && current2.Stamp == 0L)
			{
				current2.Stamp = current2.Hits;
				this._candidates.Add(current2);
			}
		}
	}
}
