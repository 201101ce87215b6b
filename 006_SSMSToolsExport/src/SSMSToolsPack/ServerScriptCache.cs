/*
 * Keeps an in-memory, case-insensitive cache of database objects, grouped by server and then by
 * database, and answers name lookups against it through GetObjects. A load starts from a text-view
 * selection event or from LoadServer/LoadDatabase. StartLoad checks the exclusion filters,
 * registers an empty database entry and runs RunLoadJob in a progress form's background worker,
 * which hands the request to PopulateDatabase. Rows can come from a SQL query (LoadFromServer),
 * which may also write them to a gzip file, or be read back from that file (LoadFromFile). Both
 * paths build the same tree through AddScript and AddReference. Lookups return nothing until
 * ApplyOptions has enabled the cache.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.TextManager.Interop;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;


public partial class ServerScriptCache
{
	/// <summary>
	/// Static, so every cache instance shares one lock for the selection-time "already cached?"
	/// check.
	/// </summary>
	private static readonly object SyncRoot = new object();

	private ServerRegistry servers;

	private AddInConnector connector;

	private bool enabled;

	/// <summary>
	/// Exclusion rules checked by StartLoad; a matching rule stops a load.
	/// </summary>
	private IList<SearchRule> filters;

	/// <summary>
	/// Lower-cased "server + separator + database" keys whose loaded rows are also written to a
	/// file.
	/// </summary>
	private IList<string> persistedDatabases;

	/// <summary>
	/// Folder for the gzip cache files; empty until Configure runs, which makes Path.Combine yield
	/// a bare file name.
	/// </summary>
	private string cacheFolder;

	public ServerScriptCache(AddInConnector connector)
	{
		this.connector = connector;
		servers = new ServerRegistry();
		filters = new List<SearchRule>();
		persistedDatabases = new List<string>();
		cacheFolder = "";
		// From here on, every selection in a text view calls HandleSelection, which may start a
		// background load.
		connector.SelectionEvents.AddHandler(new SelectionEventsListener.SelectionHandler(HandleSelection));
	}

	public ServerRegistry Servers
	{
		get
		{
			return servers;
		}
	}

	/// <summary>
	/// Builds the cache file name: one substring is replaced and the name lower-cased, then every
	/// character that is invalid in a file name is replaced by a fixed separator (split and
	/// rejoin), and a fixed suffix is appended.
	/// </summary>
	public string ToSafeFileName(string name)
	{
		string value = name.Replace(StringTable.fd(9244), StringTable.fd(9217)).ToLower();
		return string.Join(StringTable.fd(9219), value.Split(Path.GetInvalidFileNameChars())) + StringTable.fd(9221);
	}

	public void Configure(IList databases, string folder)
	{
		// Names are lower-cased so they compare equal to the lower-cased key built in
		// LoadFromServer.
		persistedDatabases = databases.OfType<string>().Select(s => s.ToLower()).ToList();
		cacheFolder = folder;
	}

	public void SetFilters(IList<SearchRule> configurations)
	{
		filters = configurations;
	}

	/// <summary>
	/// Turning the cache off leaves stored entries in place unless clearCache is set.
	/// </summary>
	public void ApplyOptions(bool on, bool clearCache)
	{
		enabled = on;
		if (clearCache)
		{
			servers.Clear();
		}
	}

	public IEnumerable<TreeNode> GetObjects(string server, string db, string obj, bool exactMatchRequired, params string[] parents)
	{
		// HasDatabase goes through GetOrAddServer, so a lookup for an unknown server leaves an
		// empty server entry behind.
		if (!enabled || !HasDatabase(server, db))
		{
			return Enumerable.Empty<TreeNode>();
		}
		return servers.GetOrAddServer(server).GetOrAddDatabase(db).GetObjects(obj, exactMatchRequired, parents);
	}

	public bool LoadServer(UIConnectionInfo ci)
	{
		return LoadDatabase(ci, null, null);
	}

	/// <summary>
	/// serverName is stored as the request's DatabaseOverride, so a non-empty value makes the
	/// request use serverName and databaseName as given instead of the connection's own names.
	/// </summary>
	public bool LoadDatabase(UIConnectionInfo ci, string serverName, string databaseName)
	{
		// Removing the old entry first forces a full reload rather than adding to stale objects.
		ResetDatabase(ci, serverName, databaseName);
		return StartLoad(new ConnectionRequest
		{
			TextView = connector.StatusBar.ActiveTextView,
			ConnectionInfo = ci,
			ForceRefresh = true,
			DatabaseOverride = serverName,
			DatabaseName = databaseName
		});
	}

	public bool ResetServer(UIConnectionInfo ci)
	{
		return ResetDatabase(ci, null, null);
	}

	public bool ResetDatabase(UIConnectionInfo ci, string serverName, string databaseName)
	{
		// Null or empty arguments fall back to the connection's server and database, the same
		// fallback ConnectionRequest uses when no override is set.
		string text = string.IsNullOrEmpty(serverName) ? AppHelpers.ReplaceMachineName(ci.ServerNameNoDot) : serverName;
		string text2 = string.IsNullOrEmpty(databaseName) ? UIConnectionInfoUtil.GetDatabaseName(ci) : databaseName;
		servers.GetOrAddServer(text).RemoveDatabase(text2);
		return true;
	}

	public bool ClearAll()
	{
		servers.Clear();
		return true;
	}

	public bool RemoveServer(string server)
	{
		servers.Remove(server);
		return true;
	}

	/// <summary>
	/// Returns false without touching anything for an empty list. The server entry itself is
	/// dropped once its last database is removed.
	/// </summary>
	public bool RemoveDatabases(string server, IList<string> dbs)
	{
		if (dbs.Count == 0)
		{
			return false;
		}
		ServerEntry serverEntry = servers.GetOrAddServer(server);
		foreach (string db in dbs)
		{
			serverEntry.RemoveDatabase(db);
		}
		if (serverEntry.DatabaseCount == 0)
		{
			servers.Remove(serverEntry.Name);
		}
		return true;
	}

	/// <summary>
	/// Starts a non-forced load only for a usable connection whose database is not cached yet.
	/// Returns false if the cache is off, there is no connection, the server type fails
	/// IsSpecialGuid, the database name is empty or the database is already present.
	/// </summary>
	private bool HandleSelection(IVsTextView textView)
	{
		if (!enabled)
		{
			return false;
		}
		UIConnectionInfo connection = connector.StatusBar.CurrentConnectionInfo;
		// The lock covers only the check; the load itself runs outside it.
		lock (SyncRoot)
		{
			if (connection == null
				|| !SqlHelper.IsSpecialGuid(connection.ServerType)
				|| string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(connection))
				|| HasDatabase(AppHelpers.ReplaceMachineName(connection.ServerNameNoDot), UIConnectionInfoUtil.GetDatabaseName(connection)))
			{
				return false;
			}
		}
		ConnectionRequest request = new ConnectionRequest
		{
			ConnectionInfo = connection,
			ForceRefresh = false
		};
		return StartLoad(request);
	}

	/// <summary>
	/// Rules are tried in order, and the first one that matches both server and database vetoes the
	/// load. An enabled rule treats Pattern and Replacement as regular expressions. A disabled rule
	/// compares them to the names literally, ignoring case. An empty Replacement matches any
	/// database on that server; for example, a disabled rule with Pattern "srv1" and Replacement ""
	/// blocks every database on SRV1.
	/// </summary>
	private bool StartLoad(ConnectionRequest request)
	{
		foreach (SearchRule filter in filters)
		{
			if (filter.IsEnabled)
			{
				if (!Regex.IsMatch(request.GetServerName(), filter.Pattern))
				{
					continue;
				}
				if (Regex.IsMatch(request.GetDatabaseName(), filter.Replacement) || filter.Replacement == "")
				{
					return false;
				}
			}
			else
			{
				if (filter.Pattern.ToLower() != request.GetServerName().ToLower())
				{
					continue;
				}
				if (filter.Replacement.ToLower() == request.GetDatabaseName().ToLower() || filter.Replacement == "")
				{
					return false;
				}
			}
		}
		// The entry is registered before the job runs, so HasDatabase already reports it and a
		// second selection does not start a duplicate load.
		servers.GetOrAddServer(request.GetServerName()).GetOrAddDatabase(request.GetDatabaseName());
		ProgressForm form = new ProgressForm(new ProgressForm.WorkItemFilter(RunLoadJob), StringTable.fd(9224), true)
		{
			StatusText = string.Concat(StringTable.fd(9312), request.Describe())
		};
		// The request travels to RunLoadJob through the worker's Tag.
		form.SetJobArgument(request);
		form.EnableMarquee();
		form.ShowAndRun();
		return true;
	}

	private bool RunLoadJob(SqlBackgroundWorker worker)
	{
		ConnectionRequest request = worker.Tag as ConnectionRequest;
		return LoadRequest(request, worker);
	}

	/// <summary>
	/// Calls GetOrAddServer, so it creates an empty server entry when the server is unknown.
	/// </summary>
	private bool HasDatabase(string server, string db)
	{
		return servers.GetOrAddServer(server).ContainsDatabase(db);
	}

	private bool LoadRequest(ConnectionRequest request, SqlBackgroundWorker worker)
	{
		DatabaseEntry database = servers.GetOrAddServer(request.GetServerName()).GetOrAddDatabase(request.GetDatabaseName());
		return PopulateDatabase(request, database, worker);
	}

	/// <summary>
	/// Rebuilds the tree from the file that LoadFromServer writes, reading it line by line. Returns
	/// false if the file does not exist or the user cancels, and cancelling discards whatever was
	/// already added. A line that fails to parse is logged and skipped. Any other failure clears
	/// the objects and rethrows.
	/// </summary>
	private bool LoadFromFile(DatabaseEntry database, SqlBackgroundWorker worker)
	{
		string fileName = ToSafeFileName(string.Concat(database.server.Name, StringTable.fd(9302), database.Name));
		string path = Path.Combine(cacheFolder, fileName);
		if (!File.Exists(path))
		{
			return false;
		}
		int count = 0;
		// An empty record as the starting "previous" makes the first real row count as a new
		// object.
		ScriptRecord previous = new ScriptRecord();
		Dictionary<string, TreeNode> roots = new Dictionary<string, TreeNode>();
		Dictionary<int, TreeNode> nodesById = new Dictionary<int, TreeNode>();
		int lineNumber = 1;
		try
		{
			using (FileStream stream = File.OpenRead(path))
			{
				using (GZipStream gzipStream = new GZipStream(stream, CompressionMode.Decompress))
				{
					using (StreamReader streamReader = new StreamReader(gzipStream))
					{
						while (streamReader.Peek() >= 0)
						{
							if (worker.CancellationPending)
							{
								database.ClearObjects();
								return false;
							}
							try
							{
								string line = streamReader.ReadLine();
								// Reference lines begin with the record tag followed by the
								// delimiter; every other line is read as a script record.
								if (line.StartsWith(string.Format(StringTable.fd(9307), ReferenceRecord.RecordTag, VsServices.Delimiter)))
								{
									ReferenceRecord reference = new ReferenceRecord(line);
									count += AddReference(reference, database, roots);
								}
								else
								{
									ScriptRecord record = new ScriptRecord(line);
									count += AddScript(record, previous, database, roots, nodesById);
									// Only script lines update "previous", so reference lines
									// mixed in do not break the grouping of script rows by Id.
									previous = record;
								}
								// Progress is reported once per fixed number of lines, not on
								// every line.
								if (lineNumber % IntTable.fh(170) == 0)
								{
									worker.Title = string.Concat(StringTable.fd(9280), count.ToString());
									worker.ReportProgress(worker.ProgressPercent);
								}
								lineNumber += 1;
							}
							catch (Exception ex)
							{
								TraceLogger.LogException(StringTable.fd(9376), ex.Message, ex);
							}
						}
					}
				}
			}
			database.ObjectCount = count;
		}
		catch
		{
			database.ClearObjects();
			throw;
		}
		return true;
	}

	/// <summary>
	/// Runs one query that returns script rows first and, in an optional second result set,
	/// reference rows. Rows are added to the tree as they arrive. When the database key is in
	/// persistedDatabases, each row is also written to a temporary gzip file, which is copied over
	/// the real cache file only after a complete read. On cancel or error the partial file is
	/// deleted, so an older cache file survives.
	/// </summary>
	private bool LoadFromServer(ConnectionRequest request, DatabaseEntry database, SqlBackgroundWorker worker)
	{
		string query = StringTable.fd(9383);
		string condition = "";
		if (request.HasOverride())
		{
			// A filter condition is built from the override's server and database and inserted
			// into the query; without an override the query is formatted with an empty condition.
			condition = string.Concat(request.Describe(), StringTable.fd(11367));
		}
		query = string.Format(query, condition);
		int count = 0;
		ScriptRecord previous = new ScriptRecord();
		string key = string.Concat(database.server.Name, StringTable.fd(11369), database.Name).ToLower();
		StreamWriter writer = null;
		string cachePath = null;
		bool completed = false;
		if (persistedDatabases.Contains(key))
		{
			string fileName = ToSafeFileName(key);
			cachePath = Path.Combine(cacheFolder, fileName);
			writer = new StreamWriter(new GZipStream(File.Create(cachePath + ".tmp"), CompressionMode.Compress));
		}
		Dictionary<string, TreeNode> roots = new Dictionary<string, TreeNode>();
		Dictionary<int, TreeNode> nodesById = new Dictionary<int, TreeNode>();
		try
		{
			using (SqlConnection connection = SqlHelper.BuildConnectionFromInfo(request.ConnectionInfo))
			{
				using (SqlCommand command = SqlHelper.CreateCommand(query, connection))
				{
					// The worker holds the command while it runs; the finally block releases it.
					worker.SetCommand(command);
					command.CommandTimeout = IntTable.fh(171);
					connection.Open();
					int rowNumber = 1;
					SqlDataReader reader = command.ExecuteReader((CommandBehavior)IntTable.fh(40));
					if (worker.CancellationPending)
					{
						database.ClearObjects();
						return false;
					}
					while (reader.Read())
					{
						if (worker.CancellationPending)
						{
							database.ClearObjects();
							return false;
						}
						ScriptRecord record = new ScriptRecord(reader);
						count += AddScript(record, previous, database, roots, nodesById);
						if (writer != null)
						{
							writer.WriteLine(record.ToString());
						}
						previous = record;
						if (rowNumber % IntTable.fh(170) == 0)
						{
							worker.Title = string.Concat(StringTable.fd(11370), count.ToString());
							worker.ReportProgress(worker.ProgressPercent);
						}
						rowNumber += 1;
					}
					// Reference rows are optional; without a second result set only script rows
					// are loaded.
					if (reader.NextResult())
					{
						while (reader.Read())
						{
							if (worker.CancellationPending)
							{
								database.ClearObjects();
								return false;
							}
							ReferenceRecord reference = new ReferenceRecord(reader);
							count += AddReference(reference, database, roots);
							if (writer != null)
							{
								writer.WriteLine(reference.ToString());
							}
						}
					}
				}
			}
			database.ObjectCount = count;
			completed = true;
		}
		catch (Exception ex)
		{
			database.ClearObjects();
			TraceLogger.LogException(StringTable.fd(11328), ex.Message, ex);
			throw;
		}
		finally
		{
			// Runs on success, cancel and exception alike. The writer is disposed first so the
			// gzip data is flushed before the file is copied. The temporary file is always
			// removed.
			if (writer != null)
			{
				writer.Dispose();
				if (completed)
				{
					File.Copy(cachePath + ".tmp", cachePath, true);
				}
				File.Delete(cachePath + ".tmp");
			}
			worker.SetCommand(null);
		}
		return true;
	}

	/// <summary>
	/// Rows for one object share an Id and arrive one after another, so comparing with the previous
	/// row decides whether a new object node is needed. Example: rows (Id 5, Name "P", no Category)
	/// and then (Id 5, Name "P", Category "C") add root "P" and its node (count 2), then one detail
	/// node under that node (count 1). Returns how many nodes were added.
	/// </summary>
	private int AddScript(ScriptRecord record, ScriptRecord previous, DatabaseEntry database, Dictionary<string, TreeNode> roots, Dictionary<int, TreeNode> nodesById)
	{
		int count = 0;
		if (record.Id != previous.Id)
		{
			if (!roots.ContainsKey(record.Name))
			{
				// Root nodes carry a one-byte placeholder as content and are created once per Name
				// for the whole load.
				TreeNode root = new TreeNode(record.Name, new byte[] { 1 });
				roots.Add(record.Name, root);
				database.AddObject(root.Name, root);
				count += 1;
			}
			TreeNode node = new TreeNode(record.Schema, record.Content);
			roots[record.Name].AddChild(node);
			// Detail rows find their parent by Id here, not through "previous".
			nodesById[record.Id] = node;
			database.AddObject(node.Name, node);
			count += 1;
		}
		if (record.Category != "")
		{
			TreeNode detail = new TreeNode(record.Category, record.Hash, record.Revision);
			nodesById[record.Id].AddChild(detail);
			database.AddObject(detail.Name, detail);
			count += 1;
		}
		return count;
	}

	/// <summary>
	/// Parses Target as a schema-qualified name and adds a LocatedNode under the root for
	/// reference.Name. Name parts that are missing default to the current server and database, or
	/// to "" for schema and object; for example, "dbo.T" resolves to this server, this database,
	/// "dbo", "T". Returns 0 if parsing gives no name, and otherwise 1, even when a new root was
	/// also created.
	/// </summary>
	private int AddReference(ReferenceRecord reference, DatabaseEntry database, Dictionary<string, TreeNode> roots)
	{
		TSqlParser parser = AppHelpers.CreateParser(false);
		IList<ParseError> errors = null;
		SchemaObjectName objectName = null;
		using (StringReader reader = new StringReader(reference.Target))
		{
			objectName = parser.ParseSchemaObjectName(reader, out errors);
			if (objectName == null)
			{
				return 0;
			}
		}
		if (!roots.ContainsKey(reference.Name))
		{
			TreeNode root = new TreeNode(reference.Name, new byte[] { 1 });
			roots.Add(reference.Name, root);
			database.AddObject(root.Name, root);
		}
		LocatedNode node = new LocatedNode(
			reference.Schema,
			reference.Content,
			-1,
			objectName.ServerIdentifier == null ? database.server.Name : objectName.ServerIdentifier.Value,
			objectName.DatabaseIdentifier == null ? database.Name : objectName.DatabaseIdentifier.Value,
			objectName.SchemaIdentifier == null ? "" : objectName.SchemaIdentifier.Value,
			objectName.BaseIdentifier == null ? "" : objectName.BaseIdentifier.Value);
		roots[reference.Name].AddChild(node);
		database.AddObject(node.Name, node);
		return 1;
	}

	public class ServerRegistry
	{
		private Dictionary<string, ServerEntry> servers = new Dictionary<string, ServerEntry>();

		public int Count
		{
			get
			{
				return servers.Count;
			}
		}

		public IEnumerable<ServerEntry> NonEmptyServers
		{
			get
			{
				// Filters out the empty server entries that lookups and HasDatabase create as a
				// side effect.
				return servers.Values.Where(server => server.Databases.Count() > 0).AsEnumerable();
			}
		}

		/// <summary>
		/// Keys are lower-cased for case-insensitive lookup, but the entry keeps the name as first
		/// given.
		/// </summary>
		public ServerEntry GetOrAddServer(string name)
		{
			string key = name.ToLower();
			if (servers.ContainsKey(key))
			{
				return servers[key];
			}
			ServerEntry server = new ServerEntry(name);
			server.registry = this;
			servers[key] = server;
			return server;
		}

		public void Remove(string name)
		{
			servers.Remove(name.ToLower());
		}

		public void Clear()
		{
			servers.Clear();
		}
	}

	public class ServerEntry
	{
		internal ServerRegistry registry;

		public readonly string Name;

		private Dictionary<string, DatabaseEntry> databases = new Dictionary<string, DatabaseEntry>();

		internal ServerEntry(string name)
		{
			Name = name;
		}

		public int DatabaseCount
		{
			get
			{
				return databases.Count;
			}
		}

		public IEnumerable<DatabaseEntry> Databases
		{
			get
			{
				return databases.Values.AsEnumerable();
			}
		}

		/// <summary>
		/// Looks the name up lower-cased, matching the keys GetOrAddDatabase stores.
		/// </summary>
		public bool ContainsDatabase(string name)
		{
			return databases.ContainsKey(name.ToLower());
		}

		public DatabaseEntry GetOrAddDatabase(string name)
		{
			string key = name.ToLower();
			if (databases.ContainsKey(key))
			{
				return databases[key];
			}
			DatabaseEntry database = new DatabaseEntry(name);
			database.server = this;
			databases[key] = database;
			return database;
		}

		public void RemoveDatabase(string name)
		{
			databases.Remove(name.ToLower());
		}
	}

	public class DatabaseEntry
	{
		public readonly string Name;

		private ao<TreeNode> objects;

		internal ServerEntry server;

		internal DatabaseEntry(string name)
		{
			Name = name;
			objects = new ao<TreeNode>();
		}

		public bool IsLoaded { get; set; }

		public int ObjectCount { get; set; }

		internal void ClearObjects()
		{
			// Replaces the store with a new one instead of clearing it in place.
			objects = new ao<TreeNode>();
		}

		internal void AddObject(string name, TreeNode node)
		{
			objects.f(name.ToLower(), node);
		}

		/// <summary>
		/// Narrows the name matches step by step with each parent name, compared without case. A
		/// step that would leave nothing is skipped and ends the narrowing, so the last non-empty
		/// set is returned. Example: 3 matches whose parents are "dbo" and parents ["dbo", "x"]
		/// gives 3 after "dbo", 0 after "x", so the 3 are returned.
		/// </summary>
		internal IEnumerable<TreeNode> GetObjects(string name, bool exactMatch, params string[] parents)
		{
			IEnumerable<TreeNode> result = objects.a(name.ToLower(), exactMatch);
			if (!result.Any())
			{
				return result;
			}
			for (int i = 0; i < parents.Length; i++)
			{
				string parent = parents[i];
				IEnumerable<TreeNode> filtered = result.Where(node => node.Parent != null && node.Parent.Name.ToLower() == parent.ToLower());
				if (!filtered.Any())
				{
					break;
				}
				result = filtered;
			}
			return result;
		}
	}

	private class ScriptRecord
	{
		public int Id;

		public string Name;

		public string Schema;

		public byte[] Content;

		public string Category;

		public byte[] Hash;

		public int Revision;

		public ScriptRecord()
		{
		}

		/// <summary>
		/// Reads one row of the query's first result set; the binary columns are cast directly to
		/// byte arrays.
		/// </summary>
		public ScriptRecord(DbDataReader reader)
		{
			Id = Convert.ToInt32(reader[StringTable.fd(11445)]);
			Name = reader[StringTable.fd(11394)].ToString();
			Schema = reader[StringTable.fd(11452)].ToString();
			Content = (byte[])reader[StringTable.fd(11433)];
			Category = reader[StringTable.fd(11416)].ToString();
			Hash = (byte[])reader[StringTable.fd(11407)];
			Revision = Convert.ToInt32(reader[StringTable.fd(11519)]);
		}

		/// <summary>
		/// Field positions match the order ToString writes them in; binary fields are Base64 so the
		/// delimiter cannot occur inside them.
		/// </summary>
		public ScriptRecord(string line)
		{
			string[] parts = line.Split(new char[] { VsServices.Delimiter });
			Id = Convert.ToInt32(parts[0]);
			Name = parts[1];
			Schema = parts[2];
			Content = Convert.FromBase64String(parts[3]);
			Category = parts[4];
			Hash = Convert.FromBase64String(parts[5]);
			Revision = Convert.ToInt32(parts[6]);
		}

		public override string ToString()
		{
			return string.Format(StringTable.fd(11498), new object[]
			{
				Id,
				VsServices.Delimiter,
				Name,
				VsServices.Delimiter,
				Schema,
				VsServices.Delimiter,
				Convert.ToBase64String(Content),
				VsServices.Delimiter,
				Category,
				VsServices.Delimiter,
				Convert.ToBase64String(Hash),
				VsServices.Delimiter,
				Revision
			});
		}
	}

	private class ReferenceRecord
	{
		/// <summary>
		/// Written as the first field of each reference line so LoadFromFile can tell reference
		/// lines from script lines.
		/// </summary>
		public static string RecordTag = StringTable.fd(12121);

		public int Id;

		public string Name;

		public string Schema;

		public byte[] Content;

		public string Target;

		public ReferenceRecord()
		{
		}

		public ReferenceRecord(DbDataReader reader)
		{
			Id = Convert.ToInt32(reader[StringTable.fd(12087)]);
			Name = reader[StringTable.fd(12062)].ToString();
			Schema = reader[StringTable.fd(12043)].ToString();
			Content = (byte[])reader[StringTable.fd(12094)];
			Target = reader[StringTable.fd(12049)].ToString();
		}

		/// <summary>
		/// Part 0 is the record tag, so the data fields start at index 1.
		/// </summary>
		public ReferenceRecord(string line)
		{
			string[] parts = line.Split(new char[] { VsServices.Delimiter });
			Id = Convert.ToInt32(parts[1]);
			Name = parts[2];
			Schema = parts[3];
			Content = Convert.FromBase64String(parts[4]);
			Target = parts[5];
		}

		public override string ToString()
		{
			return string.Format(StringTable.fd(12148), new object[]
			{
				RecordTag,
				VsServices.Delimiter,
				Id,
				VsServices.Delimiter,
				Name,
				VsServices.Delimiter,
				Schema,
				VsServices.Delimiter,
				Convert.ToBase64String(Content),
				VsServices.Delimiter,
				Target
			});
		}
	}

	private class ConnectionRequest
	{
		internal IVsTextView TextView;

		internal UIConnectionInfo ConnectionInfo;

		internal bool ForceRefresh;

		internal string DatabaseOverride;

		internal string DatabaseName;

		internal bool HasOverride()
		{
			return !string.IsNullOrEmpty(DatabaseOverride);
		}

		/// <summary>
		/// With an override set, the stored names are used as given and the connection is not
		/// consulted.
		/// </summary>
		internal string GetServerName()
		{
			if (!HasOverride())
			{
				return AppHelpers.ReplaceMachineName(ConnectionInfo.ServerNameNoDot);
			}
			return DatabaseOverride;
		}

		internal string GetDatabaseName()
		{
			if (!HasOverride())
			{
				return UIConnectionInfoUtil.GetDatabaseName(ConnectionInfo);
			}
			return DatabaseName;
		}

		/// <summary>
		/// Supplies the status text shown in the progress form and the filter condition in
		/// LoadFromServer's query.
		/// </summary>
		internal string Describe()
		{
			return string.Concat(StringTable.fd(12125), GetServerName(), StringTable.fd(12127), GetDatabaseName(), StringTable.fd(12099));
		}
	}
}
