/*
 * Builds a text export for one group of registered servers on a background worker, reporting
 * progress and stopping early on cancellation. ExportGroup walks the group's servers in order, and
 * for each one LoadServerData fetches the server's DataSet once, caching it on the server, then
 * filters it in place. AppendServerScripts then turns each row of that data into detail rows
 * through j and writes them into a shared StringBuilder via AppendRows. The finished builder is
 * wrapped in a SelmeTroConnectionStringBuilder and placed in worker.Payload. The remaining helpers
 * build query text, reshape tables, escape match patterns and flatten exception messages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

[ComVisible(false)]
public partial class ReportExporter : Quadruple
{
	/// <summary>
	/// Expects worker.Payload to hold a GroupRecord and replaces it with the output object on
	/// success, so callers read the result from Payload only when this returns true; on
	/// cancellation it returns false and leaves Payload unchanged.
	/// </summary>
	private bool ExportGroup(SelmeTroTriple worker)
	{
		GroupRecord record = worker.Payload as GroupRecord;
		StringBuilder builder = new StringBuilder(EmbeddedDataReader.GetInt(288));
		if (record.IsExpanded)
		{
			builder.AppendLine(StringLookup.GetString(20541)).AppendLine(StringLookup.GetString(21459));
		}
		// A group with no servers is filled from the names p derives from its connection info, so
		// the loop below has servers to visit.
		if (record.Group.Servers.Count == 0)
		{
			foreach (string name in this.p(record.Group.ConnectionInfo))
			{
				RegisteredServer added = new RegisteredServer { Name = name, Group = record.Group };
				record.Group.Servers.Add(added);
			}
		}
		int position = 1;
		bool exported = false;
		foreach (RegisteredServer server in record.Group.Servers)
		{
			int serverCount = server.Group.Servers.Count;
			// Progress before each server is its start fraction of the scale from GetInt(66): the
			// third of four servers gets 2/4 of the scale. AppendServerScripts adds the per-row
			// share on top of this offset.
			int progress = EmbeddedDataReader.GetInt(66) * (position - 1) / serverCount;
			worker.StatusDetail = string.Concat(
				StringLookup.GetString(21373), position.ToString(),
				StringLookup.GetString(21324), record.Group.Servers.Count.ToString(),
				StringLookup.GetString(21326), record.Group.Label,
				StringLookup.GetString(21331), server.Name,
				StringLookup.GetString(21335));
			worker.StatusText = StringLookup.GetString(21349);
			worker.ReportProgress(progress);
			// Cancellation is checked before and after the heavy per-server work so a long load or
			// script pass ends the export promptly.
			if (worker.CancellationPending)
			{
				return false;
			}
			LoadServerData(server, worker);
			if (AppendServerScripts(server, builder, worker, progress))
			{
				exported = true;
			}
			if (worker.CancellationPending)
			{
				return false;
			}
			position++;
		}
		SelmeTroConnectionStringBuilder output = new SelmeTroConnectionStringBuilder { ConnectionInfo = record.Group.ConnectionInfo };
		if (worker.CancellationPending)
		{
			return false;
		}
		// When anything was written, the trailing separator line left after the last row is cut
		// off by its exact length (text plus newline), so the length of that text must match what
		// AppendRows ends each row with.
		if (exported)
		{
			int footerLength = string.Concat(StringLookup.GetString(21337), Environment.NewLine).Length;
			builder.Remove(builder.Length - footerLength, footerLength);
			output.Builder = builder;
		}
		else
		{
			// Clear also drops the expanded header written at the start, leaving only the
			// placeholder row. Its server label is the server's own name for one server, one fixed
			// text for none and another for several.
			builder.Clear();
			string serverName = StringLookup.GetString(21284);
			if (record.Group.Servers.Count == 0)
			{
				serverName = StringLookup.GetString(21310);
			}
			else if (record.Group.Servers.Count == 1)
			{
				serverName = record.Group.Servers[0].Name;
			}
			AppendEmptyRow(record.Name, serverName, builder);
			output.Builder = builder;
		}
		output.Builder.AppendLine();
		worker.Payload = output;
		worker.ReportProgress(EmbeddedDataReader.GetInt(66));
		return true;
	}

	/// <summary>
	/// Filtering runs backward over the parent rows so RemoveAt does not shift rows that have not
	/// been visited yet.
	/// </summary>
	private void FilterMultiServerData(RegisteredServer server)
	{
		DataTable parents = server.Data.Tables[StringLookup.GetString(21267)];
		DataTable children = server.Data.Tables[StringLookup.GetString(21274)];
		for (int index = parents.Rows.Count - 1; index >= 0; index--)
		{
			DataRow row = parents.Rows[index];
			// While the parent group is not locked, a parent whose marker column matches the fixed
			// text is dropped together with all its child rows.
			if (row[StringLookup.GetString(21218)].ToString() == StringLookup.GetString(21230) && !server.Group.ParentGroup.IsLocked)
			{
				foreach (DataRow child in row.GetChildRows(StringLookup.GetString(21235)))
				{
					children.Rows.Remove(child);
				}
				parents.Rows.RemoveAt(index);
				continue;
			}
			// The group's SortOrder is read as a ColumnKinds flag set; when it equals the value
			// from GetInt(190), the flag filter is skipped and the parent is kept.
			Enum filter = (Enum)Enum.ToObject(typeof(ColumnKinds), server.Group.ParentGroup.SortOrder);
			if (Convert.ToInt32(filter) != EmbeddedDataReader.GetInt(190))
			{
				DataRow[] rows = row.GetChildRows(StringLookup.GetString(21235));
				int removed = 0;
				foreach (DataRow child in rows)
				{
					int value = Convert.ToInt32(child[StringLookup.GetString(21187)]);
					// A child survives only if all bits of its value are in the filter: with
					// filter bits 1|4, a child of 4 stays and a child of 2 is removed. A value of
					// 0 always passes HasFlag.
					if (!filter.HasFlag((Enum)Enum.ToObject(filter.GetType(), value)))
					{
						children.Rows.Remove(child);
						removed++;
					}
				}
				// A parent loses its place once every child is gone; a parent with no children at
				// all also matches here (0 == 0) and is removed.
				if (removed == rows.Length)
				{
					parents.Rows.RemoveAt(index);
				}
			}
		}
		server.Data.AcceptChanges();
	}

	/// <summary>
	/// Keeps flagged parent rows with their flagged children and removes everything else, walking
	/// backward for the same index reason as the multi-server filter.
	/// </summary>
	private void FilterSingleServerData(RegisteredServer server)
	{
		DataTable parents = server.Data.Tables[StringLookup.GetString(21203)];
		DataTable children = server.Data.Tables[StringLookup.GetString(21210)];
		for (int index = parents.Rows.Count - 1; index >= 0; index--)
		{
			DataRow row = parents.Rows[index];
			DataRow[] rows = row.GetChildRows(StringLookup.GetString(21154));
			if (Convert.ToBoolean(row[StringLookup.GetString(21170)]))
			{
				int removed = 0;
				foreach (DataRow child in rows)
				{
					if (!Convert.ToBoolean(child[StringLookup.GetString(21170)]))
					{
						children.Rows.Remove(child);
						removed++;
					}
				}
				// As in the multi-server case, a flagged parent with no children is removed
				// because removed and rows.Length are both 0.
				if (removed == rows.Length)
				{
					parents.Rows.RemoveAt(index);
				}
			}
			else
			{
				foreach (DataRow child in rows)
				{
					children.Rows.Remove(child);
				}
				parents.Rows.RemoveAt(index);
			}
		}
		server.Data.AcceptChanges();
	}

	/// <summary>
	/// Data is fetched by q only when the server has none cached, but the filter runs on every call
	/// whenever the parent group is the default one.
	/// </summary>
	private void LoadServerData(RegisteredServer server, SelmeTroTriple worker)
	{
		if (worker.CancellationPending)
		{
			return;
		}
		if (server.Data == null)
		{
			server.Data = this.q(worker, server.Group.ConnectionInfo, server.Name, server.ServerName, server.Details, server.Group.ParentGroup.IsLocked);
		}
		if (!server.Group.ParentGroup.IsDefault)
		{
			return;
		}
		// The group size picks the filter: more than one server uses the flag-based filter, a
		// single server uses the boolean one.
		if (server.Group.Servers.Count > 1)
		{
			FilterMultiServerData(server);
		}
		else
		{
			FilterSingleServerData(server);
		}
	}

	/// <summary>
	/// Returns true when at least one source row produced a non-empty detail table, since
	/// AppendRows always returns true; cancellation returns false even if rows were already
	/// written.
	/// </summary>
	private bool AppendServerScripts(RegisteredServer server, StringBuilder builder, SelmeTroTriple worker, int progressOffset)
	{
		if (worker.CancellationPending)
		{
			return false;
		}
		DataTable table = server.Data.Tables[StringLookup.GetString(21174)];
		int total = table.Rows.Count;
		bool result = false;
		int processed = 0;
		foreach (DataRow row in table.Rows)
		{
			if (worker.CancellationPending)
			{
				return false;
			}
			processed++;
			// The per-server slice is the scale divided by the group's server count, spread over
			// this server's rows; the first division is integer, so each slice is rounded down
			// before the row fraction is taken.
			int progress = EmbeddedDataReader.GetInt(66) / server.Group.Servers.Count * processed / total;
			worker.ReportProgress(progressOffset + progress);
			DataTable details = this.j(server, row, worker, processed, total);
			if (details != null && details.Rows.Count > 0)
			{
				result = AppendRows(server, details, builder);
			}
			if (worker.CancellationPending)
			{
				return false;
			}
		}
		return result;
	}

	/// <summary>
	/// Fills a fixed template: the header copy of fromText and toText gets one substring replaced
	/// while later copies stay raw, then three placeholders take the conditions, the select list
	/// and the column list.
	/// </summary>
	private string BuildPivotScript(string alias, string name, string fromText, string toText, bool include, IList<DataRow> columns)
	{
		string script = string.Concat(new string[]
		{
			StringLookup.GetString(21051),
			fromText.Replace(StringLookup.GetString(20997), StringLookup.GetString(20999)),
			StringLookup.GetString(21002),
			toText.Replace(StringLookup.GetString(20997), StringLookup.GetString(20999)),
			StringLookup.GetString(21023),
			include ? StringLookup.GetString(24055) : StringLookup.GetString(24050),
			StringLookup.GetString(24061),
			name,
			StringLookup.GetString(23945),
			fromText,
			StringLookup.GetString(23945),
			toText,
			StringLookup.GetString(23949)
		});
		StringBuilder selectList = new StringBuilder(EmbeddedDataReader.GetInt(288));
		StringBuilder columnList = new StringBuilder(EmbeddedDataReader.GetInt(288));
		string conditions = "";
		foreach (DataRow row in columns)
		{
			// The kind codes are the ones GetValueKind returns; a kind matching none of the
			// branches leaves the expression empty but still adds separators for it.
			int kind = Convert.ToInt32(row[StringLookup.GetString(23919)]);
			string columnName = row[StringLookup.GetString(23935)].ToString();
			conditions = string.Concat(conditions, StringLookup.GetString(23870), columnName, StringLookup.GetString(23809));
			string expression = "";
			if (kind == 4)
			{
				expression = string.Concat(StringLookup.GetString(23883), columnName, StringLookup.GetString(23841), alias, StringLookup.GetString(23856));
			}
			else if (kind == 8)
			{
				expression = string.Concat(StringLookup.GetString(23883), columnName, StringLookup.GetString(23811), alias, StringLookup.GetString(23856));
			}
			else if (kind == EmbeddedDataReader.GetInt(43))
			{
				expression = string.Concat(StringLookup.GetString(23822), columnName, StringLookup.GetString(23811), alias, StringLookup.GetString(23856));
			}
			else if (kind == 2)
			{
				expression = string.Concat(StringLookup.GetString(23782), columnName, StringLookup.GetString(23811), alias, StringLookup.GetString(23856));
			}
			else if (kind == EmbeddedDataReader.GetInt(30) || kind == 1)
			{
				expression = string.Concat(StringLookup.GetString(23805), columnName, StringLookup.GetString(23807), alias, StringLookup.GetString(23856));
			}
			selectList.Append(StringLookup.GetString(23753)).Append(expression).Append(StringLookup.GetString(23768)).Append(columnName).Append(StringLookup.GetString(23728));
			columnList.Append(expression).Append(StringLookup.GetString(23731));
		}
		int separatorLength = StringLookup.GetString(23731).Length;
		// Trimming the trailing separators assumes at least one column row; with an empty list the
		// Remove calls get a negative start and throw.
		columnList.Remove(columnList.Length - separatorLength, separatorLength);
		selectList.Remove(selectList.Length - 1, 1);
		script = script.Replace(StringLookup.GetString(23738), conditions)
			.Replace(StringLookup.GetString(23684), selectList.ToString())
			.Replace(StringLookup.GetString(23691), columnList.ToString());
		// Whether the alias contains the lookup text chooses which of two texts replaces the
		// remaining placeholder.
		if (alias.Contains(StringLookup.GetString(23735)))
		{
			script = script.Replace(StringLookup.GetString(23699), StringLookup.GetString(23648));
		}
		else
		{
			script = script.Replace(StringLookup.GetString(23699), StringLookup.GetString(23660));
		}
		return script;
	}

	/// <summary>
	/// Reads only the first row and turns each column after the first four into its own result row;
	/// a DBNull or zero value is skipped. For value columns A=0, B=7, C=null, one row with column
	/// name B and value 7 is produced. The input must have at least one row, and value cells must
	/// convert to long.
	/// </summary>
	private DataTable UnpivotValues(DataTable table)
	{
		DataTable result = new DataTable();
		result.Columns.Add(StringLookup.GetString(23662), typeof(string));
		result.Columns.Add(StringLookup.GetString(23633), typeof(string));
		result.Columns.Add(StringLookup.GetString(23675), typeof(string));
		result.Columns.Add(StringLookup.GetString(23592), typeof(string));
		result.Columns.Add(StringLookup.GetString(23644), typeof(long));
		result.Columns.Add(StringLookup.GetString(23622), typeof(DateTime));
		List<DataColumn> valueColumns = table.Columns.OfType<DataColumn>().Skip(4).ToList();
		DataRow first = table.Rows[0];
		foreach (DataColumn column in valueColumns)
		{
			if (first[column] != DBNull.Value && Convert.ToInt64(first[column]) != 0L)
			{
				result.Rows.Add(
					first[StringLookup.GetString(23662)],
					first[StringLookup.GetString(23633)],
					first[StringLookup.GetString(23675)],
					column.ColumnName,
					first[column],
					first[StringLookup.GetString(23622)]);
			}
		}
		return result;
	}

	private bool AppendRows(RegisteredServer server, DataTable table, StringBuilder builder)
	{
		string name = server.Group.ParentGroup.Name;
		string description = server.Group.ParentGroup.Description;
		bool expanded = server.Group.ParentGroup.IsExpanded;
		foreach (DataRow row in table.Rows)
		{
			builder.Append(StringLookup.GetString(23603)).Append(name)
				.Append(StringLookup.GetString(23613)).Append(server.Name)
				.Append(StringLookup.GetString(23569)).Append(row[StringLookup.GetString(24551)].ToString())
				.Append(StringLookup.GetString(24564)).Append(row[StringLookup.GetString(24522)].ToString())
				.Append(StringLookup.GetString(24533)).Append(row[StringLookup.GetString(24489)].ToString())
				.Append(StringLookup.GetString(24500)).Append(row[StringLookup.GetString(24456)].ToString())
				.Append(StringLookup.GetString(24467)).Append(row[StringLookup.GetString(24421)].ToString())
				.Append(StringLookup.GetString(24433))
				.Append(((DateTime)row[StringLookup.GetString(24399)]).ToString(StringLookup.GetString(24410)))
				.Append(StringLookup.GetString(24370));
			// A negative value in this column gets a short alternate ending and skips the script
			// lines below.
			if (Convert.ToInt64(row[StringLookup.GetString(24421)]) < 0)
			{
				builder.Append(StringLookup.GetString(22991));
				if (expanded)
				{
					builder.AppendLine(StringLookup.GetString(22957));
				}
				builder.Append(StringLookup.GetString(22935));
				continue;
			}
			// matches and expanded each choose between two closing texts, so the same row can end
			// in four ways.
			bool matches = name.Contains(StringLookup.GetString(24325));
			builder.Append(StringLookup.GetString(24328)).Append(server.Name)
				.Append(StringLookup.GetString(24344)).Append(row[StringLookup.GetString(24551)].ToString())
				.Append(StringLookup.GetString(24344)).Append(row[StringLookup.GetString(24522)].ToString())
				.Append(StringLookup.GetString(24348)).Append(row[StringLookup.GetString(24456)].ToString())
				.Append(StringLookup.GetString(24294)).Append(name.Replace(StringLookup.GetString(24305), StringLookup.GetString(24307)))
				.AppendLine(string.Concat(
					matches ? StringLookup.GetString(24310) : StringLookup.GetString(24122),
					expanded ? StringLookup.GetString(24240) : StringLookup.GetString(24229)));
			// The second block, which also carries the group description, is written only for
			// expanded groups.
			if (!expanded)
			{
				continue;
			}
			string value = row[StringLookup.GetString(24456)].ToString();
			builder.Append(StringLookup.GetString(24243)).Append(server.Name)
				.Append(StringLookup.GetString(24344)).Append(row[StringLookup.GetString(24551)].ToString())
				.Append(StringLookup.GetString(24344)).Append(row[StringLookup.GetString(24522)].ToString())
				.Append(StringLookup.GetString(24253)).Append(value)
				.Append(StringLookup.GetString(24197))
				.Append(StringLookup.GetString(24202)).Append(value)
				.Append(StringLookup.GetString(24212)).Append(description)
				.Append(StringLookup.GetString(24218))
				.Append(StringLookup.GetString(24175)).Append(value)
				.Append(StringLookup.GetString(24294)).Append(name.Replace(StringLookup.GetString(24305), StringLookup.GetString(24307)))
				.AppendLine(matches ? StringLookup.GetString(24184) : StringLookup.GetString(24091));
		}
		return true;
	}

	/// <summary>
	/// Writes one placeholder row in the same column layout as real rows, with -1 in the numeric
	/// slot and the current local time as its timestamp.
	/// </summary>
	private void AppendEmptyRow(string groupName, string serverName, StringBuilder builder)
	{
		builder.Append(StringLookup.GetString(22883)).Append(groupName)
			.Append(StringLookup.GetString(22893)).Append(serverName)
			.Append(StringLookup.GetString(22849))
			.Append(StringLookup.GetString(22871)).Append(StringLookup.GetString(22875))
			.Append(StringLookup.GetString(22871)).Append(StringLookup.GetString(22833))
			.Append(StringLookup.GetString(22871)).Append(StringLookup.GetString(22789))
			.Append(StringLookup.GetString(22871)).Append(StringLookup.GetString(22809))
			.Append(-1).Append(StringLookup.GetString(22763))
			.Append(DateTime.Now.ToString(StringLookup.GetString(22734)))
			.AppendLine(StringLookup.GetString(22694));
	}

	/// <summary>
	/// Matching is case-insensitive and by substring, and the first test that hits decides, so the
	/// order of the checks sets priority; text that matches nothing is given kind 1.
	/// </summary>
	private int GetValueKind(string text)
	{
		const StringComparison comparison = StringComparison.OrdinalIgnoreCase;
		if (text.IndexOf(StringLookup.GetString(41361), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41366), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41371), comparison) >= 0)
		{
			return 1;
		}
		if (text.IndexOf(StringLookup.GetString(41375), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41315), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41321), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41326), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41332), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41340), comparison) >= 0)
		{
			return 2;
		}
		if (text.IndexOf(StringLookup.GetString(41284), comparison) >= 0
			|| text.IndexOf(StringLookup.GetString(41289), comparison) >= 0)
		{
			return 4;
		}
		if (text.IndexOf(StringLookup.GetString(41294), comparison) >= 0)
		{
			return 8;
		}
		if (text.IndexOf(StringLookup.GetString(41311), comparison) >= 0)
		{
			return EmbeddedDataReader.GetInt(30);
		}
		if (text.IndexOf(StringLookup.GetString(41251), comparison) >= 0)
		{
			return EmbeddedDataReader.GetInt(43);
		}
		return 1;
	}

	/// <summary>
	/// Escaping runs before wrapping, so the marker added for Contains, StartsWith and EndsWith is
	/// not itself rewritten by the second Replace; any other mode returns the escaped text without
	/// markers.
	/// </summary>
	private string EscapeLikePattern(string pattern, Dyad mode)
	{
		pattern = pattern.Replace(StringLookup.GetString(41255), StringLookup.GetString(41257))
			.Replace(StringLookup.GetString(41260), StringLookup.GetString(41262));
		if (mode == Dyad.Contains)
		{
			pattern = string.Concat(StringLookup.GetString(41260), pattern, StringLookup.GetString(41260));
		}
		else if (mode == Dyad.StartsWith)
		{
			pattern += StringLookup.GetString(41260);
		}
		else if (mode == Dyad.EndsWith)
		{
			pattern = string.Concat(StringLookup.GetString(41260), pattern);
		}
		return pattern;
	}

	/// <summary>
	/// Seven columns: five strings, then a long and a DateTime, the same types that UnpivotValues
	/// produces in its last two columns.
	/// </summary>
	private DataTable CreateResultTable()
	{
		return new DataTable
		{
			Columns =
			{
				{ StringLookup.GetString(41265), typeof(string) },
				{ StringLookup.GetString(41276), typeof(string) },
				{ StringLookup.GetString(41225), typeof(string) },
				{ StringLookup.GetString(41236), typeof(string) },
				{ StringLookup.GetString(41247), typeof(string) },
				{ StringLookup.GetString(41194), typeof(long) },
				{ StringLookup.GetString(41206), typeof(DateTime) }
			}
		};
	}

	/// <summary>
	/// Walks the InnerException chain from the outermost exception inward and appends each message
	/// with one substring replaced plus a separator, which also follows the last message; a null
	/// exception yields an empty string.
	/// </summary>
	private string GetExceptionMessages(Exception exception)
	{
		string messages = "";
		for (; exception != null; exception = exception.InnerException)
		{
			messages = string.Concat(messages, exception.Message.Replace(StringLookup.GetString(41153), StringLookup.GetString(41155)), StringLookup.GetString(41158));
		}
		return messages;
	}
}
