/// <summary>
/// Holder of the delegate a PleaseWaitForm runs once it is shown (the export, with its message and whether it can
/// be cancelled).
/// </summary>
internal static class HostContainer
{
    internal delegate void HostMode(string message, bool cancelable);
}
