using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.PlatformUI.Shell;

/// <summary>
/// Holds a query tab's title, connection and window view together.
/// </summary>
internal sealed class QueryTabState
{
    public string Title;
    public UIConnectionInfo Connection;
    public ViewElement View;
}
