/// <summary>
/// Holds one setting's name, value, description and enabled flag behind plain get and set methods,
/// with no checks on what is stored.
/// </summary>
internal sealed class SettingItem
{
    private string name;
    private string value;
    private string description;
    private bool enabled;

    internal string GetName()
    {
        return name;
    }

    internal void SetName(string name)
    {
        this.name = name;
    }

    internal string GetValue()
    {
        return value;
    }

    internal void SetValue(string value)
    {
        this.value = value;
    }

    internal string GetDescription()
    {
        return description;
    }

    internal void SetDescription(string description)
    {
        this.description = description;
    }

    internal bool IsEnabled()
    {
        return enabled;
    }

    internal void SetEnabled(bool enabled)
    {
        this.enabled = enabled;
    }

    /// <summary>
    /// Returns the value rather than the name, so a list control showing these items displays
    /// values, and it returns null if no value was set.
    /// </summary>
    public override string ToString()
    {
        return GetValue();
    }
}
