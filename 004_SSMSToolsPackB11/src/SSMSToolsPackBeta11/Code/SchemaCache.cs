/*
 * Keeps an in-memory, case-insensitive cache of schema objects per server and database and answers
 * name lookups from it. The cache is filled by a live catalog query or rebuilt from a
 * gzip-compressed, tab-separated snapshot file. A connection reaches CreateSnapshot either through
 * TrackConnection/TrackConnectionDetails or when a text view is activated. There the exclusion
 * rules are checked, a database node is created, and the load runs as a cancellable job in a
 * progress form. Query rows and snapshot lines both become ObjectRecord and ReferenceRecord
 * values, which AddObjectRecord and AddReferenceRecord turn into items in the DatabaseNode.
 * Cancellation or failure resets that node's object store.
 */
#region using directives

using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.TextManager.Interop;
using Microsoft.VisualStudio.ComponentModelHost;
using Microsoft.SqlServer.TransactSql.ScriptDom;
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

#endregion

public partial class SchemaCache
{
    #region Fields (6)

    /// <summary>
    /// Root of the cache. Server keys are lowercased, so lookups ignore case.
    /// </summary>
    private ServerCollection m_servers;
    private AddInContext m_owner;
    /// <summary>
    /// When false, GetObjects returns nothing and view activation starts no snapshot. Explicit
    /// TrackConnection calls do not check it.
    /// </summary>
    private bool m_enabled;
    /// <summary>
    /// Exclusion rules checked in CreateSnapshot. A connection matching any rule is never
    /// snapshotted.
    /// </summary>
    private IList<FilterRule> m_rules;
    /// <summary>
    /// Lowercased server/database keys whose query results are also written to a snapshot file in
    /// QueryCatalog.
    /// </summary>
    private IList<string> m_snapshotNames;
    /// <summary>
    /// Folder where snapshot files are written by QueryCatalog and read by DeserializeCatalog.
    /// </summary>
    private string m_cacheFolder;

    #endregion Fields

    #region Constructors (1)

    public SchemaCache(AddInContext owner)
    {
        m_owner = owner;

        m_servers = new ServerCollection();
        m_rules = new List<FilterRule>();
        m_snapshotNames = new List<string>();
        m_cacheFolder = "";

        // OnViewActivated is registered here, but it does nothing until SetEnabled turns the cache
        // on.
        owner.v.AddHandler(new SelectionEventSink.TextViewPredicate(OnViewActivated));
    }

    #endregion Constructors

    #region Properties (1)

    public ServerCollection Servers
    {
        get
        {
            return m_servers;
        }
    }

    #endregion Properties

    #region Methods (22)

    /// <summary>
    /// Lowercases the name, strips characters invalid in file names and appends the extension. For
    /// example, on Windows "SRV\INST.Sales" becomes "srvinst.sales.xz", because the backslash is an
    /// invalid file name character there.
    /// </summary>
    public string MakeFileName(string serverName)
    {
        string s = serverName.Replace(@"\", "\\").ToLower();

        return string.Join("", s.Split(Path.GetInvalidFileNameChars())) + ".xz";
    }

    /// <summary>
    /// Non-string entries are skipped by OfType. Names are lowercased so they match the lowercased
    /// key built in QueryCatalog.
    /// </summary>
    public void SetIgnoredNames(IList cursor_def, string temp_path)
    {
        m_snapshotNames = cursor_def.OfType<string>().Select(a => a.ToLower()).ToList();
        m_cacheFolder = temp_path;
    }

    public void SetRules(IList<FilterRule> objects_to_exclude)
    {
        m_rules = objects_to_exclude;
    }

    /// <summary>
    /// The second flag also discards every cached server, so later lookups miss until snapshots are
    /// taken again.
    /// </summary>
    public void SetEnabled(bool b, bool d)
    {
        m_enabled = b;

        if (d)
            m_servers.Clear();
    }

    public IEnumerable<ListItem> GetObjects(string serverName, string databaseName, string objectName, bool exact, params string[] objects)
    {
        // Exists creates an empty server entry when none is present, so the call below only looks
        // up existing nodes.
        if (!m_enabled || !Exists(serverName, databaseName))
            return Enumerable.Empty<ListItem>();

        return m_servers.GetOrAddServer(serverName).GetOrAddDatabase(databaseName).GetObjects(objectName, exact, objects);
    }

    public bool TrackConnection(UIConnectionInfo connectionInfo)
    {
        return TrackConnectionDetails(connectionInfo, null, null);
    }

    /// <summary>
    /// Null or empty server/database arguments fall back to the names in connectionInfo. A
    /// non-empty serverName switches both names to the overrides (see ConnectionRequest).
    /// </summary>
    public bool TrackConnectionDetails(UIConnectionInfo connectionInfo, string serverName, string databaseName)
    {
        // Dropping the old database node first makes CreateSnapshot build a fresh one instead of
        // reusing stale contents.
        RegisterConnection(connectionInfo, serverName, databaseName);

        ConnectionRequest state = new ConnectionRequest()
        {
            View = m_owner.y.k,
            ConnectionInfo = connectionInfo,
            IncludeDependencies = true,
            ServerOverride = serverName,
            DatabaseOverride = databaseName
        };

        return CreateSnapshot(state);
    }

    public bool AddServer(UIConnectionInfo connectionInfo)
    {
        return RegisterConnection(connectionInfo, null, null);
    }

    /// <summary>
    /// Despite adding the server entry if it is missing, this only removes the database from the
    /// cache and always returns true. The next snapshot therefore reloads it.
    /// </summary>
    public bool RegisterConnection(UIConnectionInfo connectionInfo, string serverName, string databaseName)
    {
        string server = string.IsNullOrEmpty(serverName) ? ArgumentFormatter.u(connectionInfo.ServerNameNoDot) : serverName;
        string database = string.IsNullOrEmpty(databaseName) ? UIConnectionInfoUtil.GetDatabaseName(connectionInfo) : databaseName;

        m_servers.GetOrAddServer(server).RemoveDatabase(database);

        return true;
    }

    public bool ClearAll()
    {
        m_servers.Clear();

        return true;
    }

    public bool RemoveServer(string todel)
    {
        m_servers.Remove(todel);

        return true;
    }

    /// <summary>
    /// Removes each listed database from server s. If none are left afterwards, the server entry
    /// itself is dropped. Returns false, with no change, for an empty list.
    /// </summary>
    public bool AddDatabases(string s, IList<string> aliases)
    {
        if (aliases.Count == 0)
            return false;

        ServerNode server = m_servers.GetOrAddServer(s);

        foreach (string todel in aliases)
            server.RemoveDatabase(todel);

        if (server.DatabaseCount == 0)
            m_servers.Remove(server.ServerName);

        return true;
    }

    /// <summary>
    /// Runs on view activation. It snapshots the view's connection only when the cache is enabled,
    /// the server type is known, a database is selected and that database is not cached yet.
    /// </summary>
    private bool OnViewActivated(IVsTextView view)
    {
        if (!m_enabled)
            return false;

        UIConnectionInfo connectionInfo = m_owner.y.f;

        // The existence check runs under the shared lock. CreateSnapshot adds the node before its
        // job starts, so a later activation sees it and does not start a second load.
        lock (s_syncRoot)
        {
            if (connectionInfo == null ||
                !ConnectionFactory.IsKnownGuid(connectionInfo.ServerType) ||
                string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(connectionInfo)) ||
                Exists(ArgumentFormatter.u(connectionInfo.ServerNameNoDot), UIConnectionInfoUtil.GetDatabaseName(connectionInfo)))
                return false;
        }

        ConnectionRequest state = new ConnectionRequest()
        {
            ConnectionInfo = connectionInfo,
            IncludeDependencies = false
        };

        return CreateSnapshot(state);
    }

    private bool CreateSnapshot(ConnectionRequest state)
    {
        // When a rule's c flag is set, a and b are regular expressions tested against the server
        // and database names. Otherwise they are compared case-insensitively. An empty b matches
        // any database on the matched server.
        foreach (FilterRule currWr in m_rules)
        {
            if (currWr.c)
            {
                if (Regex.IsMatch(state.GetServerName(), currWr.a) &&
                    (Regex.IsMatch(state.GetDatabaseName(), currWr.b) || (currWr.b == "")))
                    return false;
            }
            else if (currWr.a.ToLower() == state.GetServerName().ToLower() &&
                     ((currWr.b.ToLower() == state.GetDatabaseName().ToLower()) || (currWr.b == "")))
                return false;
        }

        // The node is created before the job runs, so Exists is already true for this connection
        // while loading.
        m_servers.GetOrAddServer(state.GetServerName()).GetOrAddDatabase(state.GetDatabaseName());

        WorkerProgressForm form = new WorkerProgressForm(new WorkerProgressForm.JobFilter(RunSnapshotJob), "Create stored snapshot", true)
        { Message = "Please wait while a stored snapshot of " + state.ToKey() };

        form.SetJobData(state);
        form.SetMarqueeStyle();
        // True is returned once the job has been run, whatever RunSnapshotJob reported.
        form.RunTask();

        return true;
    }

    private bool RunSnapshotJob(CancellableWorker work)
    {
        ConnectionRequest state = work.Argument as ConnectionRequest;

        return CreateBackupCatalog(state, work);
    }

    /// <summary>
    /// Database names are compared lowercased. A missing server is created as a side effect.
    /// </summary>
    private bool Exists(string serverName, string dbName)
    {
        return m_servers.GetOrAddServer(serverName).ContainsDatabase(dbName);
    }

    private bool CreateBackupCatalog(ConnectionRequest state, CancellableWorker work)
    {
        // Fetches or creates the node and hands it to LoadCatalog together with the worker.
        DatabaseNode backupCatalog = m_servers.GetOrAddServer(state.GetServerName()).GetOrAddDatabase(state.GetDatabaseName());

        return LoadCatalog(state, backupCatalog, work);
    }

    /// <summary>
    /// Rebuilds a database node from its snapshot file in m_cacheFolder. Returns false when no file
    /// exists or the user cancels, and true after reading to the end.
    /// </summary>
    private bool DeserializeCatalog(DatabaseNode destination, CancellableWorker worker)
    {
        // The name passed to MakeFileName is server and database joined by a dot, then lowercased
        // and stripped of invalid characters.
        string filePath = MakeFileName(destination.server.ServerName + "." + destination.DatabaseName);
        string snapshotName = Path.Combine(m_cacheFolder, filePath);

        if (!File.Exists(snapshotName))
            return false;

        int numRows = 0;
        // The starting record has ObjectId 0 and serves as the "previous" row for the first object
        // line.
        ObjectRecord curr = new ObjectRecord();
        Dictionary<int, ListItem> objects = new Dictionary<int, ListItem>();
        Dictionary<string, ListItem> aliases = new Dictionary<string, ListItem>();
        int lineNumber = 1;

        try
        {
            using (FileStream fs = File.OpenRead(snapshotName))
            using (GZipStream zipper = new GZipStream(fs, CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(zipper))
                while (reader.Peek() >= 0)
                {
                    // Cancelling discards everything loaded so far by replacing the node's object
                    // store.
                    if (worker.CancellationPending)
                    {
                        destination.Reset();

                        return false;
                    }

                    // A line that fails to parse is logged and skipped, so one bad row does not
                    // abort the whole load.
                    try
                    {
                        string line = reader.ReadLine();

                        // Lines with the reference prefix field come from
                        // ReferenceRecord.ToString. Every other line is read as an ObjectRecord.
                        if (line.StartsWith(string.Format(ResourceStringLoader.LookupString(40332), ReferenceRecord.RecordPrefix, ShellServices.lg)))
                        {
                            ReferenceRecord reference = new ReferenceRecord(line);
                            numRows += AddReferenceRecord(reference, destination, aliases);
                        }
                        else
                        {
                            ObjectRecord curr1 = new ObjectRecord(line);
                            numRows += AddObjectRecord(curr1, curr, destination, aliases, objects);
                            // Object lines must stay in their written order, because
                            // AddObjectRecord compares each row with the one before it to detect a
                            // new object.
                            curr = curr1;
                        }

                        // Progress is reported only every so many lines rather than on every row.
                        if (lineNumber % ValueDecoder.fh(170) == 0)
                        {
                            worker.Label = "Loaded " + numRows;
                            worker.ReportProgress(worker.ProgressPercent);
                        }

                        ++lineNumber;
                    }
                    catch (Exception ex)
                    {
                        TraceLog.LogException("Warning: row failed to be read from the offline catalog", ex.Message, ex);
                    }
                }

            destination.ScriptCount = numRows;
        }
        catch
        {
            destination.Reset();
            throw;
        }

        return true;
    }

    /// <summary>
    /// Loads a database node from the live catalog query, which returns object rows in its first
    /// result set and reference rows in an optional second one. If the key is listed in
    /// m_snapshotNames, every record is also written to a compressed snapshot file. Returns false
    /// on cancellation.
    /// </summary>
    private bool QueryCatalog(ConnectionRequest request, DatabaseNode destination, CancellableWorker worker)
    {
        string query = ResourceStringLoader.LookupString(40280);
        string prefix = "";

        // With an explicit server override, the query text is given a bracketed
        // [server].[database] prefix with closing brackets doubled by QuoteName. Otherwise the
        // prefix is empty.
        if (request.UsesDefaultServer())
            prefix = "[" + QuoteName(request.GetServerName()) + "].[" + QuoteName(request.GetDatabaseName()) + "]" + ResourceStringLoader.LookupString(38296);

        query = string.Format(query, prefix);

        string key = (destination.server.ServerName + ResourceStringLoader.LookupString(38302) + destination.DatabaseName).ToLower();
        ObjectRecord previous = new ObjectRecord();
        int numRows = 0;
        StreamWriter writer = null;
        string cachePath = null;
        bool completed = false;

        // The key is lowercased like the names stored by SetIgnoredNames, so matching ignores
        // case.
        if (m_snapshotNames.Contains(key))
        {
            string fileName = MakeFileName(key);
            cachePath = Path.Combine(m_cacheFolder, fileName);
            writer = new StreamWriter(new GZipStream(File.Create(cachePath), CompressionMode.Compress));
        }

        Dictionary<string, ListItem> aliases = new Dictionary<string, ListItem>();
        Dictionary<int, ListItem> objects = new Dictionary<int, ListItem>();

        try
        {
            using (SqlConnection connection = ConnectionFactory.CreateDefaultConnection(request.ConnectionInfo))
            using (SqlCommand command = ConnectionFactory.CreateCommand(query, connection))
            {
                // The running command is handed to the worker so a cancel request can reach it.
                // The finally block clears it again.
                worker.SetCancelTarget(command);
                command.CommandTimeout = ValueDecoder.fh(171);
                connection.Open();

                int rowNumber = 1;
                SqlDataReader reader = command.ExecuteReader((CommandBehavior)ValueDecoder.fh(41));

                if (worker.CancellationPending)
                {
                    destination.Reset();

                    return false;
                }

                // Each row is checked for cancellation, so a long read can stop between rows.
                while (reader.Read())
                {
                    if (worker.CancellationPending)
                    {
                        destination.Reset();

                        return false;
                    }

                    ObjectRecord current = new ObjectRecord(reader);
                    numRows += AddObjectRecord(current, previous, destination, aliases, objects);

                    // Each record is written as the same line format DeserializeCatalog reads
                    // back.
                    if (writer != null)
                        writer.WriteLine(current.ToString());

                    previous = current;

                    if (rowNumber % ValueDecoder.fh(170) == 0)
                    {
                        worker.Label = ResourceStringLoader.LookupString(38301) + numRows;
                        worker.ReportProgress(worker.ProgressPercent);
                    }

                    ++rowNumber;
                }

                // The reference result set is optional. Without it, only object rows are loaded.
                if (reader.NextResult())
                {
                    while (reader.Read())
                    {
                        if (worker.CancellationPending)
                        {
                            destination.Reset();

                            return false;
                        }

                        ReferenceRecord reference = new ReferenceRecord(reader);
                        numRows += AddReferenceRecord(reference, destination, aliases);

                        if (writer != null)
                            writer.WriteLine(reference.ToString());
                    }
                }
            }

            destination.ScriptCount = numRows;
            completed = true;
        }
        catch (Exception ex)
        {
            // A failed query leaves an empty object store rather than a partial one, and the error
            // is logged and rethrown.
            destination.Reset();
            TraceLog.LogException(ResourceStringLoader.LookupString(38279), ex.Message, ex);
            throw;
        }
        finally
        {
            if (writer != null)
                writer.Dispose();

            // A cancelled or failed load returns or throws before completed is set, so its partial
            // snapshot file is deleted and never read back as a full one.
            if (!completed && cachePath != null)
                File.Delete(cachePath);

            worker.SetCancelTarget(null);
        }

        return true;
    }

    /// <summary>
    /// Doubles closing brackets so the name can sit inside [...]. For example, "a]b" becomes
    /// "a]]b". A null name stays null.
    /// </summary>
    private static string QuoteName(string name)
    {
        return (name == null) ? null : name.Replace("]", "]]");
    }

    /// <summary>
    /// Rows arrive grouped by ObjectId. When the id differs from the previous row, a name entry is
    /// created once per distinct ObjectName and a new parent item is stored under the id. A row
    /// with a non-empty ObjectType also adds a child item under that parent. The return value
    /// counts the items added: a first row with a new name and a type gives 3.
    /// </summary>
    private int AddObjectRecord(ObjectRecord curr, ObjectRecord prev, DatabaseNode destination, Dictionary<string, ListItem> aliases, Dictionary<int, ListItem> objects)
    {
        int numRows = 0;
        int currSerializationID = curr.ObjectId;
        int prevSerializationID = prev.ObjectId;

        if (prevSerializationID != currSerializationID)
        {
            if (!aliases.ContainsKey(curr.ObjectName))
            {
                ListItem parentAlias = new ListItem(curr.ObjectName, new byte[] { 1 });

                aliases.Add(curr.ObjectName, parentAlias);
                destination.AddObject(parentAlias.h, parentAlias);

                ++numRows;
            }

            ListItem parentObject = new ListItem(curr.SchemaName, curr.Content);

            // Indexing by ObjectId lets the child rows that follow find their parent in the
            // objects map.
            objects[curr.ObjectId] = parentObject;
            aliases[curr.ObjectName].a(parentObject);
            destination.AddObject(parentObject.h, parentObject);

            ++numRows;
        }

        if (curr.ObjectType != "")
        {
            ListItem referencedObjectMap = new ListItem(curr.ObjectType, curr.Checksum, curr.Version);

            objects[curr.ObjectId].a(referencedObjectMap);
            destination.AddObject(referencedObjectMap.h, referencedObjectMap);

            ++numRows;
        }
        
        return numRows;
    }

    /// <summary>
    /// Parses ReferencedType as a multi-part object name and stores a QualifiedObject for it under
    /// the ReferencedName entry. Any server or database part that is missing is taken from the
    /// destination node. For example, "dbo.Orders" gives the destination's server and database,
    /// schema "dbo" and name "Orders". Returns 0 if parsing fails, otherwise 1.
    /// </summary>
    private int AddReferenceRecord(ReferenceRecord curr, DatabaseNode destination, Dictionary<string, ListItem> aliases)
    {
        TSqlParser parser = ArgumentFormatter.z(false);
        SchemaObjectName obtainedObjectName = null;
        IList<ParseError> errors = null;

        using (StringReader reader = new StringReader(curr.ReferencedType))
            if (null == (obtainedObjectName = parser.ParseSchemaObjectName(reader, out errors)))
                return 0;

        // A name entry is created on first sight, shared with AddObjectRecord through the same
        // dictionary.
        if (!aliases.ContainsKey(curr.ReferencedName))
        {
            ListItem parentAlias = new ListItem(curr.ReferencedName, new byte[] { 1 });

            aliases.Add(curr.ReferencedName, parentAlias);
            destination.AddObject(parentAlias.h, parentAlias);
        }

        string key = curr.ReferencedSchema;
        byte[] value = curr.Payload;
        int hmm = -1;
        string a = (obtainedObjectName.ServerIdentifier != null) ? obtainedObjectName.ServerIdentifier.Value : destination.server.ServerName;
        string p = (obtainedObjectName.DatabaseIdentifier != null) ? obtainedObjectName.DatabaseIdentifier.Value : destination.DatabaseName;
        string s = (obtainedObjectName.SchemaIdentifier != null) ? obtainedObjectName.SchemaIdentifier.Value : "";
        string n = (obtainedObjectName.BaseIdentifier != null) ? obtainedObjectName.BaseIdentifier.Value : "";

        QualifiedObject referencedObject = new QualifiedObject(key, value, hmm, a, p, s, n);

        destination.AddObject(referencedObject.h, referencedObject);
        aliases[curr.ReferencedName].a(referencedObject);

        return 1;
    }
    #endregion Methods

    #region Nested Classes (6)

    /// <summary>
    /// Servers keyed by lowercased name. Each node keeps the name in the case it was first added
    /// with.
    /// </summary>
    public class ServerCollection
    {
        #region Properties (2)

        public int Count
        {
            get
            {
                return m_items.Count;
            }
        }

        public IEnumerable<ServerNode> NonEmptyServers
        {
            get
            {
                // Skips servers whose databases have all been removed.
                return m_items.Values.Where(a => a.Databases.Count() > 0).AsEnumerable();
            }
        }
        #endregion Properties

        #region Methods (3)

        public ServerNode GetOrAddServer(string s)
        {
            string hsn = s.ToLower();

            if (m_items.ContainsKey(hsn))
                return m_items[hsn];

            ServerNode temp = new ServerNode(s);
            // Back-link from the new node to the collection that owns it.
            temp.collection = this;
            m_items[hsn] = temp;

            return temp;
        }

        /// <summary>
        /// Lowercases the name first, so removal matches the key however the caller spells it.
        /// </summary>
        public void Remove(string s)
        {
            m_items.Remove(s.ToLower());
        }

        public void Clear()
        {
            m_items.Clear();
        }

        #endregion Methods

        #region Fields (1)

        private Dictionary<string, ServerNode> m_items = new Dictionary<string, ServerNode>();

        #endregion Fields
    }

    /// <summary>
    /// Holds one server's databases, keyed by lowercased database name.
    /// </summary>
    public class ServerNode
    {
        #region Constructors (1)

        internal ServerNode(string s)
        {
            ServerName = s;
        }

        #endregion Constructors

        #region Properties (2)

        public int DatabaseCount
        {
            get
            {
                return m_databases.Count;
            }
        }

        public IEnumerable<DatabaseNode> Databases
        {
            get
            {
                return m_databases.Values.AsEnumerable();
            }
        }
        #endregion Properties

        #region Methods (3)

        public bool ContainsDatabase(string s)
        {
            return m_databases.ContainsKey(s.ToLower());
        }

        /// <summary>
        /// Returns the existing node for the name in any case, otherwise creates one linked back to
        /// this server.
        /// </summary>
        public DatabaseNode GetOrAddDatabase(string s)
        {
            string hsn = s.ToLower();

            if (m_databases.ContainsKey(hsn))
                return m_databases[hsn];

            DatabaseNode temp = new DatabaseNode(s);
            m_databases[hsn] = temp;
            temp.server = this;

            return temp;
        }

        public void RemoveDatabase(string s)
        {
            m_databases.Remove(s.ToLower());
        }
        #endregion Methods

        #region Fields (3)

        internal ServerCollection collection;
        private Dictionary<string, DatabaseNode> m_databases = new Dictionary<string, DatabaseNode>();
        public readonly string ServerName;
        #endregion Fields
    }

    /// <summary>
    /// Holds the loaded objects of one database in an ObjectStore, plus a loaded-item count.
    /// </summary>
    public class DatabaseNode
    {
        #region Constructors (1)

        internal DatabaseNode(string s)
        {
            DatabaseName = s;
            m_objects = new ObjectStore<ListItem>();
        }

        #endregion Constructors

        #region Properties (2)

        public bool Scripted
        {
            get
            {
                return m_scripted;
            }
            set
            {
                m_scripted = value;
            }
        }

        public int ScriptCount
        {
            get
            {
                return m_scriptCount;
            }
            set
            {
                m_scriptCount = value;
            }
        }
        public readonly string DatabaseName;
        #endregion Properties

        #region Methods (3)

        /// <summary>
        /// Only the object store is replaced. DatabaseName, ScriptCount and Scripted keep their
        /// values.
        /// </summary>
        internal void Reset()
        {
            m_objects = new ObjectStore<ListItem>();
        }

        /// <summary>
        /// Keys are lowercased so lookups in GetObjects, which lowercase their input, match them.
        /// </summary>
        internal void AddObject(string ak, ListItem os)
        {
            m_objects.f(ak.ToLower(), os);
        }

        /// <summary>
        /// Finds candidates for s in the store, then narrows them using each name in objects in
        /// turn. Only items whose k.h matches that name case-insensitively are kept. If a name
        /// matches nothing, the last non-empty set is returned. For example, with ["dbo","Orders"],
        /// if "dbo" keeps 3 items and "Orders" none, those 3 are returned.
        /// </summary>
        internal IEnumerable<ListItem> GetObjects(string s, bool b, params string[] objects)
        {
            var s2 = s.ToLower();
            IEnumerable<ListItem> finals = m_objects.a(s2, b);

            if (!finals.Any())
                return finals;

            foreach (var name in objects)
            {
                // Copies the loop variable so each Where clause keeps its own name for when the
                // lazy query runs later.
                var s3 = name;
                IEnumerable<ListItem> possible = finals.Where(a => (a.k != null) && a.k.h.ToLower() == s3.ToLower());

                if (possible.Any())
                    finals = possible;
                else
                    return finals;
            }

            return finals;
        }
        #endregion Methods

        #region Fields (4)

        private ObjectStore<ListItem> m_objects;
        internal ServerNode server;
        private bool m_scripted;
        private int m_scriptCount;
        #endregion Fields
    }

    /// <summary>
    /// One object row, read from the query's first result set or from a snapshot line.
    /// </summary>
    private class ObjectRecord
    {
        #region Constructors (3)

        public ObjectRecord() {}

        public ObjectRecord(DbDataReader dr)
        {
            ObjectId = Convert.ToInt32(dr["syscolID"]);
            ObjectName = dr["parentName"].ToString();
            SchemaName = dr["referenceName"].ToString();
            Content = (byte[]) dr["parentID"];
            ObjectType = dr["refName"].ToString();
            Checksum = (byte[]) dr["refID"];
            Version = Convert.ToInt32(dr["refType"]);
        }

        /// <summary>
        /// Reads the seven fields in the order ToString writes them. Both byte arrays are decoded
        /// from Base64.
        /// </summary>
        public ObjectRecord(string s)
        {
            var hsnA = s.Split(ShellServices.lg);

            ObjectId = Convert.ToInt32(hsnA[(0)]);
            ObjectName = (hsnA[(1)]);
            SchemaName = (hsnA[(2)]);
            Content = Convert.FromBase64String(hsnA[(3)]);
            ObjectType = (hsnA[(4)]);
            Checksum = Convert.FromBase64String(hsnA[(5)]);
            Version = Convert.ToInt32(hsnA[(6)]);
        }

        #endregion Constructors
        
        #region Fields (7)

        public int ObjectId;
        public string ObjectName;
        public string SchemaName;
        public byte[] Content;
        public string ObjectType;
        public byte[] Checksum;
        public int Version;
        #endregion Fields

        #region Methods (1)

        /// <summary>
        /// Tab-separated, with both byte arrays in Base64 so the line holds no raw binary.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
                ObjectId,
                ObjectName,
                SchemaName,
                Convert.ToBase64String(Content),
                ObjectType,
                Convert.ToBase64String(Checksum),
                Version);
        }
        #endregion Methods
    }

    /// <summary>
    /// One dependency row. In text form it starts with RecordPrefix, which marks reference lines
    /// apart from object lines.
    /// </summary>
    private class ReferenceRecord
    {
        #region Constructors (3)

        public ReferenceRecord() {}

        public ReferenceRecord(DbDataReader dr)
        {
            DependencyId = Convert.ToInt32(dr["syscolID"]);
            ReferencedName = dr["aliasName"].ToString();
            ReferencedSchema = dr["aliasValue"].ToString();
            Payload = (byte[]) dr["refID"];
            ReferencedType = dr["serverPart"].ToString();
        }

        /// <summary>
        /// The fields start at index 1 because index 0 holds the prefix written by ToString.
        /// </summary>
        public ReferenceRecord(string s)
        {
            var hsnA = s.Split(ShellServices.lg);

            DependencyId = Convert.ToInt32(hsnA[(1)]);
            ReferencedName = (hsnA[(2)]);
            ReferencedSchema = (hsnA[(3)]);
            Payload = Convert.FromBase64String(hsnA[(4)]);
            ReferencedType = (hsnA[(5)]);
        }

        #endregion Constructors

        #region Static Fields (1)

        public static string RecordPrefix = "DB3W";

        #endregion Static Fields

        #region Fields (5)

        public int DependencyId;
        public string ReferencedName;
        public string ReferencedSchema;
        public byte[] Payload;
        public string ReferencedType;
        #endregion Fields

        #region Methods (1)

        public override string ToString()
        {
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}",
                RecordPrefix,
                DependencyId,
                ReferencedName,
                ReferencedSchema,
                Convert.ToBase64String(Payload),
                ReferencedType);
        }
        #endregion Methods
    }
    /// <summary>
    /// Connection data passed to the snapshot job. When ServerOverride is set, both the server and
    /// database names come from the overrides instead of ConnectionInfo.
    /// </summary>
    private class ConnectionRequest
    {
        internal IVsTextView View;
        internal UIConnectionInfo ConnectionInfo;
        internal bool IncludeDependencies;
        internal string ServerOverride;

        internal string DatabaseOverride;

        internal bool UsesDefaultServer()
        {
            // True only when ServerOverride is non-empty. DatabaseOverride is then used even if it
            // is null.
            return (string.IsNullOrEmpty(ServerOverride)) ? false : true;
        }

        internal string GetServerName()
        {
            if (!UsesDefaultServer())
                return ArgumentFormatter.u(ConnectionInfo.ServerNameNoDot);
            else
                return ServerOverride;
        }

        internal string GetDatabaseName()
        {
            if (!UsesDefaultServer())
                return UIConnectionInfoUtil.GetDatabaseName(ConnectionInfo);
            else
                return DatabaseOverride;
        }

        /// <summary>
        /// Formats the names as [server].[database], for example "[srv].[Sales]", for the progress
        /// message.
        /// </summary>
        internal string ToKey()
        {
            return '[' + GetServerName() + "].[" + GetDatabaseName() + "]";
        }
    }
    #endregion Nested Classes

    /// <summary>
    /// Lock held around the existence check in OnViewActivated.
    /// </summary>
    private static readonly object s_syncRoot = new object();
}
