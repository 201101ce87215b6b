// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.ScriptType.
namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public enum ScriptType
    {
        Sql = 0
    }
}
