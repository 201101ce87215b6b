/// <summary>The editor options the formatter switches (<c>Host.Options</c>): whether SQL text is formatted as typed.</summary>
internal sealed class EditorOptions
{
    public bool FormatOnType { get; private set; }

    public bool FormatOnPaste { get; private set; }

    public void SetFormatting(bool onType, bool onPaste)
    {
        FormatOnType = onType;
        FormatOnPaste = onPaste;
    }

    public void Update(bool onType, bool onPaste)
    {
        SetFormatting(onType, onPaste);
    }
}
