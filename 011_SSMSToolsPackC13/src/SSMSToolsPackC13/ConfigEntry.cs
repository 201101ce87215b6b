/*
 * Holds one named configuration setting: name, title, enabled flag and description. These are
 * fixed at construction because every setter is private. Describe renders them through a
 * StringTable format string.
 */
using System.Security;

internal sealed class ConfigEntry {
    private string name;
    private string title;
    private bool enabled;
    private string description;

    /// <summary>
    /// Constructor
    /// </summary>
    public ConfigEntry(string name, string title, bool enabled) : this(name, title, enabled, "") {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public ConfigEntry(string name, string title, bool enabled, string description) {
        // Arguments are stored through the private setters without checks, so null values stay
        // null.
        SetName(name);
        SetTitle(title);
        SetEnabled(enabled);
        SetDescription(description);
    }

    public string GetName() {
        return name;
    }

    private void SetName(string value) {
        name = value;
    }

    public string GetTitle() {
        return title;
    }

    private void SetTitle(string value) {
        title = value;
    }

    public bool IsEnabled() {
        return enabled;
    }

    private void SetEnabled(bool value) {
        enabled = value;
    }

    public string GetDescription() {
        return description;
    }

    private void SetDescription(string value) {
        description = value;
    }

    public string Describe() {
        // SecurityElement.Escape turns characters such as < and & into XML entities in the three
        // strings. The boolean is formatted as True or False without escaping.
        return string.Format(StringTable.GetString(22223), new object[] { SecurityElement.Escape(GetName()), SecurityElement.Escape(GetTitle()), IsEnabled(), SecurityElement.Escape(GetDescription()) });
    }
}
