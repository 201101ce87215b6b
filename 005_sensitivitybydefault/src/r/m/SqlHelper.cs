/*
 * Wraps SQL Server client types. It builds System.Data.SqlClient connections and connection
 * strings from a connection dialog's UIConnectionInfo, creates commands and adapters, and tests
 * GUIDs and names against fixed sets. The builders set their own application name on a copy of the
 * info, so the caller's object is left unchanged. The static constructor parses five GUIDs once,
 * before any member of the type is used.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

public static class SqlHelper
{
	private static Guid knownGuid1;

	private static Guid knownGuid2;

	private static Guid knownGuid3;

	private static Guid knownGuid4;

	private static Guid knownGuid5;

    public static SqlConnection CreateConnection(string connectionString)
    {
        return new SqlConnection(connectionString);
    }

    public static SqlConnection BuildConnection(UIConnectionInfo uiConnectionInfo, bool useSelectedDatabase)
    {
		if (uiConnectionInfo == null)
		{
			return null;
		}
		UIConnectionInfo uIConnectionInfo = uiConnectionInfo.Copy();
		uIConnectionInfo.ApplicationName = ResourceDecryptor.LookupString(24766);
		SqlOlapConnectionInfoBase coreConnectionInfo = Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.GetCoreConnectionInfo(uIConnectionInfo, true);
		if (coreConnectionInfo == null)
		{
			return null;
		}
		// Sets a thirty-second timeout, overriding whatever the dialog held.
		coreConnectionInfo.ConnectionTimeout = 30;
		// When this is false the database is replaced with a fixed name, which is the path
		// CreateDefaultConnection takes.
		if (!useSelectedDatabase)
		{
			coreConnectionInfo.DatabaseName = ResourceDecryptor.LookupString(24750);
		}
		// SMO 181 hands out a Microsoft.Data.SqlClient connection (and a connection string in its dialect): the
		// System.Data.SqlClient connection is built from the connection info itself.
		return new SqlConnection(SqlClientConnectionString.From(coreConnectionInfo));
    }

    public static SqlConnection CreateDefaultConnection(UIConnectionInfo uiConnectionInfo)
    {
        return BuildConnection(uiConnectionInfo, false);
    }

    public static string GetConnectionString(UIConnectionInfo uiConnectionInfo)
    {
		if (uiConnectionInfo == null)
		{
			return null;
		}
		UIConnectionInfo uIConnectionInfo = uiConnectionInfo.Copy();
		uIConnectionInfo.ApplicationName = ResourceDecryptor.LookupString(24737);
		SqlOlapConnectionInfoBase coreConnectionInfo = Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.GetCoreConnectionInfo(uIConnectionInfo, true);
		if (coreConnectionInfo == null)
		{
			// Unlike BuildConnection, a failed conversion yields an empty string here, while a
			// null input still returns null.
			return "";
		}
		return coreConnectionInfo.ConnectionString ?? "";
    }

    public static SqlCommand CreateCommand(string commandText, SqlConnection connection)
    {
        return new SqlCommand(commandText, connection);
    }

    public static SqlCommand CreateCommandFromDbConnection(string commandText, IDbConnection connection)
    {
        // A connection of any other type becomes null, which leaves the command without a
        // connection instead of throwing.
        return new SqlCommand(commandText, connection as SqlConnection);
    }

    public static SqlDataReader AsSqlDataReader(DbDataReader reader)
    {
        // Returns null for readers from any other provider.
        return reader as SqlDataReader;
    }

    public static SqlDataAdapter CreateDataAdapter(SqlCommand command)
    {
        return new SqlDataAdapter(command);
    }

    public static bool IsKnownGuid(Guid id)
    {
		// True when id equals any of the five GUIDs set in the static constructor.
		if (!(id == knownGuid1) && !(id == knownGuid3) && !(id == knownGuid5))
		{
			return (id == knownGuid4) || (id == knownGuid2);
		}
		return true;
    }

    public static bool IsReservedName(string name)
    {
		// A null name throws here, and the lowered name is then compared with four looked-up
		// strings.
		string text = name.ToLower();
		if (!(text == ResourceDecryptor.LookupString(24785)))
		{
			if (text == ResourceDecryptor.LookupString(24776))
			{
				return true;
			}
			if (text == ResourceDecryptor.LookupString(24770))
			{
				return true;
			}
			return text == ResourceDecryptor.LookupString(24775);
		}
		return true;
    }

    static SqlHelper()
    {
		// A string that is not a valid GUID throws here, which fails the type's initialization and
		// every later use of SqlHelper.
		knownGuid1 = new Guid(ResourceDecryptor.LookupString(24824));
		knownGuid3 = new Guid(ResourceDecryptor.LookupString(24605));
		knownGuid5 = new Guid(ResourceDecryptor.LookupString(24630));
		knownGuid2 = new Guid(ResourceDecryptor.LookupString(24651));
		knownGuid4 = new Guid(ResourceDecryptor.LookupString(24684));
    }
}
