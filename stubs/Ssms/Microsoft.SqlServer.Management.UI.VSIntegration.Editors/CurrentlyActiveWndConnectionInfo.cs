// Stands in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.CurrentlyActiveWndConnectionInfo
// (SqlWorkbench.Interfaces.dll): the connection of the active query window.
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class CurrentlyActiveWndConnectionInfo
    {
        public CurrentlyActiveWndConnectionInfo(UIConnectionInfo connection)
        {
            UIConnectionInfo = connection;
        }

        public UIConnectionInfo UIConnectionInfo { get; }
    }
}
