/// <summary>
/// One end or side of a text selection, by its value (0 when not set).
/// </summary>
public struct TextSelectionPoint
{
    public TextSelectionPoint(int value)
    {
        this.Value = value;
    }

    public int Value { get; }

    public static bool operator ==(TextSelectionPoint left, TextSelectionPoint right)
    {
        return left.Value == right.Value;
    }

    public static bool operator !=(TextSelectionPoint left, TextSelectionPoint right)
    {
        return left.Value != right.Value;
    }
}
