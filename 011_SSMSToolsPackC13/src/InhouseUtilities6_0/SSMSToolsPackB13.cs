/// <summary>
/// Holds a PageThumbnail, a double and a string, each read and written through a plain get/set
/// method pair with no checks or copying, so callers share any stored reference.
/// </summary>
internal sealed class CachedState
{
    private PageThumbnail m_entry;
    private double m_amount;
    private string m_label;

    internal PageThumbnail GetEntry()
    {
        return m_entry;
    }

    internal void SetEntry(PageThumbnail a)
    {
        m_entry = a;
    }

    internal double GetAmount()
    {
        return m_amount;
    }

    internal void SetAmount(double a)
    {
        m_amount = a;
    }

    internal string GetLabel()
    {
        return m_label;
    }

    internal void SetLabel(string a)
    {
        m_label = a;
    }
}
