using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The rest of DatabaseCacheSettingsPage: builds the cache of the active connection's database objects (schema.name and
/// type, one a line) in a file under the user's application data, named after server and database.
/// </summary>
public partial class DatabaseCacheSettingsPage
{
    /// <summary>The cache file written last.</summary>
    internal string CacheFile { get; private set; }

    private void Generate()
    {
        UIConnectionInfo connectionInfo = QueryWindow.Active?.Connection;
        if (connectionInfo == null)
        {
            return;
        }
        string database = UIConnectionInfoUtil.GetDatabaseName(connectionInfo);
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
        {
            DataSource = connectionInfo.ServerName,
            InitialCatalog = database,
            IntegratedSecurity = string.IsNullOrEmpty(connectionInfo.UserName)
        };
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = connectionInfo.UserName;
            builder.Password = connectionInfo.Password;
        }
        List<string> lines = new List<string>();
        using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
        using (SqlCommand command = new SqlCommand("SELECT SCHEMA_NAME(schema_id) + '.' + name, type FROM sys.objects WHERE is_ms_shipped = 0 ORDER BY 1", connection))
        {
            connection.Open();
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    lines.Add(reader.GetString(0) + "\t" + reader.GetString(1).Trim());
                }
            }
        }
        string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "SSMSToolsPack", "DatabaseCache");
        Directory.CreateDirectory(folder);
        CacheFile = Path.Combine(folder, connectionInfo.ServerName.Replace('\\', '_') + "_" + database + ".cache");
        File.WriteAllLines(CacheFile, lines);
    }
}
