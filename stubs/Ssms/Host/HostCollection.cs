// Stand-in: a host collection (Windows, Documents, AddIns, Commands, CommandBars, Controls): Count, Item and
// enumeration, each item seen through its interface.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ssms.StandIn
{
    public class HostCollection<T> : IEnumerable
    {
        private readonly IList<T> items;
        private readonly Type itemType;

        public HostCollection(IList<T> items, Type itemType)
        {
            this.items = items;
            this.itemType = itemType;
        }

        public int Count => items.Count;

        /// <summary>By 1-based index, or by name (Name, Caption or ObjectKind).</summary>
        public object Item(object index)
        {
            T item;
            if (index is int i)
            {
                item = items[i - 1];
            }
            else
            {
                string key = Convert.ToString(index);
                item = items.FirstOrDefault(x => NameOf(x) == key);
                if (item == null)
                {
                    throw new ArgumentException("No item '" + key + "'.");
                }
            }
            return ComProxy.Wrap(itemType, item);
        }

        public object Parent => null;

        public IEnumerator GetEnumerator()
        {
            return items.ToList().Select(x => ComProxy.Wrap(itemType, x)).GetEnumerator();
        }

        private static string NameOf(T x)
        {
            foreach (string p in new[] { "Name", "Caption", "ObjectKind" })
            {
                var property = x.GetType().GetProperty(p);
                if (property != null)
                {
                    return Convert.ToString(property.GetValue(x));
                }
            }
            return null;
        }
    }
}
