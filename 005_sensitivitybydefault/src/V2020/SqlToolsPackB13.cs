/*
 * Keeps an in-memory index of schema objects for each server and database, and builds it on demand
 * for the active SQL editor connection. A selection change or an explicit registration creates a
 * ConnectionRequest. StartIndexing checks that request against the exclusion rules, reserves a
 * DatabaseEntry, and runs the load on a progress-form worker. Loading reads object rows and then
 * reference rows, either from the server or from gzip-compressed text lines in a cache folder, and
 * AddObject and AddReference turn each record into ConnectionDescriptor nodes. Server, database
 * and object keys are all lowercased, so lookups ignore case while entries keep the spelling they
 * were first added with.
 */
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
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.TextManager.Interop;

public partial class ScriptIndex
{
	/// <summary>
	/// Carries one indexing job from StartIndexing through the progress worker to IndexDatabase and
	/// LoadFromDatabase. RegisterConnectionForDatabase stores its server and database arguments in
	/// DatabaseNameValue and OverrideDatabase. Requests built by OnSelectionChanged leave both
	/// null, so their names come from ConnectionInfo.
	/// </summary>
	private class ConnectionRequest
	{
		internal IVsTextView TextView;

		internal UIConnectionInfo ConnectionInfo;

		internal bool IsAuto;

		internal string DatabaseNameValue;

		internal string OverrideDatabase;

		/// <summary>
		/// Returns true when DatabaseNameValue holds text. In that case GetServerName and
		/// GetDatabaseName return the stored DatabaseNameValue and OverrideDatabase instead of
		/// reading ConnectionInfo.
		/// </summary>
		internal bool IsDatabaseEmpty()
		{
			return !string.IsNullOrEmpty(DatabaseNameValue);
		}

		internal string GetServerName()
		{
			if (!IsDatabaseEmpty())
			{
				return Formatter.NormalizeServerName(ConnectionInfo.ServerNameNoDot);
			}
			return DatabaseNameValue;
		}

		internal string GetDatabaseName()
		{
			if (!IsDatabaseEmpty())
			{
				return UIConnectionInfoUtil.GetDatabaseName(ConnectionInfo);
			}
			return OverrideDatabase;
		}

		/// <summary>
		/// Places the server and database names between three looked-up strings. The result labels
		/// the progress message and, in LoadFromDatabase, becomes part of the query prefix.
		/// </summary>
		internal string BuildKey()
		{
			string[] array = new string[5];
			array[0] = ResourceDecryptor.LookupString(28923);
			array[1] = GetServerName();
			array[2] = ResourceDecryptor.LookupString(28921);
			array[3] = GetDatabaseName();
			array[4] = ResourceDecryptor.LookupString(28925);
			return string.Concat(array);
		}
	}

	public class ServerCollection
	{
		private Dictionary<string, ServerEntry> servers = new Dictionary<string, ServerEntry>();

		public int Count => servers.Count;

		/// <summary>
		/// Counts each server's databases and keeps only servers with at least one, so entries
		/// created just by HasDatabase lookups are left out.
		/// </summary>
		public IEnumerable<ServerEntry> NonEmptyServers => servers.Values.Where(server => server.Databases.Count() > 0).AsEnumerable();

		/// <summary>
		/// Keys are lowercased, so "SRV1" and "srv1" share one entry, whose Name keeps the spelling
		/// of the first call. The owner back-reference is set only when a new entry is created.
		/// </summary>
		public ServerEntry GetOrAddServer(string name)
		{
			string key = name.ToLower();
			if (servers.ContainsKey(key))
			{
				return servers[key];
			}
			ServerEntry entry = new ServerEntry(name);
			servers[key] = entry;
			entry.owner = this;
			return entry;
		}

		public void RemoveServer(string name)
		{
			servers.Remove(name.ToLower());
		}

		public void Clear()
		{
			servers.Clear();
		}
	}

	/// <summary>
	/// Holds one server's DatabaseEntry objects, keyed by lowercased database name.
	/// </summary>
	public class ServerEntry
	{
		internal ServerCollection owner;

		private Dictionary<string, DatabaseEntry> databases = new Dictionary<string, DatabaseEntry>();

		public readonly string Name;

		public int DatabaseCount => databases.Count;

		public IEnumerable<DatabaseEntry> Databases => databases.Values.AsEnumerable();

		internal ServerEntry(string name)
		{
			Name = name;
		}

		public bool HasDatabase(string name)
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
			DatabaseEntry entry = new DatabaseEntry(name);
			databases[key] = entry;
			entry.server = this;
			return entry;
		}

		public void RemoveDatabase(string name)
		{
			databases.Remove(name.ToLower());
		}
	}

	/// <summary>
	/// Holds the index for one database. ClearObjects swaps in a fresh store, so a cancelled or
	/// failed load leaves the entry present but empty.
	/// </summary>
	public class DatabaseEntry
	{
		private ObjectStore<ConnectionDescriptor> objects;

		public readonly string Name;

		internal ServerEntry server;

		private bool processed;

		private int recordCount;

		public bool IsProcessed
		{
			get
			{
				return processed;
			}
			set
			{
				processed = value;
			}
		}

		public int RecordCount
		{
			get
			{
				return recordCount;
			}
			set
			{
				recordCount = value;
			}
		}

		internal DatabaseEntry(string name)
		{
			Name = name;
			objects = new ObjectStore<ConnectionDescriptor>();
		}

		internal void ClearObjects()
		{
			objects = new ObjectStore<ConnectionDescriptor>();
		}

		internal void AddObject(string name, ConnectionDescriptor descriptor)
		{
			objects.Add(name.ToLower(), descriptor);
		}

		/// <summary>
		/// Looks up the lowercased name, then narrows the hits by each parent name in order,
		/// keeping items whose Parent name matches case-insensitively. It stops at the first parent
		/// name that matches nothing and returns the last non-empty set. Example: two hits named
		/// "id" with parents "orders" and "users", and parentNames ("orders", "x"): the first step
		/// keeps the "orders" hit, "x" matches nothing, so that single hit is returned.
		/// </summary>
		internal IEnumerable<ConnectionDescriptor> FindObjects(string name, bool exact, params string[] parentNames)
		{
			IEnumerable<ConnectionDescriptor> result = objects.Find(name.ToLower(), exact);
			if (!result.Any())
			{
				return result;
			}
			foreach (string parentName in parentNames)
			{
				IEnumerable<ConnectionDescriptor> filtered = result.Where(item => item.Parent != null && item.Parent.Name.ToLower() == parentName.ToLower());
				if (!filtered.Any())
				{
					break;
				}
				result = filtered;
			}
			return result;
		}
	}

	/// <summary>
	/// One object row. A row whose ObjectId differs from the row before it introduces an object in
	/// its schema. A row with a non-empty ParentName also adds a named child, carrying Content and
	/// Version, under the object with that ObjectId.
	/// </summary>
	private class ObjectRecord
	{
		public int ObjectId;

		public string SchemaName;

		public string ObjectName;

		public byte[] Checksum;

		public string ParentName;

		public byte[] Content;

		public int Version;

		public ObjectRecord()
		{
		}

		public ObjectRecord(DbDataReader reader)
		{
			ObjectId = Convert.ToInt32(reader[ResourceDecryptor.LookupString(29667)]);
			SchemaName = reader[ResourceDecryptor.LookupString(29535)].ToString();
			ObjectName = reader[ResourceDecryptor.LookupString(29448)].ToString();
			Checksum = (byte[])reader[ResourceDecryptor.LookupString(29488)];
			ParentName = reader[ResourceDecryptor.LookupString(29473)].ToString();
			Content = (byte[])reader[ResourceDecryptor.LookupString(29464)];
			Version = Convert.ToInt32(reader[ResourceDecryptor.LookupString(29447)]);
		}

		/// <summary>
		/// Reads back a line written by ToString: seven fields split on Separator, with the byte
		/// arrays Base64-encoded so each record stays on one text line.
		/// </summary>
		public ObjectRecord(string line)
		{
			string[] array = line.Split(new char[1]
			{
				VsServiceAccessor.Separator
			});
			ObjectId = Convert.ToInt32(array[0]);
			SchemaName = array[1];
			ObjectName = array[2];
			Checksum = Convert.FromBase64String(array[3]);
			ParentName = array[4];
			Content = Convert.FromBase64String(array[5]);
			Version = Convert.ToInt32(array[6]);
		}

		/// <summary>
		/// Passes the fields, with Separator between each, in the order the line constructor reads
		/// them back.
		/// </summary>
		public override string ToString()
		{
			return string.Format(ResourceDecryptor.LookupString(29514), ObjectId, VsServiceAccessor.Separator, SchemaName, VsServiceAccessor.Separator, ObjectName, VsServiceAccessor.Separator, Convert.ToBase64String(Checksum), VsServiceAccessor.Separator, ParentName, VsServiceAccessor.Separator, Convert.ToBase64String(Content), VsServiceAccessor.Separator, Version);
		}
	}

	/// <summary>
	/// One reference row. Its cache line starts with RecordTag, which LoadFromCache uses to tell it
	/// apart from object lines.
	/// </summary>
	private class ReferenceRecord
	{
		public static string RecordTag = ResourceDecryptor.LookupString(28871);

		public int ReferenceId;

		public string DatabaseName;

		public string TargetName;

		public byte[] Hash;

		public string Definition;

		public ReferenceRecord()
		{
		}

		public ReferenceRecord(DbDataReader reader)
		{
			ReferenceId = Convert.ToInt32(reader[ResourceDecryptor.LookupString(29537)]);
			DatabaseName = reader[ResourceDecryptor.LookupString(28830)].ToString();
			TargetName = reader[ResourceDecryptor.LookupString(28804)].ToString();
			Hash = (byte[])reader[ResourceDecryptor.LookupString(28851)];
			Definition = reader[ResourceDecryptor.LookupString(28821)].ToString();
		}

		/// <summary>
		/// Field 0 holds RecordTag, so the data fields start at index 1.
		/// </summary>
		public ReferenceRecord(string line)
		{
			string[] array = line.Split(new char[1]
			{
				VsServiceAccessor.Separator
			});
			ReferenceId = Convert.ToInt32(array[1]);
			DatabaseName = array[2];
			TargetName = array[3];
			Hash = Convert.FromBase64String(array[4]);
			Definition = array[5];
		}

		public override string ToString()
		{
			return string.Format(ResourceDecryptor.LookupString(28832), RecordTag, VsServiceAccessor.Separator, ReferenceId, VsServiceAccessor.Separator, DatabaseName, VsServiceAccessor.Separator, TargetName, VsServiceAccessor.Separator, Convert.ToBase64String(Hash), VsServiceAccessor.Separator, Definition);
		}
	}

	/// <summary>
	/// Static, so every ScriptIndex instance shares this lock.
	/// </summary>
	private static readonly object syncRoot = new object();

	private ServerCollection servers;

	private DteHost host;

	private bool isEnabled;

	private IList<ExclusionRule> rules;

	/// <summary>
	/// Lowercased database keys set by Configure. LoadFromDatabase writes a cache file only when
	/// its own lowercased server-and-database key is in this list.
	/// </summary>
	private IList<string> cachedDatabases;

	private string cacheFolder;

	public ServerCollection Servers => servers;

	/// <summary>
	/// Hooks OnSelectionChanged so that changing the editor selection can start indexing.
	/// cacheFolder stays empty until Configure is called, so cache paths are relative until then.
	/// </summary>
	public ScriptIndex(DteHost host)
	{
		this.host = host;
		servers = new ServerCollection();
		rules = new List<ExclusionRule>();
		cachedDatabases = new List<string>();
		cacheFolder = "";
		host.SelectionEvents.AddSelectionHandler(new SelectionEventSink.SelectionHandler(OnSelectionChanged));
	}

	/// <summary>
	/// Replaces one substring, lowercases the result, splits it at every character
	/// Path.GetInvalidFileNameChars returns, rejoins the pieces with a looked-up string, and
	/// appends a looked-up suffix.
	/// </summary>
	public string ToFileName(string name)
	{
		return string.Join(ResourceDecryptor.LookupString(31677), name.Replace(ResourceDecryptor.LookupString(31672), ResourceDecryptor.LookupString(31679)).ToLower().Split(Path.GetInvalidFileNameChars())) + ResourceDecryptor.LookupString(31667);
	}

	public void Configure(IList databases, string folder)
	{
		// Lowercased so the Contains check against the lowercased key in LoadFromDatabase ignores
		// case. OfType drops any items that are not strings.
		cachedDatabases = databases.OfType<string>().Select((string a) => a.ToLower()).ToList();
		cacheFolder = folder;
	}

	public void SetRules(IList<ExclusionRule> exclusionRules)
	{
		rules = exclusionRules;
	}

	/// <summary>
	/// enabled gates both OnSelectionChanged and FindObjects. clear drops every server from the
	/// index.
	/// </summary>
	public void ApplyFlags(bool enabled, bool clear)
	{
		isEnabled = enabled;
		if (clear)
		{
			servers.Clear();
		}
	}

	/// <summary>
	/// Returns an empty result while disabled or before the database has an entry. HasDatabase
	/// already returns true once StartIndexing has reserved the entry, even before loading
	/// finishes.
	/// </summary>
	public IEnumerable<ConnectionDescriptor> FindObjects(string server, string database, string name, bool exact, params string[] parentNames)
	{
		if (!isEnabled || !HasDatabase(server, database))
		{
			return Enumerable.Empty<ConnectionDescriptor>();
		}
		return servers.GetOrAddServer(server).GetOrAddDatabase(database).FindObjects(name, exact, parentNames);
	}

	public bool RegisterConnection(UIConnectionInfo connection)
	{
		return RegisterConnectionForDatabase(connection, null, null);
	}

	/// <summary>
	/// Drops any existing entry first, so StartIndexing loads the database again instead of finding
	/// it already indexed. Returns false when an exclusion rule matches the request.
	/// </summary>
	public bool RegisterConnectionForDatabase(UIConnectionInfo connection, string server, string database)
	{
		AddConnectionForDatabase(connection, server, database);
		ConnectionRequest request = new ConnectionRequest();
		request.TextView = host.Editor.ActiveTextView;
		request.ConnectionInfo = connection;
		request.IsAuto = true;
		request.DatabaseNameValue = server;
		request.OverrideDatabase = database;
		return StartIndexing(request);
	}

	public bool AddConnection(UIConnectionInfo connection)
	{
		return AddConnectionForDatabase(connection, null, null);
	}

	/// <summary>
	/// Blank arguments fall back to the connection's normalized server name and database name.
	/// Removing the entry makes HasDatabase false, so the next selection change on this connection
	/// indexes it again. The server entry is created if it was missing, and the method always
	/// returns true.
	/// </summary>
	public bool AddConnectionForDatabase(UIConnectionInfo connection, string server, string database)
	{
		string serverName = string.IsNullOrEmpty(server) ? Formatter.NormalizeServerName(connection.ServerNameNoDot) : server;
		string databaseName = string.IsNullOrEmpty(database) ? UIConnectionInfoUtil.GetDatabaseName(connection) : database;
		servers.GetOrAddServer(serverName).RemoveDatabase(databaseName);
		return true;
	}

	public bool ClearAll()
	{
		servers.Clear();
		return true;
	}

	public bool RemoveServer(string server)
	{
		servers.RemoveServer(server);
		return true;
	}

	/// <summary>
	/// Returns false and changes nothing when the list is empty. Otherwise it removes each listed
	/// database and drops the server once none remain. Example: a server with databases a and b
	/// keeps b after ["a"], but is removed entirely after ["a","b"].
	/// </summary>
	public bool SetDatabases(string server, IList<string> databases)
	{
		if (databases.Count == 0)
		{
			return false;
		}
		ServerEntry entry = servers.GetOrAddServer(server);
		foreach (string database in databases)
		{
			entry.RemoveDatabase(database);
		}
		if (entry.DatabaseCount == 0)
		{
			servers.RemoveServer(entry.Name);
		}
		return true;
	}

	/// <summary>
	/// The lock covers only the already-indexed check, not StartIndexing. Returns false when
	/// indexing is not started.
	/// </summary>
	private bool OnSelectionChanged(IVsTextView textView)
	{
		if (!isEnabled)
		{
			return false;
		}
		UIConnectionInfo connection = host.Editor.ActiveConnection;
		lock (syncRoot)
		{
			// Skips indexing when there is no connection, the server type is not a known GUID, no
			// database is selected, or the database already has an entry.
			if (connection == null || !SqlHelper.IsKnownGuid(connection.ServerType) || string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(connection)) || HasDatabase(Formatter.NormalizeServerName(connection.ServerNameNoDot), UIConnectionInfoUtil.GetDatabaseName(connection)))
			{
				return false;
			}
		}
		ConnectionRequest request = new ConnectionRequest();
		request.ConnectionInfo = connection;
		request.IsAuto = false;
		return StartIndexing(request);
	}

	/// <summary>
	/// Rules are checked in order, and the first rule that matches both server and database cancels
	/// indexing. Exact rules compare names case-insensitively. Regex rules use the default options,
	/// so they are case-sensitive. An empty DatabasePattern excludes every database on a matching
	/// server.
	/// </summary>
	private bool StartIndexing(ConnectionRequest request)
	{
		foreach (ExclusionRule rule in rules)
		{
			if (rule.IsExactMatch)
			{
				if (rule.ServerPattern.ToLower() != request.GetServerName().ToLower())
				{
					continue;
				}
				if (rule.DatabasePattern.ToLower() == request.GetDatabaseName().ToLower() || rule.DatabasePattern == "")
				{
					return false;
				}
			}
			else
			{
				if (!Regex.IsMatch(request.GetServerName(), rule.ServerPattern))
				{
					continue;
				}
				if (Regex.IsMatch(request.GetDatabaseName(), rule.DatabasePattern) || rule.DatabasePattern == "")
				{
					return false;
				}
			}
		}
		// Reserving the entry before the form runs makes HasDatabase return true, so later
		// selection events do not start a second load of the same database.
		servers.GetOrAddServer(request.GetServerName()).GetOrAddDatabase(request.GetDatabaseName());
		// The form runs DoWork on its worker, with the request passed as the worker argument.
		ProgressForm progressForm = new ProgressForm(new ProgressForm.WorkPredicate(DoWork), ResourceDecryptor.LookupString(31668), true);
		progressForm.Message = ResourceDecryptor.LookupString(31708) + request.BuildKey();
		progressForm.SetWorkerArgument(request);
		progressForm.StartMarquee();
		progressForm.ShowAndRun();
		return true;
	}

	/// <summary>
	/// Payload is the request set by SetWorkerArgument. The "as" cast yields null for any other
	/// type.
	/// </summary>
	private bool DoWork(SqlWorker worker)
	{
		return IndexDatabase(worker.Payload as ConnectionRequest, worker);
	}

	/// <summary>
	/// GetOrAddServer creates an empty ServerEntry for an unknown server as a side effect. Such
	/// entries are left out of NonEmptyServers.
	/// </summary>
	private bool HasDatabase(string server, string database)
	{
		return servers.GetOrAddServer(server).HasDatabase(database);
	}

	private bool IndexDatabase(ConnectionRequest request, SqlWorker worker)
	{
		DatabaseEntry entry = servers.GetOrAddServer(request.GetServerName()).GetOrAddDatabase(request.GetDatabaseName());
		return LoadDatabaseIndex(request, entry, worker);
	}

	/// <summary>
	/// Returns false when the cache file is missing, or when the worker is cancelled, in which case
	/// the store is cleared. A line that fails to parse is logged and skipped. A stream or
	/// decompression failure clears the store and rethrows.
	/// </summary>
	private bool LoadFromCache(DatabaseEntry entry, SqlWorker worker)
	{
		string fileName = ToFileName(entry.server.Name + ResourceDecryptor.LookupString(31686) + entry.Name);
		string path = Path.Combine(cacheFolder, fileName);
		if (!File.Exists(path))
		{
			return false;
		}
		int count = 0;
		// Holds the last object line, so AddObject can tell when consecutive lines move on to a
		// new ObjectId.
		ObjectRecord previous = new ObjectRecord();
		Dictionary<string, ConnectionDescriptor> schemas = new Dictionary<string, ConnectionDescriptor>();
		Dictionary<int, ConnectionDescriptor> objects = new Dictionary<int, ConnectionDescriptor>();
		int line = 1;
		try
		{
			using (FileStream fileStream = File.OpenRead(path))
			{
				using (GZipStream gZipStream = new GZipStream(fileStream, CompressionMode.Decompress))
				{
					using (StreamReader streamReader = new StreamReader(gZipStream))
					{
						while (streamReader.Peek() >= 0)
						{
							if (worker.CancellationPending)
							{
								entry.ClearObjects();
								return false;
							}
							try
							{
								string text = streamReader.ReadLine();
								// Reference lines start with RecordTag followed by Separator.
								// Every other line is parsed as an object record.
								if (text.StartsWith(string.Format(ResourceDecryptor.LookupString(31685), ReferenceRecord.RecordTag, VsServiceAccessor.Separator)))
								{
									ReferenceRecord reference = new ReferenceRecord(text);
									count += AddReference(reference, entry, schemas);
								}
								else
								{
									ObjectRecord record = new ObjectRecord(text);
									count += AddObject(record, previous, entry, schemas, objects);
									previous = record;
								}
								// Reports progress every IntConstants.Get(170) lines. line only
								// advances after a line parses successfully, so skipped lines are
								// not counted.
								if (line % IntConstants.Get(170) == 0)
								{
									worker.Message = ResourceDecryptor.LookupString(31740) + count;
									worker.ReportProgress(worker.Progress);
								}
								line += 1;
							}
							catch (Exception ex)
							{
								TraceLog.LogError(ResourceDecryptor.LookupString(31516), ex.Message, ex);
							}
						}
					}
				}
			}
			entry.RecordCount = count;
		}
		catch
		{
			entry.ClearObjects();
			throw;
		}
		return true;
	}

	/// <summary>
	/// Reads object rows from the first result set and reference rows from the second. When the
	/// database is listed in cachedDatabases, each record is also written as a cache line. If the
	/// load does not complete, whether through cancellation or an exception, the finally block
	/// deletes the partial cache file. Exceptions also clear the store, are logged and are
	/// rethrown.
	/// </summary>
	private bool LoadFromDatabase(ConnectionRequest request, DatabaseEntry entry, SqlWorker worker)
	{
		string query = ResourceDecryptor.LookupString(31505);
		string prefix = "";
		// The prefix is built only when the request carries override names from
		// RegisterConnectionForDatabase.
		if (request.IsDatabaseEmpty())
		{
			prefix = request.BuildKey() + ResourceDecryptor.LookupString(29649);
		}
		query = string.Format(query, prefix);
		int count = 0;
		ObjectRecord previous = new ObjectRecord();
		string key = (entry.server.Name + ResourceDecryptor.LookupString(29655) + entry.Name).ToLower();
		StreamWriter writer = null;
		bool completed = false;
		if (cachedDatabases.Contains(key))
		{
			string fileName = ToFileName(key);
			writer = new StreamWriter(new GZipStream(File.Create(Path.Combine(cacheFolder, fileName)), CompressionMode.Compress));
		}
		Dictionary<string, ConnectionDescriptor> schemas = new Dictionary<string, ConnectionDescriptor>();
		Dictionary<int, ConnectionDescriptor> objects = new Dictionary<int, ConnectionDescriptor>();
		try
		{
			using (SqlConnection connection = SqlHelper.CreateDefaultConnection(request.ConnectionInfo))
			{
				using (SqlCommand command = SqlHelper.CreateCommand(query, connection))
				{
					// Registers the command with the worker for the length of the load. The
					// finally block clears it again.
					worker.SetResource(command);
					command.CommandTimeout = IntConstants.Get(171);
					connection.Open();
					int line = 1;
					SqlDataReader reader = command.ExecuteReader((CommandBehavior)IntConstants.Get(40));
					// Checks for cancellation once after ExecuteReader returns, before any rows
					// are read.
					if (worker.CancellationPending)
					{
						entry.ClearObjects();
						return false;
					}
					while (reader.Read())
					{
						if (worker.CancellationPending)
						{
							entry.ClearObjects();
							return false;
						}
						ObjectRecord record = new ObjectRecord(reader);
						count += AddObject(record, previous, entry, schemas, objects);
						if (writer != null)
						{
							writer.WriteLine(record.ToString());
						}
						previous = record;
						if (line % IntConstants.Get(170) == 0)
						{
							worker.Message = ResourceDecryptor.LookupString(29642) + count;
							worker.ReportProgress(worker.Progress);
						}
						line += 1;
					}
					// The reference rows are read only when the query returns a second result set.
					if (reader.NextResult())
					{
						while (reader.Read())
						{
							if (worker.CancellationPending)
							{
								entry.ClearObjects();
								return false;
							}
							ReferenceRecord reference = new ReferenceRecord(reader);
							count += AddReference(reference, entry, schemas);
							if (writer != null)
							{
								writer.WriteLine(reference.ToString());
							}
						}
					}
				}
			}
			entry.RecordCount = count;
			completed = true;
		}
		catch (Exception ex)
		{
			entry.ClearObjects();
			TraceLog.LogError(ResourceDecryptor.LookupString(29692), ex.Message, ex);
			throw;
		}
		finally
		{
			if (writer != null)
			{
				writer.Dispose();
				if (!completed)
				{
					File.Delete(Path.Combine(cacheFolder, ToFileName(key)));
				}
			}
			worker.SetResource(null);
		}
		return true;
	}

	/// <summary>
	/// Rows for one object must be adjacent, because a new descriptor is created only when ObjectId
	/// differs from the previous row. Each schema name gets one descriptor, marked with the byte
	/// array {1}. Returns the number of descriptors added. Example: the first row of a new schema
	/// with ParentName "col1" adds schema, object and child, giving 3. A following row with the
	/// same ObjectId and "col2" adds 1.
	/// </summary>
	private int AddObject(ObjectRecord record, ObjectRecord previous, DatabaseEntry entry, Dictionary<string, ConnectionDescriptor> schemas, Dictionary<int, ConnectionDescriptor> objects)
	{
		int count = 0;
		if (record.ObjectId != previous.ObjectId)
		{
			if (!schemas.ContainsKey(record.SchemaName))
			{
				ConnectionDescriptor schema = new ConnectionDescriptor(record.SchemaName, new byte[1] { 1 });
				schemas.Add(record.SchemaName, schema);
				entry.AddObject(schema.Name, schema);
				count += 1;
			}
			ConnectionDescriptor item = new ConnectionDescriptor(record.ObjectName, record.Checksum);
			schemas[record.SchemaName].AddChild(item);
			entry.AddObject(item.Name, item);
			objects[record.ObjectId] = item;
			count += 1;
		}
		if (record.ParentName != "")
		{
			ConnectionDescriptor child = new ConnectionDescriptor(record.ParentName, record.Content, record.Version);
			entry.AddObject(child.Name, child);
			objects[record.ObjectId].AddChild(child);
			count += 1;
		}
		return count;
	}

	/// <summary>
	/// Parses Definition as a multipart name and returns 0 when parsing yields no name, so the
	/// record is skipped. The reference is filed under a group descriptor keyed by its
	/// DatabaseName, in the same dictionary that holds schema names. Server and database parts fall
	/// back to this entry's names, and missing schema and base parts become empty. The method
	/// returns 1 even when it also creates the group descriptor.
	/// </summary>
	private int AddReference(ReferenceRecord reference, DatabaseEntry entry, Dictionary<string, ConnectionDescriptor> schemas)
	{
		TSqlParser parser = Formatter.CreateParser(false);
		IList<ParseError> errors = null;
		SchemaObjectName name = null;
		using (StringReader stringReader = new StringReader(reference.Definition))
		{
			name = parser.ParseSchemaObjectName(stringReader, out errors);
			if (name == null)
			{
				return 0;
			}
		}
		if (!schemas.ContainsKey(reference.DatabaseName))
		{
			ConnectionDescriptor schema = new ConnectionDescriptor(reference.DatabaseName, new byte[1] { 1 });
			schemas.Add(reference.DatabaseName, schema);
			entry.AddObject(schema.Name, schema);
		}
		string serverName = name.ServerIdentifier != null ? name.ServerIdentifier.Value : entry.server.Name;
		string databaseName = name.DatabaseIdentifier != null ? name.DatabaseIdentifier.Value : entry.Name;
		string schemaName = name.SchemaIdentifier != null ? name.SchemaIdentifier.Value : "";
		string baseName = name.BaseIdentifier != null ? name.BaseIdentifier.Value : "";
		ObjectReference item = new ObjectReference(reference.TargetName, reference.Hash, -1, serverName, databaseName, schemaName, baseName);
		entry.AddObject(item.Name, item);
		schemas[reference.DatabaseName].AddChild(item);
		return 1;
	}
}
