/*
 * Keeps an in-memory tree of schema objects for each server and database, used for IntelliSense
 * lookups. It is filled either from a gzip cache file or from a query against the server, and
 * every level is keyed by lower-cased name. A text view change or an explicit registration builds
 * a ConnectionRequest. StartLoading checks the request against the exclusion rules, adds an empty
 * database entry and runs OnLoadTask inside a progress form, which reaches LoadRequest on the
 * worker. The loaders turn each row or line into a SchemaRecord or ObjectRecord and hang the
 * resulting nodes under per-name base nodes through AddSchemaRecord and AddObjectRecord.
 * GetObjects answers lookups only while caching is enabled and the database entry exists.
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

public partial class IntelliSenseCache
{
	/// <summary>
	/// Static lock that serialises the cached-database check in OnTextViewChanged across instances.
	/// </summary>
	private static readonly object s_SyncRoot = new object();

	/// <summary>
	/// Root of the store; Servers hands out this same instance, so clearing through it affects
	/// every lookup here.
	/// </summary>
	private IntelliSenseCache.ServerCache m_Cache;

	private readonly VisualStudioAddIn m_package;

	/// <summary>
	/// While false, GetObjects returns nothing and text view changes start no load; set through
	/// Configure.
	/// </summary>
	private bool m_CacheEnabled;

	/// <summary>
	/// Exclusion rules checked by StartLoading; a matching rule keeps a server or database from
	/// being loaded.
	/// </summary>
	private IList<SearchRule> m_Matchers;

	/// <summary>
	/// Lower-cased "server-database" keys whose objects LoadFromServer also writes to a cache file.
	/// </summary>
	private IList<string> m_CachedDatabases;

	/// <summary>
	/// Folder combined with ToCacheFileName results for both reading and writing; while it is
	/// empty, Path.Combine yields the bare file name.
	/// </summary>
	private string m_CacheLocation;

	/// <summary>
	/// Creates the cache and listens for text view changes of the add-in.
	/// </summary>
	/// <param name="package"></param>
	public IntelliSenseCache(VisualStudioAddIn package)
	{
		this.m_package = package;
		// Every collection starts empty rather than null, so the rule loop and the lookups work
		// before any setter has run.
		this.m_Matchers = new List<SearchRule>();
		this.m_CacheLocation = "";
		this.m_CachedDatabases = new List<string>();
		// The store must exist before the selection callback is registered, since
		// OnTextViewChanged reads it.
		this.m_Cache = new IntelliSenseCache.ServerCache();
		package.SelectionEvents.AddCallback(new SelectionWatcher.ViewCallback(this.OnTextViewChanged));
	}

	/// <summary>
	/// Return the cache, you can use this to clear the cache.
	/// </summary>
	public IntelliSenseCache.ServerCache Servers
	{
		get
		{
			return this.m_Cache;
		}
	}

	/// <summary>
	/// Replaces backslashes with "~", lower-cases the text and turns each character invalid in a
	/// file name into "_". For example "SRV\SQL01-Sales" becomes "srv~sql01-sales.sql" and "a:b"
	/// becomes "a_b.sql". The content is gzip-compressed text despite the extension.
	/// </summary>
	public string ToCacheFileName(string input)
	{
		string text = input.Replace("\\", "~").ToLower();
		return string.Join("_", text.Split(Path.GetInvalidFileNameChars())) + ".sql";
	}

	/// <summary>
	/// Assign the databases that are written to cache files and the folder that holds these files.
	/// </summary>
	/// <param name="List"></param>
	/// <param name="CacheLoc"></param>
	public void SetCacheFolder(IList List, string CacheLoc)
	{
		// Entries are lower-cased to match the lower-cased key built in LoadFromServer; items that
		// are not strings are dropped by OfType.
		this.m_CachedDatabases = (from x in List.OfType<string>()
			select x.ToLower()).ToList<string>();
		this.m_CacheLocation = CacheLoc;
	}

	public void SetRules(IList<SearchRule> matchers)
	{
		// The list is kept by reference, so later changes to it affect StartLoading directly.
		this.m_Matchers = matchers;
	}

	public void Configure(bool enabled, bool clearCache)
	{
		this.m_CacheEnabled = enabled;
		// Clearing drops every server, so each database loads again on its next trigger.
		if (clearCache)
		{
			this.m_Cache.Clear();
		}
	}

	public IEnumerable<TreeNode2> GetObjects(string serverName, string databaseName, string key, bool prefix, params string[] parents)
	{
		// The database check goes through GetOrAddServer, so asking about an unknown server leaves
		// an empty server entry behind; NonEmptyServers hides such entries.
		if (!this.m_CacheEnabled || !this.ContainsDatabase(serverName, databaseName))
		{
			return Enumerable.Empty<TreeNode2>();
		}
		return this.m_Cache.GetOrAddServer(serverName).GetOrAddDatabase(databaseName).FindObjects(key, prefix, parents);
	}

	public bool RegisterConnection(UIConnectionInfo connectionInfo)
	{
		return this.RegisterConnectionWithName(connectionInfo, null, null);
	}

	public bool RegisterConnectionWithName(UIConnectionInfo connectionInfo, string localServerName, string localDatabaseName)
	{
		// Drops any cached objects first so the load starts from an empty entry. If a rule then
		// blocks loading, the entry stays removed and false is returned.
		this.RegisterDatabase(connectionInfo, localServerName, localDatabaseName);
		// The override server name goes into Database and the override database name into
		// FallbackDatabase, which is the pairing GetServerName and GetDatabaseName read back.
		IntelliSenseCache.ConnectionRequest request = new IntelliSenseCache.ConnectionRequest
		{
			TextView = this.m_package.SolutionEvents.ActiveTextView,
			ConnectionInfo = connectionInfo,
			ForceRefresh = true,
			Database = localServerName,
			FallbackDatabase = localDatabaseName
		};
		return this.StartLoading(request);
	}

	public bool RegisterServer(UIConnectionInfo connectionInfo)
	{
		// With no overrides, the database named by the connection itself is dropped from its
		// server.
		return this.RegisterDatabase(connectionInfo, null, null);
	}

	/// <summary>
	/// Drops the cached objects of a database so that they are loaded again.
	/// </summary>
	/// <param name="connectionInfo"></param>
	/// <param name="localServerName"></param>
	/// <param name="localDatabaseName"></param>
	/// <returns></returns>
	public bool RegisterDatabase(UIConnectionInfo connectionInfo, string localServerName, string localDatabaseName)
	{
		// Non-empty override names win; otherwise the names come from the connection, the same way
		// ConnectionRequest derives them.
		string serverName = string.IsNullOrEmpty(localServerName) ? AppUtilities.ReplaceLocalhost(connectionInfo.ServerNameNoDot) : localServerName;
		string databaseName = string.IsNullOrEmpty(localDatabaseName) ? UIConnectionInfoUtil.GetDatabaseName(connectionInfo) : localDatabaseName;
		// Removing a database that is not cached does nothing, but the server entry is created if
		// missing.
		this.m_Cache.GetOrAddServer(serverName).RemoveDatabase(databaseName);
		return true;
	}

	/// <summary>
	/// Refresh process.
	/// </summary>
	/// <returns></returns>
	public bool ClearServers()
	{
		this.m_Cache.Clear();
		return true;
	}

	/// <summary>
	/// Purge a certain server and everything associated with the cache if it exists.
	/// </summary>
	/// <param name="serverName"></param>
	/// <returns></returns>
	public bool RemoveServer(string serverName)
	{
		// Names are compared lower-cased, so any casing removes the entry.
		this.m_Cache.RemoveServer(serverName);
		return true;
	}

	/// <summary>
	/// Drops the given databases of a server, and the server itself once it holds no database.
	/// </summary>
	/// <param name="serverName"></param>
	/// <param name="databases"></param>
	/// <returns></returns>
	public bool RegisterObjects(string serverName, IList<string> databases)
	{
		// An empty list returns false without touching the store.
		if (databases.Count == 0)
		{
			return false;
		}
		// GetOrAddServer may create the server here; the check below then removes it again once it
		// holds no databases.
		IntelliSenseCache.ServerInfo server = this.m_Cache.GetOrAddServer(serverName);
		foreach (string database in databases)
		{
			server.RemoveDatabase(database);
		}
		if (server.DatabaseCount == 0)
		{
			this.m_Cache.RemoveServer(server.Name);
		}
		return true;
	}

	private bool OnTextViewChanged(IVsTextView textView)
	{
		if (!this.m_CacheEnabled)
		{
			return false;
		}
		UIConnectionInfo connectionInfo = this.m_package.SolutionEvents.ActiveConnection;
		// Only the checks run under s_SyncRoot; the load itself starts outside the lock.
		lock (s_SyncRoot)
		{
			// Nothing is loaded without an active connection, for a server type that
			// SqlHelper.IsSpecialGuid rejects, without a database name, or when the database
			// already has an entry. StartLoading adds that entry before loading, so returning to a
			// view on the same database does not start a second load.
			if (connectionInfo == null || !SqlHelper.IsSpecialGuid(connectionInfo.ServerType) || string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(connectionInfo)) || this.ContainsDatabase(AppUtilities.ReplaceLocalhost(connectionInfo.ServerNameNoDot), UIConnectionInfoUtil.GetDatabaseName(connectionInfo)))
			{
				return false;
			}
		}
		// No overrides are set, so both names come from the connection.
		IntelliSenseCache.ConnectionRequest request = new IntelliSenseCache.ConnectionRequest
		{
			ConnectionInfo = connectionInfo,
			ForceRefresh = false
		};
		return this.StartLoading(request);
	}

	private bool StartLoading(IntelliSenseCache.ConnectionRequest request)
	{
		// A rule with IsEnabled true is applied as two regular expressions: Pattern against the
		// server and Replacement against the database. Any other rule is compared as plain text,
		// ignoring case. An empty Replacement matches every database of the server, e.g. Pattern
		// "^dev" skips all databases on "dev01". The first match returns false.
		foreach (SearchRule rule in this.m_Matchers)
		{
			if (rule.IsEnabled)
			{
				if (Regex.IsMatch(request.GetServerName(), rule.Pattern) && (Regex.IsMatch(request.GetDatabaseName(), rule.Replacement) || rule.Replacement == ""))
				{
					return false;
				}
			}
			else if (rule.Pattern.ToLower() == request.GetServerName().ToLower() && (rule.Replacement.ToLower() == request.GetDatabaseName().ToLower() || rule.Replacement == ""))
			{
				return false;
			}
		}
		// The empty entry is registered before loading starts; this makes ContainsDatabase true
		// for later view changes and lets GetObjects see the database while it fills.
		this.m_Cache.GetOrAddServer(request.GetServerName()).GetOrAddDatabase(request.GetDatabaseName());
		ProgressForm progressForm = new ProgressForm(new ProgressForm.TaskCallback(this.OnLoadTask), "IntelliSense", true)
		{
			DetailText = "Loading " + request.Describe()
		};
		// OnLoadTask takes its request from worker.Argument.
		progressForm.SetResult(request);
		progressForm.ShowMarquee();
		progressForm.ShowAndRun();
		return true;
	}

	private bool OnLoadTask(DatabaseWorker worker)
	{
		// The as-cast yields null when Argument is not a ConnectionRequest, and that null is
		// passed on unchanged.
		IntelliSenseCache.ConnectionRequest request = worker.Argument as IntelliSenseCache.ConnectionRequest;
		return this.LoadRequest(request, worker);
	}

	private bool ContainsDatabase(string serverName, string databaseName)
	{
		// Side effect: creates an empty entry for an unknown server.
		return this.m_Cache.GetOrAddServer(serverName).ContainsDatabase(databaseName);
	}

	private bool LoadRequest(IntelliSenseCache.ConnectionRequest request, DatabaseWorker worker)
	{
		// Uses the same names as StartLoading, so the entry registered there is the one filled
		// here.
		IntelliSenseCache.DatabaseInfo database = this.m_Cache.GetOrAddServer(request.GetServerName()).GetOrAddDatabase(request.GetDatabaseName());
		return this.LoadDatabase(request, database, worker);
	}

	/// <summary>
	/// Load the objects of a database from its compressed cache file.
	/// </summary>
	/// <param name="database"></param>
	/// <param name="worker"></param>
	/// <returns></returns>
	private bool LoadFromCacheFile(IntelliSenseCache.DatabaseInfo database, DatabaseWorker worker)
	{
		// ToCacheFileName lower-cases the "server-database" text, so this yields the same file
		// LoadFromServer writes, whatever the casing.
		string fileName = this.ToCacheFileName(database.server.Name + "-" + database.Name);
		string file = Path.Combine(this.m_CacheLocation, fileName);
		// A missing file returns false without changing the database entry.
		if (!File.Exists(file))
		{
			return false;
		}
		int num = 0;
		// lastRecord lets AddSchemaRecord tell whether a line continues the previous object or
		// starts a new one.
		IntelliSenseCache.SchemaRecord lastRecord = new IntelliSenseCache.SchemaRecord();
		// dictionaryBase maps a name to its base node and dictionaryObject maps an Id to its
		// object node; both live only for this load.
		Dictionary<string, TreeNode2> dictionaryBase = new Dictionary<string, TreeNode2>();
		Dictionary<int, TreeNode2> dictionaryObject = new Dictionary<int, TreeNode2>();
		int lineNumber = 1;
		try
		{
			using (FileStream fileStream = File.OpenRead(file))
			{
				using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Decompress))
				{
					using (StreamReader streamReader = new StreamReader(gzipStream))
					{
						while (streamReader.Peek() >= 0)
						{
							// Cancelling discards the nodes added so far and returns false;
							// ObjectCount keeps its previous value.
							if (worker.CancellationPending)
							{
								database.ResetObjects();
								return false;
							}
							try
							{
								string text = streamReader.ReadLine();
								// Object lines start with "OBJ" and the separator, while schema
								// lines start with a numeric Id, so the two kinds cannot be
								// confused.
								if (text.StartsWith(IntelliSenseCache.ObjectRecord.Separator + ServiceLocator.Separator))
								{
									IntelliSenseCache.ObjectRecord objectRecord = new IntelliSenseCache.ObjectRecord(text);
									num += this.AddObjectRecord(objectRecord, database, dictionaryBase);
								}
								else
								{
									IntelliSenseCache.SchemaRecord schemaRecord = new IntelliSenseCache.SchemaRecord(text);
									// Rows of one object must be adjacent, because only the
									// previous record's Id is compared.
									num += this.AddSchemaRecord(schemaRecord, lastRecord, database, dictionaryBase, dictionaryObject);
									lastRecord = schemaRecord;
								}
								if (lineNumber % 170 == 0)
								{
									worker.CommandText = "Added: " + num.ToString();
									worker.ReportProgress(worker.ProgressPercent);
								}
								// lineNumber advances only when a line parses, so failed lines do
								// not count toward the 170 step.
								lineNumber++;
							}
							catch (Exception ex)
							{
								// A bad line is logged and skipped, and reading continues with the
								// next one.
								DiagnosticsLog.LogException("Error Loading", ex.Message, ex);
							}
						}
					}
				}
			}
			// ObjectCount is the total of nodes reported by the Add methods, not the number of
			// lines.
			database.ObjectCount = num;
		}
		catch
		{
			// Any error outside a single line, such as a damaged gzip stream, empties the objects
			// and is rethrown.
			database.ResetObjects();
			throw;
		}
		return true;
	}

	/// <summary>
	/// Load the objects of a database by querying the server, optionally writing them to the cache file.
	/// </summary>
	/// <param name="request"></param>
	/// <param name="database"></param>
	/// <param name="worker"></param>
	/// <returns></returns>
	private bool LoadFromServer(IntelliSenseCache.ConnectionRequest request, IntelliSenseCache.DatabaseInfo database, DatabaseWorker worker)
	{
		string query = "";
		string prefix = "";
		if (request.HasDatabaseName())
		{
			// With override names the prefix becomes "[server].[database].", otherwise it stays
			// empty.
			prefix = request.Describe() + ".";
		}
		query = string.Format(query, prefix);
		string key = (database.server.Name + "-" + database.Name).ToLower();
		IntelliSenseCache.SchemaRecord lastRecord = new IntelliSenseCache.SchemaRecord();
		int num = 0;
		StreamWriter streamWriter = null;
		string cacheFile = null;
		bool completed = false;
		// A cache file is written only for keys listed through SetCacheFolder; File.Create
		// replaces any existing file of that name.
		if (this.m_CachedDatabases.Contains(key))
		{
			string fileName = this.ToCacheFileName(key);
			cacheFile = Path.Combine(this.m_CacheLocation, fileName);
			streamWriter = new StreamWriter(new GZipStream(File.Create(cacheFile), CompressionMode.Compress));
		}
		Dictionary<string, TreeNode2> dictionaryBase = new Dictionary<string, TreeNode2>();
		Dictionary<int, TreeNode2> dictionaryObject = new Dictionary<int, TreeNode2>();
		try
		{
			using (SqlConnection sqlConnection = SqlHelper.BuildConnectionFromInfo(request.ConnectionInfo))
			{
				using (SqlCommand sqlCommand = SqlHelper.CreateCommand(query, sqlConnection))
				{
					// The worker holds the command during the load; the finally block clears it on
					// every exit.
					worker.SetConnection(sqlCommand);
					// CommandTimeout is measured in seconds.
					sqlCommand.CommandTimeout = 374;
					sqlConnection.Open();
					int lineNumber = 1;
					SqlDataReader sqlDataReader = sqlCommand.ExecuteReader(CommandBehavior.CloseConnection);
					// Cancellation is checked once after the query returns and then before each
					// row. Each cancel path resets the objects and returns false, and the finally
					// block deletes the partial cache file.
					if (worker.CancellationPending)
					{
						database.ResetObjects();
						return false;
					}
					while (sqlDataReader.Read())
					{
						if (worker.CancellationPending)
						{
							database.ResetObjects();
							return false;
						}
						IntelliSenseCache.SchemaRecord schemaRecord = new IntelliSenseCache.SchemaRecord(sqlDataReader);
						// Rows are added and written in the same order, so reading the file later
						// rebuilds the same tree.
						num += this.AddSchemaRecord(schemaRecord, lastRecord, database, dictionaryBase, dictionaryObject);
						if (streamWriter != null)
						{
							streamWriter.WriteLine(schemaRecord.ToString());
						}
						lastRecord = schemaRecord;
						if (lineNumber % 170 == 0)
						{
							worker.CommandText = "Added: " + num.ToString();
							worker.ReportProgress(worker.ProgressPercent);
						}
						lineNumber++;
					}
					// The second result set holds object rows; without it only schema rows are
					// loaded.
					if (sqlDataReader.NextResult())
					{
						while (sqlDataReader.Read())
						{
							if (worker.CancellationPending)
							{
								database.ResetObjects();
								return false;
							}
							IntelliSenseCache.ObjectRecord objectRecord = new IntelliSenseCache.ObjectRecord(sqlDataReader);
							num += this.AddObjectRecord(objectRecord, database, dictionaryBase);
							if (streamWriter != null)
							{
								streamWriter.WriteLine(objectRecord.ToString());
							}
						}
					}
				}
			}
			// completed is set only after both result sets are read.
			database.ObjectCount = num;
			completed = true;
		}
		catch (Exception ex)
		{
			// On failure the objects are reset and the error is logged and rethrown; the finally
			// block still runs.
			database.ResetObjects();
			DiagnosticsLog.LogException("Object Load On", ex.Message, ex);
			throw;
		}
		finally
		{
			if (streamWriter != null)
			{
				// Disposing flushes and closes the gzip stream, which must happen before the file
				// can be deleted.
				streamWriter.Dispose();
			}
			// A cancelled or failed load deletes its file so LoadFromCacheFile never reads a
			// partial one.
			if (!completed && cacheFile != null)
			{
				File.Delete(cacheFile);
			}
			worker.SetConnection(null);
		}
		return true;
	}

	/// <summary>
	/// Returns how many nodes it added. When the Id differs from the previous record, a base node
	/// named record.Name is created once per load, then an object node named record.Schema with
	/// record.Data is added under it. A non-empty Signature adds a child to that object. Example on
	/// a fresh load: rows (5, "Orders", "dbo", "c1") then (5, "Orders", "dbo", "c2") return 3 then
	/// 1.
	/// </summary>
	private int AddSchemaRecord(IntelliSenseCache.SchemaRecord record, IntelliSenseCache.SchemaRecord lastRecord, IntelliSenseCache.DatabaseInfo database, Dictionary<string, TreeNode2> dictionaryBase, Dictionary<int, TreeNode2> dictionaryObject)
	{
		int result = 0;
		if (record.Id != lastRecord.Id)
		{
			if (!dictionaryBase.ContainsKey(record.Name))
			{
				TreeNode2 baseNode = new TreeNode2(record.Name, new byte[]
				{
					1
				});
				dictionaryBase.Add(record.Name, baseNode);
				database.AddObject(baseNode.Name, baseNode);
				result++;
			}
			TreeNode2 objectNode = new TreeNode2(record.Schema, record.Data);
			database.AddObject(objectNode.Name, objectNode);
			dictionaryObject[record.Id] = objectNode;
			// Several Ids may share one Name, so one base node can collect several object nodes.
			dictionaryBase[record.Name].AddChild(objectNode);
			result++;
		}
		if (record.Signature != "")
		{
			TreeNode2 signatureNode = new TreeNode2(record.Signature, record.Payload, record.Count);
			// Needs an earlier record with this Id to have started the object in dictionaryObject.
			dictionaryObject[record.Id].AddChild(signatureNode);
			database.AddObject(signatureNode.Name, signatureNode);
			result++;
		}
		return result;
	}

	private int AddObjectRecord(IntelliSenseCache.ObjectRecord record, IntelliSenseCache.DatabaseInfo database, Dictionary<string, TreeNode2> dictionaryBase)
	{
		// The record's Text is parsed as a schema object name. If parsing yields null, nothing is
		// added (not even the base node) and 0 is returned; the parse errors in list are not
		// inspected.
		TSqlParser parser = AppUtilities.CreateSqlParser(false);
		IList<ParseError> list = null;
		SchemaObjectName schemaObjectName = null;
		using (StringReader stringReader = new StringReader(record.Text))
		{
			schemaObjectName = parser.ParseSchemaObjectName(stringReader, out list);
			if (schemaObjectName == null)
			{
				return 0;
			}
		}
		// A base node created here is not counted; success always returns 1.
		if (!dictionaryBase.ContainsKey(record.Name))
		{
			TreeNode2 baseNode = new TreeNode2(record.Name, new byte[]
			{
				1
			});
			dictionaryBase.Add(record.Name, baseNode);
			database.AddObject(baseNode.Name, baseNode);
		}
		string text = record.Schema;
		byte[] array = record.Data;
		int num = -1;
		// Missing name parts default as follows: server and database to the ones owning this
		// entry, schema and base name to empty text. For "dbo.Orders" this gives this server, this
		// database, "dbo" and "Orders".
		string text2 = (schemaObjectName.ServerIdentifier == null) ? database.server.Name : schemaObjectName.ServerIdentifier.Value;
		string text3 = (schemaObjectName.DatabaseIdentifier == null) ? database.Name : schemaObjectName.DatabaseIdentifier.Value;
		string text4 = (schemaObjectName.SchemaIdentifier == null) ? "" : schemaObjectName.SchemaIdentifier.Value;
		string text5 = (schemaObjectName.BaseIdentifier == null) ? "" : schemaObjectName.BaseIdentifier.Value;
		// The node takes the record's Schema and Data, with -1 as its third argument.
		LabeledNode labeledNode = new LabeledNode(text, array, num, text2, text3, text4, text5);
		dictionaryBase[record.Name].AddChild(labeledNode);
		database.AddObject(labeledNode.Name, labeledNode);
		return 1;
	}

	/// <summary>
	/// Cache of servers. The server's name is not case-sensitive.
	/// </summary>
	public class ServerCache
	{
		/// <summary>
		/// Keyed by lower-cased name; each ServerInfo keeps the name as first given.
		/// </summary>
		private Dictionary<string, IntelliSenseCache.ServerInfo> m_ServerList = new Dictionary<string, IntelliSenseCache.ServerInfo>();

		public int Count
		{
			get
			{
				return this.m_ServerList.Count;
			}
		}

		/// <summary>
		/// Only returns the servers containing at least one database.
		/// </summary>
		public IEnumerable<IntelliSenseCache.ServerInfo> NonEmptyServers
		{
			get
			{
				// Empty entries left behind by GetOrAddServer lookups are filtered out here.
				return this.m_ServerList.Values.Where((IntelliSenseCache.ServerInfo item) => item.Databases.Count<IntelliSenseCache.DatabaseInfo>() > 0).AsEnumerable<IntelliSenseCache.ServerInfo>();
			}
		}

		/// <summary>
		/// The first caller's casing becomes the stored Name; "SRV" and "srv" return the same
		/// entry.
		/// </summary>
		public IntelliSenseCache.ServerInfo GetOrAddServer(string server)
		{
			string text = server.ToLower();
			if (this.m_ServerList.ContainsKey(text))
			{
				return this.m_ServerList[text];
			}
			IntelliSenseCache.ServerInfo serverInfo = new IntelliSenseCache.ServerInfo(server);
			serverInfo.owner = this;
			this.m_ServerList[text] = serverInfo;
			return serverInfo;
		}

		public void RemoveServer(string server)
		{
			this.m_ServerList.Remove(server.ToLower());
		}

		public void Clear()
		{
			this.m_ServerList.Clear();
		}
	}

	/// <summary>
	/// Represents a database server. Contains a collection of databases.
	/// </summary>
	public class ServerInfo
	{
		/// <summary>
		/// Set by ServerCache.GetOrAddServer.
		/// </summary>
		internal IntelliSenseCache.ServerCache owner;

		public readonly string Name;

		/// <summary>
		/// Keyed by lower-cased database name.
		/// </summary>
		private Dictionary<string, IntelliSenseCache.DatabaseInfo> m_DatabaseList = new Dictionary<string, IntelliSenseCache.DatabaseInfo>();

		internal ServerInfo(string server)
		{
			this.Name = server;
		}

		public int DatabaseCount
		{
			get
			{
				return this.m_DatabaseList.Count;
			}
		}

		public IEnumerable<IntelliSenseCache.DatabaseInfo> Databases
		{
			get
			{
				return this.m_DatabaseList.Values.AsEnumerable<IntelliSenseCache.DatabaseInfo>();
			}
		}

		public bool ContainsDatabase(string name)
		{
			return this.m_DatabaseList.ContainsKey(name.ToLower());
		}

		public IntelliSenseCache.DatabaseInfo GetOrAddDatabase(string database)
		{
			string text = database.ToLower();
			if (this.m_DatabaseList.ContainsKey(text))
			{
				return this.m_DatabaseList[text];
			}
			IntelliSenseCache.DatabaseInfo databaseInfo = new IntelliSenseCache.DatabaseInfo(database);
			// The loaders read server.Name through this link to build cache keys and default name
			// parts.
			databaseInfo.server = this;
			this.m_DatabaseList[text] = databaseInfo;
			return databaseInfo;
		}

		public void RemoveDatabase(string name)
		{
			this.m_DatabaseList.Remove(name.ToLower());
		}
	}

	/// <summary>
	/// Represents the cached objects of a single database. The object keys are not case-sensitive.
	/// </summary>
	public class DatabaseInfo
	{
		public readonly string Name;

		/// <summary>
		/// Replaced wholesale by ResetObjects rather than emptied.
		/// </summary>
		private ObjectStore<TreeNode2> m_References;

		internal IntelliSenseCache.ServerInfo server;

		private bool m_IsLoaded;

		/// <summary>
		/// Number of nodes reported by the last completed load; ResetObjects leaves it unchanged.
		/// </summary>
		private int m_ObjectCount;

		internal DatabaseInfo(string name)
		{
			this.Name = name;
			this.m_References = new ObjectStore<TreeNode2>();
		}

		public bool IsLoaded
		{
			get
			{
				return this.m_IsLoaded;
			}
			set
			{
				this.m_IsLoaded = value;
			}
		}

		public int ObjectCount
		{
			get
			{
				return this.m_ObjectCount;
			}
			set
			{
				this.m_ObjectCount = value;
			}
		}

		/// <summary>
		/// Only the object store is replaced; Name, the server link, IsLoaded and ObjectCount keep
		/// their values.
		/// </summary>
		internal void ResetObjects()
		{
			this.m_References = new ObjectStore<TreeNode2>();
		}

		internal void AddObject(string key, TreeNode2 value)
		{
			// Keys are lower-cased, so FindObjects matches them whatever the casing.
			this.m_References.Add(key.ToLower(), value);
		}

		/// <summary>
		/// Matches are narrowed by each entry of parents in turn, always against the node's
		/// immediate parent name, ignoring case. A step that would leave no match ends the
		/// narrowing, so the last non-empty set is returned. Example: parents "Orders" then "Sales"
		/// return the children of "Orders".
		/// </summary>
		internal IEnumerable<TreeNode2> FindObjects(string key, bool passToken, params string[] parents)
		{
			IEnumerable<TreeNode2> enumerable = this.m_References.Find(key.ToLower(), passToken);
			if (!enumerable.Any<TreeNode2>())
			{
				return enumerable;
			}
			for (int i = 0; i < parents.Length; i++)
			{
				string parentName = parents[i];
				// parentName is declared inside the loop, so each lazy filter keeps its own name.
				IEnumerable<TreeNode2> filtered = enumerable.Where((TreeNode2 node) => node.Parent != null && node.Parent.Name.ToLower() == parentName.ToLower());
				if (!filtered.Any<TreeNode2>())
				{
					break;
				}
				enumerable = filtered;
			}
			return enumerable;
		}
	}

	/// <summary>
	/// One row of the first result set, or one cache line not starting with "OBJ": Id, base name,
	/// schema text, binary data, optional signature, payload and a count.
	/// </summary>
	private class SchemaRecord
	{
		public int Id;

		public string Name;

		public string Schema;

		public byte[] Data;

		public string Signature;

		public byte[] Payload;

		public int Count;

		public SchemaRecord()
		{
		}

		public SchemaRecord(DbDataReader reader)
		{
			this.Id = Convert.ToInt32(reader["Id"]);
			this.Name = reader["Name"].ToString();
			this.Schema = reader["Schema"].ToString();
			// Data and Payload must be binary; a database null fails the cast.
			this.Data = (byte[])reader["Data"];
			this.Signature = reader["Signature"].ToString();
			this.Payload = (byte[])reader["Payload"];
			this.Count = Convert.ToInt32(reader["Count"]);
		}

		/// <summary>
		/// Convert known string format to the record.
		/// </summary>
		/// <param name="row"></param>
		public SchemaRecord(string row)
		{
			// Expects the seven fields written by ToString, in the same order, with Data and
			// Payload in Base64. Text fields must not contain the separator, or the fields shift.
			string[] array = row.Split(new char[]
			{
				ServiceLocator.Separator
			});
			this.Id = Convert.ToInt32(array[0]);
			this.Name = array[1];
			this.Schema = array[2];
			this.Data = Convert.FromBase64String(array[3]);
			this.Signature = array[4];
			this.Payload = Convert.FromBase64String(array[5]);
			this.Count = Convert.ToInt32(array[6]);
		}

		/// <summary>
		/// Convert to known format
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Seven fields joined by six separators: Id, Name, Schema, Data, Signature, Payload
			// and Count.
			object[] array = new object[13];
			array[0] = this.Id;
			array[1] = ServiceLocator.Separator;
			array[2] = this.Name;
			array[3] = ServiceLocator.Separator;
			array[4] = this.Schema;
			array[5] = ServiceLocator.Separator;
			array[6] = Convert.ToBase64String(this.Data);
			array[7] = ServiceLocator.Separator;
			array[8] = this.Signature;
			array[9] = ServiceLocator.Separator;
			array[10] = Convert.ToBase64String(this.Payload);
			array[11] = ServiceLocator.Separator;
			array[12] = this.Count;
			return string.Concat(array);
		}
	}

	/// <summary>
	/// One row of the second result set, or one cache line starting with "OBJ": Id, base name,
	/// schema, binary data and the name text that AddObjectRecord parses.
	/// </summary>
	private class ObjectRecord
	{
		/// <summary>
		/// Marker that LoadFromCacheFile tests to tell object lines from schema lines.
		/// </summary>
		public static string Separator = "OBJ";

		public int Id;

		public string Name;

		public string Schema;

		public byte[] Data;

		public string Text;

		public ObjectRecord()
		{
		}

		public ObjectRecord(DbDataReader reader)
		{
			this.Id = Convert.ToInt32(reader["Id"]);
			this.Name = reader["Name"].ToString();
			this.Schema = reader["Schema"].ToString();
			this.Data = (byte[])reader["Data"];
			this.Text = reader["Text"].ToString();
		}

		/// <summary>
		/// Convert known string format to the record.
		/// </summary>
		/// <param name="row"></param>
		public ObjectRecord(string row)
		{
			// Field 0 is the "OBJ" marker and is skipped; the rest follow the order written by
			// ToString.
			string[] array = row.Split(new char[]
			{
				ServiceLocator.Separator
			});
			this.Id = Convert.ToInt32(array[1]);
			this.Name = array[2];
			this.Schema = array[3];
			this.Data = Convert.FromBase64String(array[4]);
			this.Text = array[5];
		}

		/// <summary>
		/// Convert to known format
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The marker, then Id, Name, Schema, Base64 Data and Text, joined by the separator.
			object[] array = new object[11];
			array[0] = IntelliSenseCache.ObjectRecord.Separator;
			array[1] = ServiceLocator.Separator;
			array[2] = this.Id;
			array[3] = ServiceLocator.Separator;
			array[4] = this.Name;
			array[5] = ServiceLocator.Separator;
			array[6] = this.Schema;
			array[7] = ServiceLocator.Separator;
			array[8] = Convert.ToBase64String(this.Data);
			array[9] = ServiceLocator.Separator;
			array[10] = this.Text;
			return string.Concat(array);
		}
	}

	/// <summary>
	/// Describes a request to load the objects of a database.
	/// </summary>
	private class ConnectionRequest
	{
		internal IVsTextView TextView;

		internal UIConnectionInfo ConnectionInfo;

		internal bool ForceRefresh;

		/// <summary>
		/// Holds an override server name; when it is non-empty, GetServerName and GetDatabaseName
		/// switch to the override values.
		/// </summary>
		internal string Database;

		internal string FallbackDatabase;

		internal bool HasDatabaseName()
		{
			return !string.IsNullOrEmpty(this.Database);
		}

		internal string GetServerName()
		{
			if (!this.HasDatabaseName())
			{
				return AppUtilities.ReplaceLocalhost(this.ConnectionInfo.ServerNameNoDot);
			}
			return this.Database;
		}

		/// <summary>
		/// With an override set this returns FallbackDatabase, which is null or empty when only the
		/// server was overridden.
		/// </summary>
		internal string GetDatabaseName()
		{
			if (!this.HasDatabaseName())
			{
				return UIConnectionInfoUtil.GetDatabaseName(this.ConnectionInfo);
			}
			return this.FallbackDatabase;
		}

		/// <summary>
		/// Example: server "srv01" and database "Sales" give "[srv01].[Sales]", used in the
		/// progress text and the query prefix.
		/// </summary>
		internal string Describe()
		{
			return "[" + this.GetServerName() + "].[" + this.GetDatabaseName() + "]";
		}
	}
}
