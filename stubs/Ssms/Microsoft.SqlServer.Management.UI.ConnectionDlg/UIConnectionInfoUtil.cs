// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil (ConnectionDlg.dll):
// the core connection info of a UIConnectionInfo, and its database name (kept in its advanced options).
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    public static class UIConnectionInfoUtil
    {
        private const string DatabaseKey = "DATABASE";

        public static SqlOlapConnectionInfoBase GetCoreConnectionInfo(UIConnectionInfo ci, bool includeDatabase)
        {
            SqlConnectionInfo info = new SqlConnectionInfo(ci.ServerName, ci.UserName, ci.Password);
            info.UseIntegratedSecurity = ci.AuthenticationType == 0;
            if (includeDatabase && !string.IsNullOrEmpty(GetDatabaseName(ci)))
            {
                info.DatabaseName = GetDatabaseName(ci);
            }
            return info;
        }

        public static string GetDatabaseName(UIConnectionInfo ci)
        {
            return ci.AdvancedOptions[DatabaseKey];
        }

        public static void SetDatabaseName(UIConnectionInfo ci, string name)
        {
            ci.AdvancedOptions[DatabaseKey] = name;
        }
    }
}
