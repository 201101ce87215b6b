/*
 * Holds one keyed, weighted string entry tied to a ResourceUsage, fixed at construction through
 * private setters. Ticks reads the usage's Capacity, and Properties merges the entry's value with
 * the usage's dictionary into a fresh map on each read.
 */
using System.Collections.Generic;

public class CacheItem
{
    private ResourceUsage usage;
    private int weight;
    private string key;
    private string description;
    private string value;

    public CacheItem(string key, string value, int weight, ResourceUsage usage)
    {
        this.Key = key;
        this.Value = value;
        this.Weight = weight;
        this.usage = usage;
        // Joins key, weight and value with " + ", so key "a", weight 3 and value "b" give "a + 3 +
        // b".
        this.Description = string.Format("{0} + {1} + {2}", key, weight, value);
    }

    public int Weight
    {
        get
        {
            return this.weight;
        }
        private set
        {
            this.weight = value;
        }
    }

    public string Key
    {
        get
        {
            return this.key;
        }
        private set
        {
            this.key = value;
        }
    }

    public string Description
    {
        get
        {
            return this.description;
        }
        private set
        {
            this.description = value;
        }
    }

    public string Value
    {
        get
        {
            return this.value;
        }
        private set
        {
            this.value = value;
        }
    }

    public long Ticks
    {
        get
        {
            return this.usage.Capacity;
        }
    }

    public Dictionary<string, object> Properties
    {
        get
        {
            // A new dictionary is built on every access, so edits to a returned map never reach
            // later reads.
            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties.Add("@WAIT_CATEGORY", this.Value);
            foreach (KeyValuePair<string, object> keyValuePair in this.usage.ToDictionary())
            {
                // Add throws if the usage's dictionary also holds "@WAIT_CATEGORY".
                properties.Add(keyValuePair.Key, keyValuePair.Value);
            }
            return properties;
        }
    }
}
