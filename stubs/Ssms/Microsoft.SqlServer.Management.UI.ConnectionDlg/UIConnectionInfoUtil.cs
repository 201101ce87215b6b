// Stands in for SSMS's Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil
// (ConnectionDlg.dll): reads the database of a connection from its advanced options.
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    public static class UIConnectionInfoUtil
    {
        public static string GetDatabaseName(UIConnectionInfo ci)
        {
            if (ci == null)
            {
                return null;
            }
            return ci.AdvancedOptions["DATABASE"];
        }
    }
}
