using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The rest of KeywordCaseFormatter: database object names (tables, views, columns, ...) written as the catalog of
/// the window's database spells them.
/// </summary>
public partial class KeywordCaseFormatter
{
    private Dictionary<string, string> _objectNames;

    private UIConnectionInfo _objectNamesConnection;

    /// <summary>Gives the word ending before index (its last part) the catalog's spelling; false when unknown.</summary>
    private bool TryFormatTableColumnOrAlias(char[] strTmp, string strWord, int index)
    {
        UIConnectionInfo connection = Context.WindowProvider.CurrentUIConnectionInfo;
        if (connection == null)
        {
            return false;
        }
        if (_objectNames == null || _objectNamesConnection != connection)
        {
            _objectNames = LoadObjectNames();
            _objectNamesConnection = connection;
        }
        string name = strWord.Substring(strWord.LastIndexOf('.') + 1);
        if (name.Length == 0 || !_objectNames.TryGetValue(name, out string spelling))
        {
            return false;
        }
        spelling.CopyTo(0, strTmp, index - name.Length, name.Length);
        return true;
    }

    private Dictionary<string, string> LoadObjectNames()
    {
        Dictionary<string, string> names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (SqlConnection connection = new SqlConnection(Context.WindowProvider.ConnectionString))
        using (SqlCommand command = new SqlCommand("SELECT name FROM sys.objects WHERE is_ms_shipped = 0 UNION SELECT c.name FROM sys.columns c INNER JOIN sys.objects o ON o.object_id = c.object_id WHERE o.is_ms_shipped = 0", connection))
        {
            connection.Open();
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    names[reader.GetString(0)] = reader.GetString(0);
                }
            }
        }
        return names;
    }
}
