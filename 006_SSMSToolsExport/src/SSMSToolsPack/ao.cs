using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Objects by name, several under one name: found by the exact name or by its beginning.
/// </summary>
public class ao<T>
{
	private readonly SortedDictionary<string, List<T>> items = new SortedDictionary<string, List<T>>(System.StringComparer.Ordinal);

	public void f(string key, T value)
	{
		if (!items.TryGetValue(key, out List<T> list))
		{
			items[key] = list = new List<T>();
		}
		list.Add(value);
	}

	public IEnumerable<T> a(string key, bool exact)
	{
		if (exact)
		{
			return items.TryGetValue(key, out List<T> list) ? list : Enumerable.Empty<T>();
		}
		return items.Where(entry => entry.Key.StartsWith(key, System.StringComparison.Ordinal)).SelectMany(entry => entry.Value).ToList();
	}
}
