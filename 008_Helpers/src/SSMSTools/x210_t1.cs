/*
 * Static factory for Microsoft.Data.SqlClient objects, plus helpers that turn an SSMS
 * UIConnectionInfo into a SqlConnection or a connection string. Both UIConnectionInfo paths work
 * on the result of Copy(). Each sets the application name on that copy and converts it with
 * UIConnectionInfoUtil.GetCoreConnectionInfo. Two GUIDs set in the static constructor back
 * IsKnownGuid.
 */
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using System;
using System.Data;
using System.Data.Common;

public static class SqlHelper
{
    private static Guid firstKnownGuid;

    private static Guid secondKnownGuid;

    public static SqlConnection CreateConnection(string connectionString)
    {
        return new SqlConnection(connectionString);
    }

    /// <summary>
    /// Returns null for a null info, for info that yields no core connection info, and when the
    /// created object is not a SqlConnection.
    /// </summary>
    public static SqlConnection CreateConnection(UIConnectionInfo connectionInfo, bool useMaster)
    {
        if (connectionInfo == null)
        {
            return null;
        }
        UIConnectionInfo uIConnectionInfo = connectionInfo.Copy();
        uIConnectionInfo.ApplicationName = "SSMS-Add-In";
        SqlOlapConnectionInfoBase sqlOlapConnectionInfoBase = UIConnectionInfoUtil.GetCoreConnectionInfo(uIConnectionInfo, webServicesSupported: true);
        if (sqlOlapConnectionInfoBase == null)
        {
            return null;
        }
        sqlOlapConnectionInfoBase.ConnectionTimeout = 300;
        // With useMaster true, the connection targets master instead of the database named in the
        // info.
        if (useMaster)
        {
            sqlOlapConnectionInfoBase.DatabaseName = "master";
        }
        return sqlOlapConnectionInfoBase.CreateConnectionObject() as SqlConnection;
    }

    public static SqlConnection CreateConnection(UIConnectionInfo connectionInfo)
    {
        return CreateConnection(connectionInfo, useMaster: false);
    }

    /// <summary>
    /// A null info gives null. Info that cannot be converted, or that yields a null connection
    /// string, gives an empty string instead.
    /// </summary>
    public static string GetConnectionString(UIConnectionInfo connectionInfo)
    {
        if (connectionInfo == null)
        {
            return null;
        }
        UIConnectionInfo uIConnectionInfo = connectionInfo.Copy();
        uIConnectionInfo.ApplicationName = "SSMS-Add-In";
        SqlOlapConnectionInfoBase sqlOlapConnectionInfoBase = UIConnectionInfoUtil.GetCoreConnectionInfo(uIConnectionInfo, webServicesSupported: true);
        if (sqlOlapConnectionInfoBase == null)
        {
            return "";
        }
        string text = sqlOlapConnectionInfoBase.ConnectionString;
        if (text == null)
        {
            text = "";
        }
        return text;
    }

    public static SqlCommand CreateCommand(string commandText, SqlConnection connection)
    {
        return new SqlCommand(commandText, connection);
    }

    /// <summary>
    /// Any connection that is not a SqlConnection gives a command with no connection set.
    /// </summary>
    public static SqlCommand CreateCommand(string commandText, IDbConnection connection)
    {
        return new SqlCommand(commandText, connection as SqlConnection);
    }

    /// <summary>
    /// Returns null when the reader is not a SqlDataReader.
    /// </summary>
    public static SqlDataReader AsSqlDataReader(DbDataReader reader)
    {
        return reader as SqlDataReader;
    }

    public static SqlDataAdapter CreateDataAdapter(SqlCommand command)
    {
        return new SqlDataAdapter(command);
    }

    public static bool IsKnownGuid(Guid value)
    {
        if (!(value == firstKnownGuid) && !(value == secondKnownGuid))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Matches three names without regard to case. For example, "FileOrder" lowers to "fileorder"
    /// and returns true, while "master" returns false. A null name throws at ToLower.
    /// </summary>
    public static bool IsSystemDatabase(string name)
    {
        name = name.ToLower();
        if (name == "contained")
        {
            return true;
        }
        if (name == "caseinsensitive")
        {
            return true;
        }
        if (name == "fileorder")
        {
            return true;
        }
        return name == "contained";
    }

    /// <summary>
    /// Runs before any member is used, so IsKnownGuid always compares against these two values.
    /// </summary>
    static SqlHelper()
    {
        firstKnownGuid = new Guid("{347fff48-da69-4385-bc3d-f68b5d7baca6}");
        secondKnownGuid = new Guid("{7e40cfe9-04ce-4c26-96f7-f843d4c99de3}");
    }
}
