using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>SSMS's Object Explorer as the features see it: the selected node's connection and table, read from the
/// node SSMS's Object Explorer service has selected (its context, e.g. "Server[@Name='S']/Database[@Name='D']/Table[@Name='T' and @Schema='dbo']").</summary>
internal sealed class ObjectExplorerSelection
{
    public UIConnectionInfo SelectedConnection => SelectedNode?.Connection as UIConnectionInfo;

    public string SelectedDatabase => Part(@"/Database\[@Name='(?<a>[^']*)'");

    /// <summary>The schema-qualified name of the selected table, e.g. "dbo.Orders".</summary>
    public string SelectedTable => Part(@"/Table\[@Name='(?<b>[^']*)' and @Schema='(?<a>[^']*)'");

    private static INodeInformation SelectedNode
    {
        get
        {
            if (!(ServiceCache.ServiceProvider?.GetService(typeof(IObjectExplorerService)) is IObjectExplorerService service))
            {
                return null;
            }
            service.GetSelectedNodes(out int count, out INodeInformation[] nodes);
            return count > 0 ? nodes[0] : null;
        }
    }

    private static string Part(string pattern)
    {
        Match match = Regex.Match(SelectedNode?.Context ?? "", pattern);
        return !match.Success ? null : match.Groups["b"].Success ? match.Groups["a"].Value + "." + match.Groups["b"].Value : match.Groups["a"].Value;
    }
}
