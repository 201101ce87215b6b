using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The other half of <see cref="ReplacementTextProvider"/>: one line with its replacement keys replaced (a SQL
/// value is run on the connection and its first value taken; replaced text is searched again for keys, a few
/// levels deep), and the standard tokens made ready when the provider is created.
/// </summary>
public partial class ReplacementTextProvider
{
	private const int MaxDepth = 5;

	public ReplacementTextProvider()
	{
		PopulateStandardDict();
		LoadEntries();
	}

	private string Format(string line, List<ReplacementEntry> entries, UIConnectionInfo ci, int depth)
	{
		if (depth >= MaxDepth)
		{
			return line;
		}
		bool replaced = false;
		foreach (ReplacementEntry entry in entries)
		{
			if (string.IsNullOrEmpty(entry.Key) || !line.Contains(entry.Key))
			{
				continue;
			}
			line = line.Replace(entry.Key, entry.IsSql ? RunSql(entry.Value, ci) : entry.Value);
			replaced = true;
		}
		return replaced ? Format(line, entries, ci, depth + 1) : line;
	}

	private static string RunSql(string sql, UIConnectionInfo ci)
	{
		if (ci == null)
		{
			return "";
		}
		using (SqlConnection connection = new SqlConnection(TableCache.ConnectionString(ci)))
		using (SqlCommand command = new SqlCommand(sql, connection))
		{
			connection.Open();
			return System.Convert.ToString(command.ExecuteScalar());
		}
	}
}
