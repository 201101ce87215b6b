/*
 * Binds dynamic methods to targets and caches bindings by integer key. A binding whose c flag is
 * set is kept per declaring type rather than as the entry's single value. Every 500 adds, Trim
 * evicts entries that got no hits since they were last marked, then marks a new batch.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

internal sealed class DelegateFactory
{
	private DynamicMethod method;

	private Type delegateType;

	public DelegateFactory(DynamicMethod method, Type delegateType)
	{
		this.method = method;
		this.delegateType = delegateType;
	}

	/// <summary>
	/// Passing a target makes the delegate close over the dynamic method's first parameter.
	/// </summary>
	public Delegate CreateBoundDelegate(object target)
	{
		return this.method.CreateDelegate(delegateType, target);
	}
}

internal sealed class EntryCache
{
	private sealed class CacheEntry
	{
		internal int Key;

		internal long Hits;

		internal long LastUsed;

		internal long Weight;

		internal CachedBinding Value;

		internal bool Stale;

		internal Dictionary<Type, CachedBinding> ByDeclaringType;

		public CacheEntry(int key)
		{
			Key = key;
		}
	}

	private int addCount;

	private Dictionary<int, CacheEntry> entries;

	private List<CacheEntry> candidates;

	public EntryCache()
	{
		entries = new Dictionary<int, CacheEntry>();
	}

	/// <summary>
	/// Each hit raises Hits, which Trim compares with the snapshot it stored in LastUsed.
	/// </summary>
	public CachedBinding TryGetEntry(int key, MethodBase method)
	{
		if (entries.TryGetValue(key, out CacheEntry entry))
		{
			if (entry.Value != null)
			{
				entry.Hits++;
				return entry.Value;
			}
			if (entry.Stale)
			{
				if (entry.ByDeclaringType.TryGetValue(method.DeclaringType, out CachedBinding result))
				{
					entry.Hits++;
					return result;
				}
			}
		}
		return null;
	}

	public void AddEntry(int key, MethodBase method, CachedBinding value)
	{
		// The 501st call resets the count and trims before adding, so the new entry is never
		// evicted by this trim.
		if (++addCount > 500)
		{
			addCount = 0;
			Trim();
		}
		if (!entries.TryGetValue(key, out CacheEntry entry))
		{
			entry = new CacheEntry(key);
			entries.Add(key, entry);
		}
		if (!value.c)
		{
			entry.Value = value;
			return;
		}
		entry.Stale = true;
		if (entry.ByDeclaringType == null)
		{
			entry.ByDeclaringType = new Dictionary<Type, CachedBinding>();
		}
		// Dictionary.Add throws if the same key and declaring type are added twice.
		entry.ByDeclaringType.Add(method.DeclaringType, value);
	}

	private void Trim()
	{
		int count = entries.Count;
		if (candidates != null)
		{
			foreach (CacheEntry candidate in candidates)
			{
				// If Hits still equals the snapshot, no lookup reached the entry since the last
				// trim. Survivors gain Weight and are unmarked.
				if (candidate.Hits == candidate.LastUsed)
				{
					entries.Remove(candidate.Key);
				}
				else
				{
					candidate.Weight++;
					candidate.LastUsed = 0L;
				}
			}
		}
		// For example, 2000 entries give 400 candidates, and 10000 give 2000, capped at 1000.
		int num = Convert.ToInt32((double)count * 20.0 / 100.0);
		if (num > 1000)
		{
			num = 1000;
		}
		candidates = new List<CacheEntry>(num);
		Dictionary<int, CacheEntry>.ValueCollection.Enumerator enumerator = entries.Values.GetEnumerator();
		while (enumerator.MoveNext())
		{
			CacheEntry current = enumerator.Current;
			if (candidates.Count >= num)
			{
				break;
			}
			// An entry that has survived four or more trims is never marked again.
			if (current.Weight > 3)
			{
				continue;
			}
			if (current.LastUsed == 0)
			{
				current.LastUsed = current.Hits;
				candidates.Add(current);
			}
		}
	}
}
