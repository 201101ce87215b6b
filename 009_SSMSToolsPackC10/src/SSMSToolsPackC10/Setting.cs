/*
 * Holds one setting as four private fields (key, display text, value and an enabled flag), each
 * read and written only through a paired Get/Set method.
 */
#pragma warning disable 1591


internal sealed class Setting
{
    private string key;

    private string displayText;

    private string value;

    private bool enabled;

    internal string GetKey()
    {
        return this.key;
    }

    internal void SetKey(string a)
    {
        this.key = a;
    }

    internal string GetDisplayText()
    {
        return this.displayText;
    }

    internal void SetDisplayText(string a)
    {
        this.displayText = a;
    }

    internal string GetValue()
    {
        return this.value;
    }

    internal void SetValue(string a)
    {
        this.value = a;
    }

    internal bool IsEnabled()
    {
        return this.enabled;
    }

    internal void SetEnabled(bool a)
    {
        this.enabled = a;
    }

    /// <summary>
    /// 格式输出
    /// </summary>
    public override string ToString()
    {
        // Any string conversion of a Setting yields its display text rather than its key or value.
        return this.GetDisplayText();
    }
}
