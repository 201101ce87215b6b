// Stands in for SSMS's UIConnectionInfoUtil (Microsoft.SqlServer.Management.UI.ConnectionDlg): reads a connection's
// database name, kept in the advanced options under "DATABASE".
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    public static class UIConnectionInfoUtil
    {
        public static string GetDatabaseName(UIConnectionInfo ci)
        {
            return ci?.AdvancedOptions["DATABASE"] ?? string.Empty;
        }
    }
}
