/*
 * Holds a string-to-string dictionary, a long count and a string label through independent get and
 * set methods, with no checks or links between them.
 */
using System.Collections.Generic;

internal sealed class PageStore
{
    private Dictionary<string, string> pages;
    private long count;
    private string label;

    public Dictionary<string, string> GetPages()
    {
        // Returns the stored dictionary instance itself, so caller edits change this store's
        // contents; it is null until SetPages assigns one.
        return this.pages;
    }

    public void SetPages(Dictionary<string, string> a)
    {
        this.pages = a;
    }

    public long GetCount()
    {
        return this.count;
    }

    public void SetCount(long a)
    {
        this.count = a;
    }

    public string GetLabel()
    {
        return this.label;
    }

    public void SetLabel(string a)
    {
        this.label = a;
    }
}
