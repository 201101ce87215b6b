/*
 * Searches the tables of one or more databases for a text and builds a text report of where it was
 * found. RunScriptGenerator takes a ServerGroupInfo from the worker and fills the group's database
 * list through SMO when it is empty. For each database it loads a DataSet of objects and their
 * columns (LoadDataSet), optionally prunes it to the user's selection, and queries each object
 * with a generated statement (BuildSearchQuery, SearchObject). Per-column hit counts are unpivoted
 * into rows and appended as text, and failed queries become one-row error tables. One
 * StringBuilder and the worker's progress, status and cancellation flag carry state across these
 * steps, and the finished text replaces worker.Argument.
 */
using PostSharp.Patterns.Diagnostics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
//using SSMSToolsPackFeatures.Utility;

[LogException]
[ComVisible(false)]
public partial class ScriptGenerator : Twin
{
	/// <summary>
	/// Returns false as soon as cancellation is seen, leaving worker.Argument as the original
	/// ServerGroupInfo; only a full run replaces it with a ConnectionInfoBuilder and reports 100.
	/// </summary>
	private bool RunScriptGenerator(Couple worker)
	{
		var info = worker.Argument as ServerGroupInfo;

		var sbResult = new StringBuilder(1000);
		// A disabled group still runs the search; it only gets two lines of text added at the top
		// of the report.
		if(!info.IsEnabled)
		{
			sbResult.AppendLine(StringLookup.Get(5290)).AppendLine(StringLookup.Get(5312));
		}

		var group = info.Group;

		// Populate databases.
		if(group.Databases.Count == 0)
		{
			foreach(var databaseName in GetDatabaseNames(group.ConnectionString))
			{
				var node = new RegisteredServerNode { Name = databaseName, Group = group };
				group.Databases.Add(node);
			}
		}

		// Starts at 1 for the "n of total" progress text; the percentage uses progress - 1, so 3
		// databases report 0, 33 and 66 before each one.
		int progress = 1;
		var hasResults = false;

		foreach(var node in group.Databases)
		{
			int databaseCount = node.Group.Databases.Count;
			int percent = 100 * (progress - 1) / databaseCount;
			worker.ProgressText = string.Concat(StringLookup.Get(5490), progress.ToString(), StringLookup.Get(5475),
				group.Databases.Count.ToString(), StringLookup.Get(5477), node.Name, StringLookup.Get(5480));
			worker.StatusText = StringLookup.Get(5482);
			worker.ReportProgress(percent);
			if(worker.CancellationPending)
			{
				return false;
			}

			PrepareDatabase(node, worker);
			// WriteToOutput receives this percentage as its base and adds the share of the current
			// database to it.
			if(WriteToOutput(node, sbResult, worker, percent))
			{
				hasResults = true;
			}

			if(worker.CancellationPending)
			{
				return false;
			}

			progress++;
		}

		var result = new ConnectionInfoBuilder { ConnectionInfo = group.ConnectionInfo };
		if(worker.CancellationPending)
		{
			return false;
		}

		if(hasResults)
		{
			// On success the report ends with the lookup text plus a newline, and exactly that
			// many characters are cut off the end.
			int trailingLength = string.Concat(StringLookup.Get(5442), Environment.NewLine).Length;
			sbResult.Remove(sbResult.Length - trailingLength, trailingLength);
			result.Builder = sbResult;
		}
		else
		{
			// Any text added for a disabled group is discarded here, so a search with no hits only
			// reports the no-results line.
			sbResult.Length = 0;
			string databaseName = StringLookup.Get(5455);
			// Zero databases and one database get their own name in the no-results line; two or
			// more use a general label.
			if(group.Databases.Count == 0)
			{
				databaseName = StringLookup.Get(5545);
			}
			else if(group.Databases.Count == 1)
			{
				databaseName = group.Databases[0].Name;
			}
			AppendNoResults(info.Title, databaseName, sbResult);
			result.Builder = sbResult;
		}

		result.Builder.AppendLine();

		worker.Argument = result;
		worker.ReportProgress(100);
		return true;
	}

	/// <summary>
	/// Walks the rows backwards so that RemoveAt(i) cannot shift a row that has not been visited
	/// yet.
	/// </summary>
	private void RemoveUnselectedObjects(RegisteredServerNode node)
	{
		DataTable objectsTable = node.Data.Tables[StringLookup.Get(5596)];
		DataTable columnsTable = node.Data.Tables[StringLookup.Get(5573)];

		for(int i = objectsTable.Rows.Count - 1; i >= 0; i--)
		{
			DataRow objectRow = objectsTable.Rows[i];
			DataRow[] columnRows = objectRow.GetChildRows(StringLookup.Get(5581));
			// A selected object keeps only its selected columns; if every one of its columns was
			// unselected, the object row goes too.
			if(Convert.ToBoolean(objectRow[StringLookup.Get(5693)]))
			{
				int removed = 0;
				foreach(DataRow columnRow in columnRows)
				{
					if(!Convert.ToBoolean(columnRow[StringLookup.Get(5693)]))
					{
						columnsTable.Rows.Remove(columnRow);
						removed++;
					}
				}
				if(removed == columnRows.Length)
				{
					objectsTable.Rows.RemoveAt(i);
				}
			}
			else
			{
				foreach(DataRow columnRow in columnRows)
				{
					columnsTable.Rows.Remove(columnRow);
				}
				objectsTable.Rows.RemoveAt(i);
			}
		}

		// Commits the removals so the DataSet holds no pending row states.
		node.Data.AcceptChanges();
	}

	private void PrepareDatabase(RegisteredServerNode node, Couple worker)
	{
		if(worker.CancellationPending)
		{
			return;
		}

		// The DataSet is loaded once per node and reused; when it is already set, it is not
		// reloaded.
		if(node.Data == null)
		{
			// ServerName and Description are passed as LoadDataSet's objectName and objectSchema;
			// when either is empty and SearchAllObjects is off, LoadDataSet builds its other
			// query.
			node.Data = LoadDataSet(node.Group.ConnectionString, node.Name, node.ServerName, node.Description,
				node.Group.Options.SearchAllObjects);
		}

		if(!node.Group.Options.FilterSelection)
		{
			return;
		}

		// With more than one database the node goes to ApplySelectionToAllDatabases; only a single
		// database is pruned here directly.
		if(node.Group.Databases.Count > 1)
		{
			ApplySelectionToAllDatabases(node);
			return;
		}

		RemoveUnselectedObjects(node);
	}

	private bool WriteToOutput(RegisteredServerNode node, StringBuilder sbResult, Couple worker, int progress)
	{
		if(worker.CancellationPending)
		{
			return false;
		}

		// Needs the DataSet loaded by PrepareDatabase; the percentage reported per object is the
		// database base plus its share of this database.
		int objectCount = node.Data.Tables[StringLookup.Get(5665)].Rows.Count;
		bool hasResults = false;
		int objectIndex = 0;

		foreach(DataRow objectRow in node.Data.Tables[StringLookup.Get(5665)].Rows)
		{
			if(worker.CancellationPending)
			{
				return false;
			}

			objectIndex++;
			// Integer math from left to right: with 3 databases 100 / 3 = 33, so object 2 of 4
			// adds 33 * 2 / 4 = 16.
			int objectProgress = 100 / node.Group.Databases.Count * objectIndex / objectCount;
			worker.ReportProgress(progress + objectProgress);

			DataTable results = SearchObject(node, objectRow, worker, objectIndex, objectCount);
			if(results != null && results.Rows.Count > 0)
			{
				// AppendResults always returns true, so one object with rows marks the database as
				// having results.
				hasResults = AppendResults(node, results, sbResult);
			}

			if(worker.CancellationPending)
			{
				return false;
			}
		}

		return hasResults;
	}

	private DataTable SearchObject(RegisteredServerNode node, DataRow objectRow, Couple worker, int objectIndex, int objectCount)
	{
		List<DataRow> columnRows = objectRow.GetChildRows(StringLookup.Get(5670)).ToList();
		// Objects with no column rows are skipped; this also keeps BuildSearchQuery from trimming
		// separators off empty builders.
		if(columnRows.Count == 0)
		{
			return null;
		}

		string objectName = objectRow[StringLookup.Get(5654)].ToString();
		string objectSchema = objectRow[StringLookup.Get(5743)].ToString();
		string objectType = objectRow[StringLookup.Get(5731)].ToString();

		worker.StatusText = string.Format(StringLookup.Get(5637), objectIndex, objectCount, objectName, objectSchema);
		worker.ReportProgress(worker.ProgressValue);
		if(worker.CancellationPending)
		{
			return null;
		}

		// Each object gets its own connection; CloseConnection closes it when the reader closes.
		using(var connection = new SqlConnection(node.Group.ConnectionString))
		{
			try
			{
				string query = BuildSearchQuery(node.Group.Options.SearchText, node.Name, objectName, objectSchema,
					objectType == StringLookup.Get(5720), columnRows);
				using(var command = new SqlCommand(query, connection))
				{
					command.CommandTimeout = ResourceTables.IntAt(148);
					connection.Open();
					SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
					if(worker.CancellationPending)
					{
						return null;
					}

					var table = new DataTable();
					table.Load(reader);
					// The reader's single result row is turned into one row per column that has a
					// nonzero count.
					return UnpivotResults(table);
				}
			}
			catch(Exception ex)
			{
				string searchText = node.Group.Options.SearchText.Replace(StringLookup.Get(5726), StringLookup.Get(5696));
				DataTable errorTable = CreateErrorTable();
				errorTable.Rows.Add(searchText, objectName, objectSchema, objectType,
					string.Concat(StringLookup.Get(5701), GetExceptionMessages(ex)), -1,
					DateTime.Now.ToString(StringLookup.Get(5708)));
				return errorTable;
			}
		}
	}

	/// <summary>
	/// Fills a query template from StringLookup: the search text, object name and schema are passed
	/// through the same replacement, and placeholders are then swapped for the column list, select
	/// list and where conditions built below.
	/// </summary>
	private string BuildSearchQuery(string searchText, string databaseName, string objectName, string objectSchema,
		bool isMatchingType, IList<DataRow> columnRows)
	{
		searchText = searchText.Replace(StringLookup.Get(5806), StringLookup.Get(5776));
		string query = string.Concat(new[]
		{
			StringLookup.Get(5796), objectName.Replace(StringLookup.Get(5806), StringLookup.Get(5776)),
			StringLookup.Get(5781), objectSchema.Replace(StringLookup.Get(5806), StringLookup.Get(5776)),
			StringLookup.Get(5768), isMatchingType ? StringLookup.Get(5856) : StringLookup.Get(5885),
			StringLookup.Get(5862), databaseName, StringLookup.Get(5906), objectSchema, StringLookup.Get(5906),
			objectName, StringLookup.Get(5910)
		});

		var selectBuilder = new StringBuilder(1000);
		var whereBuilder = new StringBuilder(1000);
		string columnList = "";

		foreach(DataRow columnRow in columnRows)
		{
			// The category comes from GetDataTypeCategory during LoadDataSet and picks which
			// condition template wraps the column.
			int category = Convert.ToInt32(columnRow[StringLookup.Get(6008)]);
			string columnName = columnRow[StringLookup.Get(5992)].ToString();

			columnList = string.Concat(columnList, StringLookup.Get(6057), columnName, StringLookup.Get(6058));

			// A category with no matching branch keeps an empty condition, yet its select and
			// where separators are still appended.
			string condition = "";
			if(category == 4)
			{
				condition = string.Concat(StringLookup.Get(5972), columnName, StringLookup.Get(5962), searchText, StringLookup.Get(6075));
			}
			else if(category == 8)
			{
				condition = string.Concat(StringLookup.Get(5972), columnName, StringLookup.Get(6060), searchText, StringLookup.Get(6075));
			}
			else if(category == 32)
			{
				condition = string.Concat(StringLookup.Get(6041), columnName, StringLookup.Get(6060), searchText, StringLookup.Get(6075));
			}
			else if(category == 2)
			{
				condition = string.Concat(StringLookup.Get(6129), columnName, StringLookup.Get(6060), searchText, StringLookup.Get(6075));
			}
			else if(category == 16 || category == 1)
			{
				condition = string.Concat(StringLookup.Get(6118), columnName, StringLookup.Get(6120), searchText, StringLookup.Get(6075));
			}

			selectBuilder.Append(StringLookup.Get(6098)).Append(condition).Append(StringLookup.Get(6083)).Append(columnName).Append(StringLookup.Get(6203));
			whereBuilder.Append(condition).Append(StringLookup.Get(6204));
		}

		// Both builders end with one separator too many; the where list loses a full separator and
		// the select list its last character.
		int separatorLength = StringLookup.Get(6204).Length;
		whereBuilder.Remove(whereBuilder.Length - separatorLength, separatorLength);
		selectBuilder.Remove(selectBuilder.Length - 1, 1);

		query = query.Replace(StringLookup.Get(6181), columnList)
			.Replace(StringLookup.Get(6191), selectBuilder.ToString())
			.Replace(StringLookup.Get(6164), whereBuilder.ToString());

		// Which text replaces this placeholder depends on whether the search text contains the
		// looked-up marker.
		if(searchText.Contains(StringLookup.Get(6176)))
		{
			query = query.Replace(StringLookup.Get(6172), StringLookup.Get(6155));
		}
		else
		{
			query = query.Replace(StringLookup.Get(6172), StringLookup.Get(6263));
		}

		return query;
	}

	/// <summary>
	/// Takes only the first row of the reader's table; the first four columns are skipped and each
	/// remaining column is read as a hit count for the column of that name.
	/// </summary>
	private DataTable UnpivotResults(DataTable table)
	{
		var result = new DataTable();
		result.Columns.Add(StringLookup.Get(6242), typeof(string));
		result.Columns.Add(StringLookup.Get(6265), typeof(string));
		result.Columns.Add(StringLookup.Get(6237), typeof(string));
		result.Columns.Add(StringLookup.Get(6214), typeof(string));
		result.Columns.Add(StringLookup.Get(6225), typeof(long));
		result.Columns.Add(StringLookup.Get(6323), typeof(DateTime));

		List<DataColumn> countColumns = table.Columns.OfType<DataColumn>().Skip(4).ToList();
		DataRow row = table.Rows[0];

		foreach(DataColumn column in countColumns)
		{
			// Null and zero counts give no row, so an object with no hits yields an empty table
			// and adds nothing to the report.
			if(row[column] != DBNull.Value && Convert.ToInt64(row[column]) != 0L)
			{
				result.Rows.Add(row[StringLookup.Get(6242)], row[StringLookup.Get(6265)], row[StringLookup.Get(6237)],
					column.ColumnName, row[column], row[StringLookup.Get(6323)]);
			}
		}

		return result;
	}

	/// <summary>
	/// Writes a header line per result row and, unless the count is negative, the statements to
	/// look at the hits, plus an update with ReplaceText when GenerateReplace is on.
	/// </summary>
	private bool AppendResults(RegisteredServerNode node, DataTable results, StringBuilder sbResult)
	{
		string searchText = node.Group.Options.SearchText;
		string replaceText = node.Group.Options.ReplaceText;
		bool generateReplace = node.Group.Options.GenerateReplace;

		foreach(DataRow row in results.Rows)
		{
			sbResult.Append(StringLookup.Get(6332)).Append(searchText).Append(StringLookup.Get(6310)).Append(node.Name)
				.Append(StringLookup.Get(6298)).Append(row[StringLookup.Get(6384)].ToString())
				.Append(StringLookup.Get(6399)).Append(row[StringLookup.Get(6357)].ToString())
				.Append(StringLookup.Get(6366)).Append(row[StringLookup.Get(6450)].ToString())
				.Append(StringLookup.Get(6463)).Append(row[StringLookup.Get(6419)].ToString())
				.Append(StringLookup.Get(6428)).Append(row[StringLookup.Get(6414)].ToString())
				.Append(StringLookup.Get(6522))
				.Append(((DateTime)row[StringLookup.Get(6488)]).ToString(StringLookup.Get(6469)))
				.Append(StringLookup.Get(6589));

			// A negative count writes a fixed block instead of the generated statements, with one
			// more line when replacing is on.
			if(Convert.ToInt64(row[StringLookup.Get(6414)]) < 0)
			{
				sbResult.Append(StringLookup.Get(6872));
				if(generateReplace)
				{
					sbResult.AppendLine(StringLookup.Get(6966));
				}
				sbResult.Append(StringLookup.Get(6912));
				continue;
			}

			// The marker check picks both the select ending and the update ending, so the two
			// statements always use the same form.
			bool isPattern = searchText.Contains(StringLookup.Get(6574));
			string selectPrefix = isPattern ? StringLookup.Get(6625) : StringLookup.Get(6821);
			string updateSuffix = isPattern ? StringLookup.Get(6755) : StringLookup.Get(6788);
			string escapedSearchText = searchText.Replace(StringLookup.Get(6650), StringLookup.Get(6652));

			sbResult.Append(StringLookup.Get(6547)).Append(node.Name)
				.Append(StringLookup.Get(6531)).Append(row[StringLookup.Get(6384)].ToString())
				.Append(StringLookup.Get(6531)).Append(row[StringLookup.Get(6357)].ToString())
				.Append(StringLookup.Get(6535)).Append(row[StringLookup.Get(6419)].ToString())
				.Append(StringLookup.Get(6641)).Append(escapedSearchText)
				.AppendLine(string.Concat(selectPrefix, generateReplace ? StringLookup.Get(6715) : StringLookup.Get(6606)));

			if(!generateReplace)
			{
				continue;
			}

			string columnName = row[StringLookup.Get(6419)].ToString();
			sbResult.Append(StringLookup.Get(6716)).Append(node.Name)
				.Append(StringLookup.Get(6531)).Append(row[StringLookup.Get(6384)].ToString())
				.Append(StringLookup.Get(6531)).Append(row[StringLookup.Get(6357)].ToString())
				.Append(StringLookup.Get(6694)).Append(columnName).Append(StringLookup.Get(6702))
				.Append(StringLookup.Get(6677)).Append(columnName).Append(StringLookup.Get(6687))
				.Append(replaceText).Append(StringLookup.Get(6661))
				.Append(StringLookup.Get(6776)).Append(columnName)
				.Append(StringLookup.Get(6641)).Append(escapedSearchText)
				.AppendLine(updateSuffix);
		}

		return true;
	}

	/// <summary>
	/// Writes one report line with the title and database name, a count of -1 and the current time.
	/// </summary>
	private void AppendNoResults(string title, string databaseName, StringBuilder sbResult)
	{
		sbResult.Append(StringLookup.Get(6924)).Append(title).Append(StringLookup.Get(7030)).Append(databaseName)
			.Append(StringLookup.Get(7018)).Append(StringLookup.Get(6976)).Append(StringLookup.Get(6980))
			.Append(StringLookup.Get(6976)).Append(StringLookup.Get(7098)).Append(StringLookup.Get(6976))
			.Append(StringLookup.Get(7086)).Append(StringLookup.Get(6976)).Append(StringLookup.Get(7042))
			.Append(-1).Append(StringLookup.Get(7156))
			.Append(DateTime.Now.ToString(StringLookup.Get(7129))).AppendLine(StringLookup.Get(7217));
	}

	internal IList<string> GetDatabaseNames(string connectionString)
	{
		var databaseNames = new List<string>();
		using(var connection = new SqlConnection(connectionString))
		{
			// The SqlConnection is never opened; it only hands its connection string to SMO.
			var server = new Server(new ServerConnection { ConnectionString = connection.ConnectionString });
			// Asks SMO to load the two named Database properties up front with the collection.
			server.SetDefaultInitFields(typeof(Database), StringLookup.Get(7201), StringLookup.Get(7214));
			foreach(Database database in server.Databases)
			{
				// Only databases whose status includes Normal and that are not system objects are
				// listed.
				if((database.Status & DatabaseStatus.Normal) == DatabaseStatus.Normal && !database.IsSystemObject)
				{
					databaseNames.Add(database.Name);
				}
			}
			return databaseNames;
		}
	}

	internal DataSet LoadDataSet(string connectionString, string databaseName, string objectName, string objectSchema, bool loadAllObjects)
	{
		string query = "";
		// The first template has two format slots that get object filter fragments when both name
		// and schema are set, or empty strings when all objects are loaded; otherwise a different
		// query is built.
		if(loadAllObjects || (!string.IsNullOrEmpty(objectName) && !string.IsNullOrEmpty(objectSchema)))
		{
			query = string.Concat(StringLookup.Get(7191), databaseName, StringLookup.Get(7382), databaseName, StringLookup.Get(7679));
			if(objectSchema != "" && objectName != "")
			{
				query = string.Format(query,
					string.Concat(StringLookup.Get(7809), objectName, StringLookup.Get(7926), objectSchema, StringLookup.Get(7917)),
					string.Concat(StringLookup.Get(7919), objectName, StringLookup.Get(7926), objectSchema, StringLookup.Get(7902)));
			}
			else
			{
				query = string.Format(query, "", "");
			}
		}
		else
		{
			query = string.Concat(new[]
			{
				StringLookup.Get(7191), databaseName, StringLookup.Get(7879), databaseName,
				StringLookup.Get(11), databaseName, StringLookup.Get(82)
			});
		}

		var dataSet = new DataSet();
		// Invariant culture and case-sensitive comparison make the two-column relation match names
		// exactly.
		dataSet.Locale = CultureInfo.InvariantCulture;
		dataSet.CaseSensitive = true;

		using(var connection = new SqlConnection(connectionString))
		{
			using(var command = new SqlCommand(query, connection))
			{
				command.CommandTimeout = ResourceTables.IntAt(148);
				connection.Open();
				SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
				// The reader's two result sets fill the objects table and the columns table, in
				// that order.
				dataSet.Load(reader, LoadOption.OverwriteChanges, StringLookup.Get(402), StringLookup.Get(411));
			}
		}

		DataTable objectsTable = dataSet.Tables[StringLookup.Get(402)];
		DataTable columnsTable = dataSet.Tables[StringLookup.Get(411)];

		// These columns arrive read-only from the reader; they are made writable so the category
		// can be set below and the other column can be changed later.
		objectsTable.Columns[StringLookup.Get(387)].ReadOnly = false;
		columnsTable.Columns[StringLookup.Get(387)].ReadOnly = false;
		columnsTable.Columns[StringLookup.Get(391)].ReadOnly = false;
		objectsTable.CaseSensitive = true;
		columnsTable.CaseSensitive = true;

		foreach(DataRow columnRow in columnsTable.Rows)
		{
			columnRow[StringLookup.Get(391)] = GetDataTypeCategory(columnRow[StringLookup.Get(503)].ToString());
		}

		// Links each object row to its column rows on a two-column key.
		var relation = new DataRelation(StringLookup.Get(481),
			new[] { objectsTable.Columns[StringLookup.Get(465)], objectsTable.Columns[StringLookup.Get(476)] },
			new[] { columnsTable.Columns[StringLookup.Get(465)], columnsTable.Columns[StringLookup.Get(476)] });

		dataSet.Relations.Add(relation);
		// Commits the category values so the loaded DataSet has no pending changes.
		dataSet.AcceptChanges();
		return dataSet;
	}

	private int GetDataTypeCategory(string dataType)
	{
		const StringComparison comparison = StringComparison.OrdinalIgnoreCase;

		// Case-insensitive substring tests are checked in this order and the first match wins; a
		// type that matches nothing also gets 1.
		if(dataType.IndexOf(StringLookup.Get(457), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(460), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(563), comparison) >= 0)
		{
			return 1;
		}

		if(dataType.IndexOf(StringLookup.Get(567), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(571), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(545), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(548), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(554), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(530), comparison) >= 0)
		{
			return 2;
		}

		if(dataType.IndexOf(StringLookup.Get(538), comparison) >= 0
			|| dataType.IndexOf(StringLookup.Get(513), comparison) >= 0)
		{
			return 4;
		}

		if(dataType.IndexOf(StringLookup.Get(516), comparison) >= 0)
		{
			return 8;
		}

		if(dataType.IndexOf(StringLookup.Get(631), comparison) >= 0)
		{
			return 16;
		}

		if(dataType.IndexOf(StringLookup.Get(635), comparison) >= 0)
		{
			return 32;
		}

		return 1;
	}

	private DataTable CreateErrorTable()
	{
		var table = new DataTable();
		table.Columns.Add(StringLookup.Get(617), typeof(string));
		table.Columns.Add(StringLookup.Get(594), typeof(string));
		table.Columns.Add(StringLookup.Get(577), typeof(string));
		table.Columns.Add(StringLookup.Get(586), typeof(string));
		table.Columns.Add(StringLookup.Get(695), typeof(string));
		table.Columns.Add(StringLookup.Get(672), typeof(int));
		table.Columns.Add(StringLookup.Get(684), typeof(DateTime));
		return table;
	}

	/// <summary>
	/// Joins the message of the exception and each inner exception, each followed by the same
	/// separator; null gives an empty string.
	/// </summary>
	private string GetExceptionMessages(Exception exception)
	{
		string messages = "";
		for(; exception != null; exception = exception.InnerException)
		{
			messages = string.Concat(messages, exception.Message, StringLookup.Get(665));
		}
		return messages;
	}
}
