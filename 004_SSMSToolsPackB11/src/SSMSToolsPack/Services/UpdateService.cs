/*
 * Creates System.Data.SqlClient connections, commands, adapters and connection strings, mostly
 * from the UIConnectionInfo that the connection dialog supplies. BuildConnection and
 * GetConnectionString both set the application name on a copy of that info and then ask
 * UIConnectionInfoUtil for the core connection info. IsKnownGuid is backed by two GUIDs that the
 * static constructor parses from looked-up strings. IsLocalServer compares a lowercased server
 * name with four looked-up names.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

public static class ConnectionFactory
{
	/// <summary>
	/// The static constructor sets both GUIDs once. If a looked-up string is not in a GUID format,
	/// the Guid constructor throws and type initialization fails.
	/// </summary>
	private static Guid knownGuid;

	private static Guid alternateGuid;

	public static SqlConnection CreateConnection(string connectionString)
	{
		return new SqlConnection(connectionString);
	}

	public static SqlConnection BuildConnection(UIConnectionInfo connectionInfo, bool useDefaultDatabase)
	{
		if (connectionInfo == null)
		{
			return null;
		}
		// The application name is changed on the copy, not on connectionInfo itself.
		UIConnectionInfo copy = connectionInfo.Copy();
		copy.ApplicationName = ResourceStringLoader.LookupString(34660);
		// No connection is built when the core info cannot be derived from the copy.
		SqlOlapConnectionInfoBase coreInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(copy, ValueDecoder.fh(1) != 0);
		if (coreInfo == null)
		{
			return null;
		}
		// The timeout is set from fh(149), and useDefaultDatabase replaces the database name with
		// a looked-up one.
		coreInfo.ConnectionTimeout = ValueDecoder.fh(149);
		if (useDefaultDatabase)
		{
			coreInfo.DatabaseName = ResourceStringLoader.LookupString(34644);
		}
		// SMO 181 hands out a Microsoft.Data.SqlClient connection (and a connection string in its dialect): the
		// System.Data.SqlClient connection is built from the connection info itself.
		return new SqlConnection(SqlClientConnectionString.From(coreInfo));
	}

	public static SqlConnection CreateDefaultConnection(UIConnectionInfo connectionInfo)
	{
		// Passes fh(0) != 0 as the useDefaultDatabase flag.
		return BuildConnection(connectionInfo, ValueDecoder.fh(0) != 0);
	}

	public static string GetConnectionString(UIConnectionInfo connectionInfo)
	{
		if (connectionInfo == null)
		{
			return null;
		}
		UIConnectionInfo copy = connectionInfo.Copy();
		copy.ApplicationName = ResourceStringLoader.LookupString(34639);
		SqlOlapConnectionInfoBase coreInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(copy, ValueDecoder.fh(1) != 0);
		// Unlike BuildConnection, a null core info yields an empty string, so callers get null
		// only for null input.
		if (coreInfo == null)
		{
			return "";
		}
		string connectionString = coreInfo.ConnectionString;
		if (connectionString == null)
		{
			connectionString = "";
		}
		return connectionString;
	}

	public static SqlCommand CreateCommand(string commandText, SqlConnection connection)
	{
		return new SqlCommand(commandText, connection);
	}

	/// <summary>
	/// The as cast yields null for a connection that is not a SqlConnection, so the command is
	/// created without a connection instead of throwing.
	/// </summary>
	public static SqlCommand CreateCommandFromDb(string commandText, IDbConnection connection)
	{
		return new SqlCommand(commandText, connection as SqlConnection);
	}

	public static SqlDataReader AsSqlDataReader(DbDataReader reader)
	{
		// Returns null when reader is not a SqlDataReader.
		return reader as SqlDataReader;
	}

	public static SqlDataAdapter CreateDataAdapter(SqlCommand command)
	{
		return new SqlDataAdapter(command);
	}

	public static bool IsKnownGuid(Guid value)
	{
		if (value == knownGuid)
		{
			return ValueDecoder.fh(1) != 0;
		}
		return value == alternateGuid;
	}

	public static bool IsLocalServer(string serverName)
	{
		// ToLower throws on a null name. The == comparisons are ordinal against the lowercased
		// input, so a looked-up name containing uppercase letters can never match.
		serverName = serverName.ToLower();
		if (serverName == ResourceStringLoader.LookupString(34623)
			|| serverName == ResourceStringLoader.LookupString(34614)
			|| serverName == ResourceStringLoader.LookupString(34600))
		{
			return ValueDecoder.fh(1) != 0;
		}
		return serverName == ResourceStringLoader.LookupString(34605);
	}

	static ConnectionFactory()
	{
		knownGuid = new Guid(ResourceStringLoader.LookupString(34598));
		alternateGuid = new Guid(ResourceStringLoader.LookupString(34442));
	}
}
