using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>SSMS's Object Explorer as the features see it: the selected node's connection and table.</summary>
internal sealed class ObjectExplorerSelection
{
    public UIConnectionInfo SelectedConnection { get; set; }

    public string SelectedDatabase { get; set; }

    /// <summary>The schema-qualified name of the selected table, e.g. "dbo.Orders".</summary>
    public string SelectedTable { get; set; }
}
