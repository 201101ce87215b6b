/// <summary>
/// Holds the host passed in; no other member uses it.
/// </summary>
public class WindowContext
{
    private DteHost _package;

    public WindowContext(DteHost package)
    {
        _package = package;
    }
}
