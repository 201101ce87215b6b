using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;

/// <summary>
/// Changes the connection of the active query window (<c>bnd.z.j</c>).
/// </summary>
internal static class bnd
{
    public static readonly ConnectionSwitcher z = new ConnectionSwitcher();

    internal sealed class ConnectionSwitcher
    {
        public void j(UIConnectionInfo connection)
        {
            if (EditorContext.ActiveEditor is SqlScriptEditorControl editor)
            {
                editor.Connection = connection;
            }
        }
    }
}
