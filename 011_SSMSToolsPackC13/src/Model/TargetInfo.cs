/// <summary>One export target of the Excel export: its number, its name (server or grid) and its value (database or query).</summary>
internal sealed class TargetInfo
{
    public TargetInfo(int index, string text, string value)
    {
        Index = index;
        Text = text;
        Value = value;
    }

    public int Index { get; }

    public string Text { get; }

    public string Value { get; }

    public override string ToString()
    {
        return Text;
    }
}
