// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.Editors.CurrentlyActiveWndConnectionInfo.
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.Editors
{
    public class CurrentlyActiveWndConnectionInfo
    {
        public CurrentlyActiveWndConnectionInfo(UIConnectionInfo info)
        {
            UIConnectionInfo = info;
        }

        public UIConnectionInfo UIConnectionInfo { get; }
    }
}
