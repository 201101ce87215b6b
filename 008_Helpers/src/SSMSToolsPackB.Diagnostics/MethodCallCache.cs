/*
 * Caches CallHandlers by int token, with each entry holding either one handler or, once pinned,
 * one handler per declaring type. AddHandler runs Prune on every 501st call. Prune works in two
 * passes: it snapshots the hit counts of a sample of entries, and on the next run it removes the
 * sampled entries that got no hits since the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;

internal sealed class MethodCallCache
{
	private sealed class CacheEntry
	{
		internal int key;

		internal long hits;

		internal long lastHit;

		internal long age;

		internal CallHandler handler;

		internal bool isPinned;

		internal Dictionary<Type, CallHandler> handlersByType;

		public CacheEntry(int key)
		{
			this.key = key;
		}
	}

	private int callCount;

	private Dictionary<int, CacheEntry> entries = new Dictionary<int, CacheEntry>();

	private List<CacheEntry> candidates;

	public CallHandler GetHandler(int token, MethodBase method)
	{
		if (entries.TryGetValue(token, out var value))
		{
			if (value.handler != null)
			{
				value.hits++;
				return value.handler;
			}
			if (value.isPinned && value.handlersByType.TryGetValue(method.DeclaringType, out var value2))
			{
				value.hits++;
				return value2;
			}
		}
		return null;
	}

	private void Prune()
	{
		int count = entries.Count;
		if (candidates != null)
		{
			foreach (CacheEntry item in candidates)
			{
				if (item.hits == item.lastHit)
				{
					entries.Remove(item.key);
				}
				else
				{
					item.lastHit = 0L;
					item.age++;
				}
			}
		}
		// The sample is 20% of the entries, capped at 1000, so 2000 entries give 400 and 10000
		// entries give 1000.
		int num = Convert.ToInt32(count * 20d / 100d);
		if (num > 1000)
		{
			num = 1000;
		}
		candidates = new List<CacheEntry>(num);
		foreach (CacheEntry value in entries.Values)
		{
			// Entries that survived more than three samplings are never sampled again, so they
			// stay cached.
			if (value.age > 3)
			{
				continue;
			}
			if (candidates.Count >= num)
			{
				break;
			}
			if (value.lastHit == 0L)
			{
				value.lastHit = value.hits;
				candidates.Add(value);
			}
		}
	}

	public void AddHandler(int token, MethodBase method, CallHandler handler)
	{
		callCount++;
		if (callCount > 500)
		{
			callCount = 0;
			this.Prune();
		}
		if (!entries.TryGetValue(token, out var value))
		{
			value = new CacheEntry(token);
			entries.Add(token, value);
		}
		if (handler.e)
		{
			value.isPinned = true;
			if (value.handlersByType == null)
			{
				value.handlersByType = new Dictionary<Type, CallHandler>();
			}
			// Adding a second handler for the same declaring type under one token makes
			// Dictionary.Add throw.
			value.handlersByType.Add(method.DeclaringType, handler);
		}
		else
		{
			value.handler = handler;
		}
	}
}
