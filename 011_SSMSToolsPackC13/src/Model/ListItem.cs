/// <summary>A dangerous statement found in a script: its kind (Code), its text (Title), its offset (Priority) and position (Note).</summary>
public sealed class ListItem
{
    public string Code;
    public string Title;
    public int Priority;
    public string Note;
}
