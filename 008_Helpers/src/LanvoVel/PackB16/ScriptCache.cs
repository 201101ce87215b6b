/*
 * Keeps an in-memory cache of database objects, keyed case-insensitively by server name and then
 * by database name, with each entry holding a prefix tree of nodes that GetObjects searches by
 * prefix and owner. A load starts when a text view is selected or a connection is added.
 * LoadTarget checks the configured filters, registers an empty entry, and hands the target to a
 * ProgressForm whose worker callback resolves that entry for loading. Rows come either from a SQL
 * query with two result sets or from a gzip-compressed file of delimited lines, and AddScript and
 * AddReference turn them into a node hierarchy. Server loads whose key is in the persisted list
 * are also written to such a file in the cache folder, so Configure, SetFilters and Reset should
 * be called before loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Microsoft.VisualStudio.TextManager.Interop;

public partial class ScriptCache
{
    /// <summary>
    /// Root of the cache. Entries of type Database are keyed by server name and entries of type
    /// Table by database name, as the calls below show.
    /// </summary>
    private DatabaseMap cache;
    private VsAddIn Parent;
    /// <summary>
    /// While false, GetObjects returns nothing and OnViewSelected starts no load. AddConnectionTo
    /// does not check it.
    /// </summary>
    private bool enabled;
    private IList<Options> filters;
    /// <summary>
    /// Lower-cased server-plus-database keys whose server loads are also written to disk by
    /// LoadFromServer.
    /// </summary>
    private IList<string> persistedNames;
    private string cacheFolder;
    /// <summary>
    /// Static, so all instances share it; it serializes the cache check in OnViewSelected.
    /// </summary>
    private static readonly object selectionLock = new object();

    public ScriptCache(VsAddIn Parent)
    {
        this.Parent = Parent;
        cache = new DatabaseMap();
        filters = new List<Options>();
        cacheFolder = "";
        persistedNames = new List<string>();
        // Hooks OnViewSelected so that selecting a view can trigger a load.
        this.Parent.SelectionWatcher.AddSelectionHandler(new SelectionWatcher.ViewSelectionHandler(OnViewSelected));
    }

    public DatabaseMap Databases { get { return cache; } }

    /// <summary>
    /// Applies one substring replacement and lowercases the result. It then splits on every
    /// character Path.GetInvalidFileNameChars reports, rejoins the pieces with a fixed joiner and
    /// appends a fixed suffix. LoadFromFile and LoadFromServer both derive cache file names through
    /// it.
    /// </summary>
    public string ToSafeFileName(string identifier)
    {
        String tempName = identifier.Replace(StringTable.fe(15110), StringTable.fe(15131)).ToLower();
        return String.Join(StringTable.fe(15133), tempName.Split(Path.GetInvalidFileNameChars())) + StringTable.fe(15135);
    }

    public void Configure(IList IDs, string fileLocation)
    {
        // OfType silently drops non-string items. Lowercasing matches the lower-cased key
        // LoadFromServer builds before calling Contains.
        persistedNames = IDs.OfType<String>().Select((x)=> x.ToLower()).ToList();
        cacheFolder = fileLocation;
    }

    public void SetFilters(IList<Options> formats)
    {
        // Stores the caller's list itself, so later changes to it affect LoadTarget. Filters are
        // tried in list order, and the first match wins.
        filters = formats;
    }

    /// <summary>
    /// With clear false, cached entries survive and become visible again once re-enabled.
    /// </summary>
    public void Reset(bool isEnabled, bool clear)
    {
        enabled = isEnabled;
        if (clear)
        {
            cache.Clear();
        }
    }
    
    /// <summary>
    /// ContainsDatabase creates an empty server entry as a side effect, so even a miss leaves a key
    /// behind. An unloaded or disabled database yields an empty sequence, not null.
    /// </summary>
    public IEnumerable<Node> GetObjects(string server, string db, string prefix, bool fullMatch, params string[] owners)
    {
        if (!this.enabled || this.ContainsDatabase(server, db) == false)
            return Enumerable.Empty<Node>();
        return cache.GetOrAddDatabase(server).GetOrAddTable(db).GetObjects(prefix, fullMatch, owners);
    }
    public bool AddConnection(UIConnectionInfo UICInfo)
    {
        return AddConnectionTo(UICInfo, null, null);
    }
    /// <summary>
    /// The old entry is removed first, so LoadTarget re-registers it and reloads. A non-empty
    /// serverName is stored in DatabaseName and databaseName in FallbackDatabaseName, which
    /// ConnectionTarget's getters then return instead of the values from UICInfo.
    /// </summary>
    public bool AddConnectionTo(UIConnectionInfo UICInfo, string serverName, string databaseName)
    {
        SetConnectionTarget(UICInfo, serverName, databaseName);
        ConnectionTarget target = new ConnectionTarget
        {
            TextView = Parent.BuildEvents.k,
            ConnectionInfo = UICInfo,
            ForceRefresh = true,
            DatabaseName = serverName,
            FallbackDatabaseName = databaseName
        };
        return LoadTarget(target);
    }
    public bool SetConnection(UIConnectionInfo UICInfo)
    {
        return SetConnectionTarget(UICInfo, null, null);
    }
    /// <summary>
    /// Empty arguments default to names taken from the connection info. Removing the database entry
    /// makes ContainsDatabase report false, so the next selection or load fetches it again. Always
    /// returns true.
    /// </summary>
    public bool SetConnectionTarget(UIConnectionInfo UICInfo, string serverName, string databaseName)
    {
        serverName = string.IsNullOrEmpty(serverName) ? AppHelpers.ReplaceMachineName(UICInfo.ServerNameNoDot) : serverName;
        databaseName = string.IsNullOrEmpty(databaseName) ? UIConnectionInfoUtil.GetDatabaseName(UICInfo) : databaseName;
        cache.GetOrAddDatabase(serverName).RemoveTable(databaseName);
        return true;
    }

    public bool ClearDatabases()
    {
        cache.Clear();
        return true;
    }
    public bool RemoveDatabase(string serverName)
    {
        cache.RemoveDatabase(serverName);
        return true;
    }

    /// <summary>
    /// Removes each named database entry under the server and drops the server key once it has none
    /// left. Returns false only for an empty list.
    /// </summary>
    public bool AddTables(string serverName, IList<string> databaseNames)
    {
        if (databaseNames.Count <= 0)
            return false;

        Database server = cache.GetOrAddDatabase(serverName);
        foreach (string databaseName in databaseNames)
        {
            server.RemoveTable(databaseName);
        }
        if (server.TableCount == 0)
        {
            cache.RemoveDatabase(server.Name);
        }
        return true;
    }

    /// <summary>
    /// Skips the load and returns false when caching is disabled, there is no connection, the
    /// server type is not recognised, there is no database name, or the database is already cached.
    /// </summary>
    private bool OnViewSelected(IVsTextView view)
    {
        if (this.enabled == false)
        {
            return false;
        }
        UIConnectionInfo connectionInfo = Parent.BuildEvents.f;
        lock (selectionLock)
        {
            if (connectionInfo == null
                || !SqlHelper.IsKnownGuid(connectionInfo.ServerType)
                || string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(connectionInfo))
                || ContainsDatabase(AppHelpers.ReplaceMachineName(connectionInfo.ServerNameNoDot), UIConnectionInfoUtil.GetDatabaseName(connectionInfo)))
            {
                return false;
            }
        }
        // ForceRefresh is false and no TextView is set, unlike targets built by AddConnectionTo.
        ConnectionTarget target = new ConnectionTarget { ConnectionInfo = connectionInfo, ForceRefresh = false };
        return LoadTarget(target);
    }

    /// <summary>
    /// Returns false when a filter excludes the target. An active filter treats Name and
    /// Description as regular expressions over the server and database names. An inactive one
    /// compares them exactly, ignoring case. An empty Description matches every database, so an
    /// inactive filter with Name "srv1" and Description "" excludes all databases on SRV1.
    /// </summary>
    private bool LoadTarget(ConnectionTarget target)
    {
        foreach (Options filter in filters)
        {
            if (filter.IsActive)
            {
                if (!Regex.IsMatch(target.GetServerName(), filter.Name))
                    continue;
                if (!Regex.IsMatch(target.GetDatabaseNameOrDefault(), filter.Description) && filter.Description != "")
                    continue;
                return false;
            }
            if (filter.Name.ToLower() != target.GetServerName().ToLower())
                continue;
            if (filter.Description.ToLower() == target.GetDatabaseNameOrDefault().ToLower() || filter.Description == "")
                return false;
        }
        // Registers the entry before the background work starts, so ContainsDatabase already
        // reports it. Further selections of the same connection therefore don't queue a second
        // load.
        cache.GetOrAddDatabase(target.GetServerName()).GetOrAddTable(target.GetDatabaseNameOrDefault());
        // LoadInBackground becomes the work callback, and the target reaches it through
        // SetWorkerArgument. True means the form was started, not that loading succeeded.
        ProgressForm progress = new ProgressForm(new ProgressForm.WorkPredicate(LoadInBackground), StringTable.fe(15122), true)
        {
            Message = string.Concat(StringTable.fe(15162), target.Describe())
        };
        progress.SetWorkerArgument(target);
        progress.ConfigureMarquee();
        progress.Start();
        return true;
    }

    private bool LoadInBackground(SqlCommandWorker worker)
    {
        // Unpacks the argument set by SetWorkerArgument in LoadTarget.
        ConnectionTarget target = worker.Argument as ConnectionTarget;
        return LoadTarget(target, worker);
    }

    private bool ContainsDatabase(string serverName, string databaseName)
    {
        // Uses GetOrAddDatabase, so checking an unknown server leaves an empty server entry in the
        // map.
        return cache.GetOrAddDatabase(serverName).ContainsTable(databaseName);
    }

    private bool LoadTarget(ConnectionTarget target, SqlCommandWorker worker)
    {
        // Re-resolves the entry registered by LoadTarget. If the entry was removed in the
        // meantime, it is created again.
        Table table = cache.GetOrAddDatabase(target.GetServerName()).GetOrAddTable(target.GetDatabaseNameOrDefault());
        return LoadTable(target, table, worker);
    }

    /// <summary>
    /// Returns false when the cache file is absent, or when cancellation is requested (after
    /// clearing the objects). Each line whose prefix is the reference header plus delimiter is
    /// parsed as a reference, and any other line as a script row. A line that fails to parse is
    /// logged and skipped. A failure opening or decompressing the file clears the table and
    /// rethrows.
    /// </summary>
    private bool LoadFromFile(Table table, SqlCommandWorker worker)
    {
        string fileName = ToSafeFileName(string.Concat(table.Database.Name, StringTable.fe(15040), table.Name));
        string filePath = Path.Combine(cacheFolder, fileName);
        if (!File.Exists(filePath))
        {
            return false;
        }
        int totalResults = 0;
        // Default record with Id 0, standing in as the previous row so that the first real row is
        // seen as a new script.
        ScriptRecord lastLine = new ScriptRecord();
        Dictionary<int, Node> resultTable = new Dictionary<int, Node>();
        Dictionary<string, Node> tableInverse = new Dictionary<string, Node>();
        int tick = 1;
        try
        {
            using (FileStream reader = File.OpenRead(filePath))
            using (GZipStream streamreader = new GZipStream(reader, CompressionMode.Decompress))
            using (StreamReader Sreader = new StreamReader(streamreader))
            {
                while (Sreader.Peek() >= 0)
                {
                    if (worker.CancellationPending == true)
                    {
                        table.ClearObjects();
                        return false;
                    }
                    try
                    {
                        string aLine = Sreader.ReadLine();
                        if (aLine.StartsWith(string.Format(StringTable.fe(15045), ReferenceRecord.Header, ShellServices.Delimiter)))
                        {
                            ReferenceRecord referenceLine = new ReferenceRecord(aLine);
                            totalResults += AddReference(referenceLine, table, tableInverse);
                        }
                        else
                        {
                            ScriptRecord tableLine = new ScriptRecord(aLine);
                            totalResults += AddScript(tableLine, lastLine, table, tableInverse, resultTable);
                            lastLine = tableLine;
                        }
                        // Updates the title and reports progress once every IntConstants.fi(170)
                        // lines rather than on every line.
                        if ((tick % IntConstants.fi(170)) == 0)
                        {
                            worker.Title = string.Concat(StringTable.fe(15066), totalResults.ToString());
                            worker.ReportProgress(worker.ProgressValue);
                        }
                        tick++;
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(StringTable.fe(15098), e.Message, e);
                    }
                }
            }
            // Stores the number of nodes added, as counted by AddScript and AddReference.
            table.Sequence = totalResults;
        }
        catch
        {
            table.ClearObjects();
            throw;
        }
        return true;
    }

    /// <summary>
    /// Runs the query on the connection and builds nodes from two result sets: script rows, then
    /// reference rows. A prefix built from Describe is formatted into the query only when
    /// IsDatabaseNameEmpty returns true.
    /// </summary>
    private bool LoadFromServer(ConnectionTarget target, Table table, SqlCommandWorker worker)
    {
        string sql = StringTable.fe(15089);
        string prefix = "";
        if (target.IsDatabaseNameEmpty())
        {
            prefix = string.Concat(target.Describe(), StringTable.fe(13105));
        }
        sql = string.Format(sql, prefix);

        string key = string.Concat(table.Database.Name, StringTable.fe(13107), table.Name).ToLower();
        int totalResults = 0;
        ScriptRecord lastLine = new ScriptRecord();
        StreamWriter cacheAppender = null;
        string cacheAppenderPath = null;
        bool completed = false;
        // File.Create truncates any existing file before the query runs. The finally block deletes
        // it unless the load completed, so a cancelled or failed load leaves no partial file.
        if (persistedNames.Contains(key))
        {
            string cacheAppenderLoc = ToSafeFileName(key);
            cacheAppenderPath = Path.Combine(cacheFolder, cacheAppenderLoc);
            cacheAppender = new StreamWriter(new GZipStream(File.Create(cacheAppenderPath), CompressionMode.Compress));
        }

        Dictionary<string, Node> tableInverse = new Dictionary<string, Node>();
        Dictionary<int, Node> resultTable = new Dictionary<int, Node>();
        try
        {
            using (SqlConnection defaultConnection = SqlHelper.CreateConnection(target.ConnectionInfo))
            using (SqlCommand defaultCommand = SqlHelper.CreateCommand(sql, defaultConnection))
            {
                // The command is registered with the worker for the whole load and released in
                // finally.
                worker.SetResource(defaultCommand);
                defaultConnection.Open();
                defaultCommand.CommandTimeout = IntConstants.fi(171);
                SqlDataReader Reader = defaultCommand.ExecuteReader((CommandBehavior)IntConstants.fi(40));
                int j = 1;
                // Cancellation can arrive while ExecuteReader is still running, so it is checked
                // before any row is read.
                if (worker.CancellationPending)
                {
                    table.ClearObjects();
                    return false;
                }
                while (Reader.Read())
                {
                    if (worker.CancellationPending)
                    {
                        table.ClearObjects();
                        return false;
                    }
                    ScriptRecord aLine = new ScriptRecord(Reader);
                    totalResults += AddScript(aLine, lastLine, table, tableInverse, resultTable);
                    // Writes the same delimited form that LoadFromFile parses back, with byte
                    // arrays as Base64.
                    if (cacheAppender != null) cacheAppender.WriteLine(aLine.ToString());
                    lastLine = aLine;
                    if ((j % IntConstants.fi(170)) == 0)
                    {
                        worker.Title = string.Concat(StringTable.fe(13108), totalResults.ToString());
                        worker.ReportProgress(worker.ProgressValue);
                    }
                    j++;
                }
                // The reference rows are read only when the query returned a second result set.
                if (Reader.NextResult())
                {
                    while (Reader.Read())
                    {
                        if (worker.CancellationPending)
                        {
                            table.ClearObjects();
                            return false;
                        }
                        ReferenceRecord referenceLine = new ReferenceRecord(Reader);
                        totalResults += AddReference(referenceLine, table, tableInverse);
                        // ReferenceRecord.ToString starts with Header, which is how LoadFromFile
                        // later tells these lines from script lines.
                        if (cacheAppender != null) cacheAppender.WriteLine(referenceLine.ToString());
                    }
                }
            }
            table.Sequence = totalResults;
            completed = true;
        }
        catch (Exception e)
        {
            // Clears the partial objects and logs before rethrowing. The finally block still
            // deletes the unfinished cache file.
            table.ClearObjects();
            Logger.LogError(StringTable.fe(13018), e.Message, e);
            throw;
        }
        finally
        {
            if (cacheAppender != null) cacheAppender.Dispose();
            if (!completed && cacheAppenderPath != null) File.Delete(cacheAppenderPath);
            worker.SetResource(null);
        }
        return true;
    }

    /// <summary>
    /// Rows sharing an Id must arrive consecutively. A change of Id creates one group node per Name
    /// (marked with content {1} and shared with AddReference through tableInverse) and one script
    /// node per Id. Each row with a non-empty Kind adds a child to its script node. Example: rows
    /// (Id 1, Kind a), (1, b), (2, empty), all with Name dbo, add 3, then 1, then 1 nodes, for 5 in
    /// total.
    /// </summary>
    private int AddScript(ScriptRecord line, ScriptRecord lastLine, Table table,
         Dictionary<string, Node> tableInverse, Dictionary<int, Node> resultTable)
    {
        int count = 0;
        if (line.Id != lastLine.Id)
        {
            if (tableInverse.ContainsKey(line.Name) == false)
            {
                Node newTable = new Node(line.Name, new byte[] { 1 });
                tableInverse.Add(line.Name, newTable);
                table.AddObject(newTable.Label, newTable);
                count++;
            }
            Node newResult = new Node(line.Path, line.Content);
            // Indexed by Id, so the Kind rows that follow can find their script node.
            resultTable[line.Id] = newResult;
            table.AddObject(newResult.Label, newResult);
            tableInverse[line.Name].AddChild(newResult);
            count++;
        }
        if (line.Kind != "")
        {
            Node newLastResult = new Node(line.Kind, line.Checksum, line.Revision);
            resultTable[line.Id].AddChild(newLastResult);
            table.AddObject(newLastResult.Label, newLastResult);
            count++;
        }
        return count;
    }

    /// <summary>
    /// Parses Signature as a multi-part object name with ScriptDom. If parsing yields no name,
    /// nothing is added and 0 is returned. The group node for Name is created when absent but,
    /// unlike in AddScript, is not counted, so the result is always 0 or 1.
    /// </summary>
    private int AddReference(ReferenceRecord line, Table table, Dictionary<string, Node> tableInverse)
    {
        TSqlParser parser = AppHelpers.CreateParser(false);
        IList<ParseError> errors;
        SchemaObjectName PreparedTable;
        using (StringReader reader = new StringReader(line.Signature))
        {
            PreparedTable = parser.ParseSchemaObjectName(reader, out errors);
            if (PreparedTable == null)
            {
                return 0;
            }
        }
        if (!tableInverse.ContainsKey(line.Name))
        {
            Node newTable = new Node(line.Name, new byte[] { 1 });
            tableInverse.Add(line.Name, newTable);
            table.AddObject(newTable.Label, newTable);
        }
        string newResultOwner = line.Owner;
        byte[] newResultContent = line.Content;
        int newResultSchemaIdentifier = -1;
        // Missing server or database parts fall back to the names of the current cache entries.
        // For Signature "dbo.Orders", this gives the entry's server and database, schema "dbo" and
        // table "Orders".
        string newResultServerIdentifier = (PreparedTable.ServerIdentifier != null) ? PreparedTable.ServerIdentifier.Value : table.Database.Name;
        string newResultDatabaseIdentifier = (PreparedTable.DatabaseIdentifier != null) ? PreparedTable.DatabaseIdentifier.Value : table.Name;
        string newResultSchemaName = PreparedTable.SchemaIdentifier != null ? PreparedTable.SchemaIdentifier.Value : "";
        string newResultTableName = PreparedTable.BaseIdentifier != null ? PreparedTable.BaseIdentifier.Value : "";
        TitledNode newResult = new TitledNode(newResultOwner, newResultContent, newResultSchemaIdentifier, newResultServerIdentifier, newResultDatabaseIdentifier, newResultSchemaName, newResultTableName);
        tableInverse[line.Name].AddChild(newResult);
        table.AddObject(newResult.Label, newResult);
        return 1;
    }

    /// <summary>
    /// Lowercases keys so lookups ignore case, while each entry keeps the name it was first created
    /// with.
    /// </summary>
    public class DatabaseMap
    {
        public int DatabaseCount
        {
            get { return databases.Count; }
        }

        public IEnumerable<Database> NonEmptyDatabases
        {
            // Skips server entries that hold no database entries, such as those created only by
            // lookups.
            get { return databases.Values.Where(database => database.Tables.Count() > 0).AsEnumerable(); }
        }

        public Database GetOrAddDatabase(string name)
        {
            // name must be non-null, since ToLower is called on it.
            string key = name.ToLower();
            if (databases.ContainsKey(key))
            {
                return databases[key];
            }
            Database database = new Database(name);
            database.Owner = this;
            databases[key] = database;
            return database;
        }

        public void RemoveDatabase(string name)
        {
            // Removing an absent key is a no-op.
            databases.Remove(name.ToLower());
        }

        public void Clear()
        {
            databases.Clear();
        }

        private Dictionary<string, Database> databases = new Dictionary<string, Database>();
    }

    /// <summary>
    /// One server's database entries, keyed by lower-cased database name.
    /// </summary>
    public class Database
    {
        internal DatabaseMap Owner;
        public readonly string Name;
        private Dictionary<string, Table> tables = new Dictionary<string, Table>();

        internal Database(string name)
        {
            Name = name;
        }

        public int TableCount
        {
            get { return tables.Count; }
        }

        public IEnumerable<Table> Tables
        {
            get { return tables.Values.AsEnumerable(); }
        }

        public bool ContainsTable(string name)
        {
            return tables.ContainsKey(name.ToLower());
        }

        public Table GetOrAddTable(string name)
        {
            string key = name.ToLower();
            if (tables.ContainsKey(key))
            {
                return tables[key];
            }
            Table table = new Table(name);
            table.Database = this;
            tables[key] = table;
            return table;
        }

        public void RemoveTable(string name)
        {
            tables.Remove(name.ToLower());
        }
    }

    /// <summary>
    /// One database's objects in a prefix tree keyed by lower-cased node label.
    /// </summary>
    public class Table
    {
        public readonly string Name;
        private PrefixTree<Node> objects;
        internal Database Database;

        internal Table(string name)
        {
            Name = name;
            objects = new PrefixTree<Node>();
        }

        public bool IsChecked { get; set; }

        /// <summary>
        /// The node count from the last completed load.
        /// </summary>
        public int Sequence { get; set; }

        /// <summary>
        /// Swaps in an empty tree. The entry itself remains, so ContainsTable still reports it as
        /// cached.
        /// </summary>
        internal void ClearObjects()
        {
            objects = new PrefixTree<Node>();
        }

        internal void AddObject(string name, Node node)
        {
            objects.Add(name.ToLower(), node);
        }

        /// <summary>
        /// Narrows the prefix matches by each owner in turn, keeping nodes whose parent label
        /// equals that owner, ignoring case. The first owner that matches nothing stops the
        /// narrowing, and the last non-empty set is returned. For owners ("dbo", "x"), where only
        /// "dbo" matches, the dbo nodes are returned. The result is lazy and is re-evaluated on
        /// each enumeration.
        /// </summary>
        internal IEnumerable<Node> GetObjects(string prefix, bool fullMatch, params string[] owners)
        {
            IEnumerable<Node> result = objects.StartsWith(prefix.ToLower(), fullMatch);
            if (!result.Any())
            {
                return result;
            }
            foreach (string owner in owners)
            {
                IEnumerable<Node> matching = result.Where(node => node.Parent != null && node.Parent.Label.ToLower() == owner.ToLower());
                if (!matching.Any())
                {
                    break;
                }
                result = matching;
            }
            return result;
        }
    }

    /// <summary>
    /// One script row, built either from a data reader by column name or from a delimited line by
    /// position. In the line form, Content and Checksum are Base64.
    /// </summary>
    private class ScriptRecord
    {
        public int Id;
        public string Name;
        public string Path;
        public byte[] Content;
        public string Kind;
        public byte[] Checksum;
        public int Revision;

        public ScriptRecord()
        {
        }

        public ScriptRecord(DbDataReader reader)
        {
            Id = Convert.ToInt32(reader[StringTable.fe(13039)]);
            Name = reader[StringTable.fe(12953)].ToString();
            Path = reader[StringTable.fe(12987)].ToString();
            Content = (byte[])reader[StringTable.fe(13030)];
            Kind = reader[StringTable.fe(12946)].ToString();
            Checksum = (byte[])reader[StringTable.fe(12937)];
            Revision = Convert.ToInt32(reader[StringTable.fe(12972)]);
        }

        public ScriptRecord(string line)
        {
            // Fields are read by index 0 to 6. A line with fewer parts throws, and LoadFromFile
            // logs that line and skips it.
            string[] parts = line.Split(new char[] { ShellServices.Delimiter });
            Id = Convert.ToInt32(parts[0]);
            Name = parts[1];
            Path = parts[2];
            Content = Convert.FromBase64String(parts[3]);
            Kind = parts[4];
            Checksum = Convert.FromBase64String(parts[5]);
            Revision = Convert.ToInt32(parts[6]);
        }

        public override string ToString()
        {
            return string.Format(StringTable.fe(12980), new object[]
            {
                Id, ShellServices.Delimiter,
                Name, ShellServices.Delimiter,
                Path, ShellServices.Delimiter,
                Convert.ToBase64String(Content), ShellServices.Delimiter,
                Kind, ShellServices.Delimiter,
                Convert.ToBase64String(Checksum), ShellServices.Delimiter,
                Revision
            });
        }
    }

    /// <summary>
    /// One reference row. In its line form, Header sits at position 0, so the fields start at index
    /// 1.
    /// </summary>
    private class ReferenceRecord
    {
        public int Id;
        public string Name;
        public string Owner;
        public byte[] Content;
        public string Signature;

        public ReferenceRecord()
        {
        }

        public ReferenceRecord(DbDataReader reader)
        {
            Id = Convert.ToInt32(reader[StringTable.fe(12897)]);
            Name = reader[StringTable.fe(12824)].ToString();
            Owner = reader[StringTable.fe(12821)].ToString();
            Content = (byte[])reader[StringTable.fe(12809)];
            Signature = reader[StringTable.fe(12920)].ToString();
        }

        public ReferenceRecord(string line)
        {
            string[] parts = line.Split(new char[] { ShellServices.Delimiter });
            Id = Convert.ToInt32(parts[1]);
            Name = parts[2];
            Owner = parts[3];
            Content = Convert.FromBase64String(parts[4]);
            Signature = parts[5];
        }

        public override string ToString()
        {
            return string.Format(StringTable.fe(12846), new object[]
            {
                Header, ShellServices.Delimiter,
                Id, ShellServices.Delimiter,
                Name, ShellServices.Delimiter,
                Owner, ShellServices.Delimiter,
                Convert.ToBase64String(Content), ShellServices.Delimiter,
                Signature
            });
        }

        public static string Header = StringTable.fe(12739);
    }

    /// <summary>
    /// Carries everything the background load needs from the selecting thread to the worker
    /// callback.
    /// </summary>
    private class ConnectionTarget
    {
        internal IVsTextView TextView;
        internal UIConnectionInfo ConnectionInfo;
        internal bool ForceRefresh;
        internal string DatabaseName;
        internal string FallbackDatabaseName;

        /// <summary>
        /// Returns true when DatabaseName holds a value. The getters below use it to choose between
        /// the stored names and those from ConnectionInfo.
        /// </summary>
        internal bool IsDatabaseNameEmpty()
        {
            return !string.IsNullOrEmpty(DatabaseName);
        }

        /// <summary>
        /// With DatabaseName "srvA", returns "srvA". With DatabaseName null, returns the
        /// connection's ServerNameNoDot after AppHelpers.ReplaceMachineName.
        /// </summary>
        internal string GetServerName()
        {
            if (!IsDatabaseNameEmpty())
            {
                return AppHelpers.ReplaceMachineName(ConnectionInfo.ServerNameNoDot);
            }
            return DatabaseName;
        }

        /// <summary>
        /// Pairs with GetServerName: the stored FallbackDatabaseName is used when DatabaseName is
        /// set, and otherwise the database name comes from ConnectionInfo.
        /// </summary>
        internal string GetDatabaseNameOrDefault()
        {
            if (!IsDatabaseNameEmpty())
            {
                return UIConnectionInfoUtil.GetDatabaseName(ConnectionInfo);
            }
            return FallbackDatabaseName;
        }

        /// <summary>
        /// Builds the label shown in the progress message and used as the query prefix in
        /// LoadFromServer.
        /// </summary>
        internal string Describe()
        {
            return string.Concat(new string[]
            {
                StringTable.fe(12743),
                GetServerName(),
                StringTable.fe(12761),
                GetDatabaseNameOrDefault(),
                StringTable.fe(12765)
            });
        }
    }
}
