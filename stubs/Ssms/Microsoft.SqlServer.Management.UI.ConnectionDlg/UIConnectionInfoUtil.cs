// Stands in for Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil (SSMS's ConnectionDlg.dll).
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace Microsoft.SqlServer.Management.UI.ConnectionDlg
{
    public static class UIConnectionInfoUtil
    {
        /// <summary>The database a connection opens (its "DATABASE" advanced option), or null.</summary>
        public static string GetDatabaseName(UIConnectionInfo connection)
        {
            string database = connection == null ? null : connection.AdvancedOptions["DATABASE"];
            return string.IsNullOrEmpty(database) ? null : database;
        }
    }
}
