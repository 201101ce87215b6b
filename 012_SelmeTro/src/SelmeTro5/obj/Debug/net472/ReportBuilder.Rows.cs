using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

/// <summary>
/// The other half of <see cref="ReportBuilder"/>: reads the executed queries of one SQL history file (the
/// SqlHistoryEntry records the history writer appends) as result rows (user, time, database, server, duration
/// in ms, query), keeping those the search pattern finds (in the filter column: 0 query, 1 server, 2 user; -1 any)
/// and, with a filter column, lasting at least the limit.
/// </summary>
internal sealed partial class ReportBuilder
{
	private IList<object[]> ParseFileRows(string file, Regex regex, int columnIndex, int limit, SelmeTroTriple worker)
	{
		List<object[]> rows = new List<object[]>();
		XmlReaderSettings settings = new XmlReaderSettings { ConformanceLevel = ConformanceLevel.Fragment, CheckCharacters = false };
		using (XmlReader reader = XmlReader.Create(file, settings))
		{
			while (!worker.CancellationPending && reader.ReadToFollowing("SqlHistoryEntry"))
			{
				if (reader.GetAttribute("g") == "p")
				{
					continue;
				}
				Dictionary<string, string> fields = new Dictionary<string, string>();
				using (XmlReader entry = reader.ReadSubtree())
				{
					entry.Read();
					entry.Read();
					while (!entry.EOF)
					{
						if (entry.NodeType == XmlNodeType.Element)
						{
							// Reading the content moves to the node after the element.
							fields[entry.Name] = entry.ReadElementContentAsString();
						}
						else
						{
							entry.Read();
						}
					}
				}
				string user = Field(fields, "Username");
				string query = Field(fields, "SqlStatement");
				SqlConnectionStringBuilder connection = new SqlConnectionStringBuilder();
				try
				{
					connection.ConnectionString = Field(fields, "ConnectionString");
				}
				catch (ArgumentException)
				{
				}
				double duration;
				double.TryParse(Field(fields, "Description"), NumberStyles.Float, CultureInfo.InvariantCulture, out duration);
				string[] searched = columnIndex == 0 ? new[] { query } : columnIndex == 1 ? new[] { connection.DataSource } : columnIndex == 2 ? new[] { user } : new[] { query, connection.DataSource, connection.InitialCatalog, user };
				if (!Array.Exists(searched, text => regex.IsMatch(text ?? "")))
				{
					continue;
				}
				if (columnIndex >= 0 && duration < limit)
				{
					continue;
				}
				rows.Add(new object[] { user, Field(fields, "TriggeredDateTime"), connection.InitialCatalog, connection.DataSource, duration, query });
			}
		}
		return rows;
	}

	private static string Field(Dictionary<string, string> fields, string name)
	{
		string value;
		return fields.TryGetValue(name, out value) ? value : "";
	}

	private IEnumerable<string> ReadLines(string file)
	{
		return File.ReadLines(file);
	}
}
