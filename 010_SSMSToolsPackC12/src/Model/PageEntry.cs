/// <summary>
/// One dangerous statement found in a script: its kind (Name), its text (Location), where it is (Note) and its
/// offset in the script (Priority, the order they are shown in).
/// </summary>
public class PageEntry
{
    public string Name { get; set; }

    public string Location { get; set; }

    public string Note { get; set; }

    public int Priority { get; set; }
}
