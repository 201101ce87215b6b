/// <summary>
/// One row of the Excel export form's list: its index, the item's name and its text.
/// </summary>
public class C12ValueHolder
{
    public C12ValueHolder(int index, string name, string text)
    {
        Index = index;
        Name = name;
        Text = text;
    }

    public int Index { get; private set; }

    public string Name { get; private set; }

    public string Text { get; private set; }

    public override string ToString()
    {
        return Name + "." + Text;
    }
}
