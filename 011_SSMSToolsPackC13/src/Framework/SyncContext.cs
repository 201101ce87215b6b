/// <summary>Static access to Object Explorer for the custom-folders form.</summary>
internal static class SyncContext
{
    public static ServiceBag.ObjectExplorerTree ObjectExplorer => C13Host.Current.Services.u;
}
