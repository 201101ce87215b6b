/*
 * Holds a key, title and count with an unshown Bounds object, composing a display label once at
 * construction. Version and Attributes read the bounds on each access, so they follow any change
 * to that object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class CacheEntry2
{
    private Bounds _Bounds;
    private int _Count;
    private string _Key;
    private string _Label;
    private string _Title;
    public CacheEntry2(string key, string title, int count, Bounds bounds)
    {
        Key = key;
        Count = count;
        Title = title;
        // Label is computed once here and never recomputed, e.g. key "A", count 3, title "T" gives
        // "A 3 T".
        Label = string.Format("{0} {1} {2}", key, count, title);
        _Bounds = bounds;
    }
    public int Count
    {
        get
        {
            return _Count;
        }
        private set
        {
            _Count = value;
        }
    }
    public string Key
    {
        get
        {
            return _Key;
        }
        private set
        {
            _Key = value;
        }
    }
    public string Label
    {
        get
        {
            return _Label;
        }
        private set
        {
            _Label = value;
        }
    }
    public string Title
    {
        get
        {
            return _Title;
        }
        private set
        {
            _Title = value;
        }
    }
    public long Version
    {
        get
        {
            // Read from the bounds on every call, so it is never cached in this object.
            return _Bounds.Max;
        }
    }
    public Dictionary<string, object> Attributes
    {
        get
        {
            // A new dictionary is built on each access; Add throws if the bounds also yield a
            // "Description" key.
            Dictionary<string, object> retval = new Dictionary<string, object>();
            retval.Add("Description", Title);
            foreach (KeyValuePair<string, object> kvp in _Bounds.ToDictionary())
            {
                retval.Add(kvp.Key, kvp.Value);
            }
            return retval;
        }
    }
}
