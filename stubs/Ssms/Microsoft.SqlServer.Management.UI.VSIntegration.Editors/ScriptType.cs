// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.ScriptType
// (SqlWorkbench.Interfaces.dll): the kind of script window to open.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public enum ScriptType
    {
        Sql,
        Mdx,
        Dmx,
        Xmla,
        SqlCe
    }
}
