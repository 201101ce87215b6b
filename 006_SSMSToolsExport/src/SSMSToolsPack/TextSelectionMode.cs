/// <summary>
/// The kind of a text selection, by which of its points are set.
/// </summary>
public enum TextSelectionMode
{
    None = 0,
    Second = 1,
    Both = 4,
    Third = 5
}
