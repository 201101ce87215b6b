/*
 * Turns SSMS connection-dialog info into ADO.NET connections or connection strings, wraps creation
 * of commands, adapters and reader casts, and checks values against fixed GUIDs and names. The
 * conversion methods copy the caller's UIConnectionInfo, map the copy to core connection info with
 * UIConnectionInfoUtil, and render it with SqlClientConnectionString.From. The static constructor
 * sets the GUID fields before any member runs.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

public static class SqlHelper
{
	private static Guid specialGuid;

	private static Guid alternateSpecialGuid;

	private static Guid reservedGuid1;

	private static Guid reservedGuid2;

	private static Guid reservedGuid3;

	public static SqlConnection CreateConnection(string connectionString)
	{
		return new SqlConnection(connectionString);
	}

	/// <summary>
	/// Returns null when connectionInfo is null and also when no core connection info can be
	/// derived. Otherwise it forces a 30-second connect timeout, and when clearDatabase is true it
	/// blanks the database name.
	/// </summary>
	public static SqlConnection BuildConnection(UIConnectionInfo connectionInfo, bool clearDatabase)
	{
		if (connectionInfo != null)
		{
			// Works on a copy so that changing ApplicationName leaves the caller's object
			// untouched.
			UIConnectionInfo uIConnectionInfo = connectionInfo.Copy();
			uIConnectionInfo.ApplicationName = "";
			SqlOlapConnectionInfoBase sqlOlapConnectionInfoBase = UIConnectionInfoUtil.GetCoreConnectionInfo(uIConnectionInfo, true);
			if (sqlOlapConnectionInfoBase == null)
			{
				return null;
			}
			sqlOlapConnectionInfoBase.ConnectionTimeout = 30;
			if (clearDatabase)
			{
				sqlOlapConnectionInfoBase.DatabaseName = "";
			}
			return new SqlConnection(SqlClientConnectionString.From(sqlOlapConnectionInfoBase));
		}
		return null;
	}

	public static SqlConnection BuildConnectionFromInfo(UIConnectionInfo connectionInfo)
	{
		return BuildConnection(connectionInfo, false);
	}

	/// <summary>
	/// Null input gives null, but a failed conversion gives an empty string, so callers can tell
	/// the two cases apart.
	/// </summary>
	public static string GetConnectionString(UIConnectionInfo connectionInfo)
	{
		if (connectionInfo != null)
		{
			UIConnectionInfo uIConnectionInfo = connectionInfo.Copy();
			uIConnectionInfo.ApplicationName = "";
			SqlOlapConnectionInfoBase coreConnectionInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uIConnectionInfo, true);
			if (coreConnectionInfo != null)
			{
				string connectionString = SqlClientConnectionString.From(coreConnectionInfo);
				if (connectionString == null)
				{
					return "";
				}
				return connectionString;
			}
			return "";
		}
		return null;
	}

	public static SqlCommand CreateCommand(string commandText, SqlConnection connection)
	{
		return new SqlCommand(commandText, connection);
	}

	public static SqlCommand CreateCommandForConnection(string commandText, IDbConnection connection)
	{
		// A connection that is not a SqlConnection is passed as null instead of causing an
		// exception.
		return new SqlCommand(commandText, connection as SqlConnection);
	}

	public static SqlDataReader AsSqlDataReader(System.Data.Common.DbDataReader reader)
	{
		return reader as SqlDataReader;
	}

	public static SqlDataAdapter CreateDataAdapter(SqlCommand command)
	{
		return new SqlDataAdapter(command);
	}

	/// <summary>
	/// True only for the values in specialGuid and alternateSpecialGuid; the three reserved GUIDs
	/// are not checked here.
	/// </summary>
	public static bool IsSpecialGuid(Guid guid)
	{
		if ((guid == specialGuid || guid == alternateSpecialGuid) ? true : false)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Matching ignores case because of ToLower, so "SSMSBoostToolsContext" matches. A null value
	/// throws NullReferenceException.
	/// </summary>
	public static bool IsReservedValue(string value)
	{
		switch (value.ToLower())
		{
			case "ssmsboosttoolscontext":
			case "ssmsboosttoolscontextinproject":
			case "sqlworkbenchtoolscontext":
			case "sqlworkbenchtoolscontextinproject":
				return true;
			default:
				return false;
		}
	}

	static SqlHelper()
	{
		specialGuid = new Guid("65AA5639-8990-4C05-AD5B-29B25780AD9D");
		alternateSpecialGuid = new Guid("3523DDE0-6F72-40D6-BD35-40BBC52F6F8A");
		reservedGuid1 = new Guid("774475A1-51C9-4AF9-9C65-F2FBAE559573");
		reservedGuid2 = new Guid("658501A5-B22C-4A9A-8D2A-A56F4730DB51");
		reservedGuid3 = new Guid("289AAAE1-49A3-4C74-AE44-987E347EF230");
	}
}
