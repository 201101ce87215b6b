/// <summary>
/// Plain mutable settings record: an active flag plus a name and description.
/// </summary>
public class Options {
    public bool IsActive;
    public string Name = "";
    public string Description = "";
}
