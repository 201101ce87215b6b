/// <summary>
/// Whether executed SQL text is formatted (keyword case, qualification) or left as typed: the choice the
/// connection and formatting dialogs store.
/// </summary>
public sealed class TextFormattingService
{
    public bool FormatText { get; private set; }

    public bool KeepText { get; private set; } = true;

    public void Apply(bool formatText, bool keepText)
    {
        FormatText = formatText;
        KeepText = keepText;
    }

    public void StoreSettingsValue(bool formatText, bool keepText) => Apply(formatText, keepText);
}
