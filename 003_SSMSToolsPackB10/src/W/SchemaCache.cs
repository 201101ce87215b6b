/*
 * Caches, per server, the names of the tables in each multi-user database, so a name can be
 * resolved to an ObjectInfo without a query. LoadIfMissing and Refresh both fill the cache through
 * LoadSchema. LoadSchema registers the server entry, reads sys.databases, then runs one table
 * query per database while reporting progress to a ProgressWorker. FindObject walks the nested
 * server, database and table dictionaries under the same lock, keyed by lowercased table name. A
 * failed load removes the server entry and rethrows, so HasServer reports false again and a later
 * LoadIfMissing retries.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

public class SchemaCache
{
    private Dictionary<string, ServerEntry> servers;

    private ToolsAddIn addIn;
    private readonly object syncRoot = new object();

    public SchemaCache(ToolsAddIn sl)
    {
        servers = new Dictionary<string, ServerEntry>();
        addIn = sl;
    }

    public ObjectInfo FindObject(string serverName, string databaseName, string schemaName)
    {
        // A name equal to the lowercased server or database name resolves to that server or
        // database itself rather than to a table. Only a lowercase schemaName can match here, just
        // as with the stored table keys.
        if (schemaName == serverName.ToLower())
        {
            return new ObjectInfo(serverName, ObjectKind.Unknown);
        }

        if (schemaName == databaseName.ToLower())
        {
            return new ObjectInfo(databaseName, ObjectKind.Unknown);
        }

        lock (syncRoot)
        {
            // Server and database keys are matched with their exact case, while the table key is
            // the lowercased name stored by LoadSchema.
            if (servers.ContainsKey(serverName) &&
                servers[serverName].Databases.ContainsKey(databaseName) &&
                servers[serverName].Databases[databaseName].Objects.ContainsKey(schemaName))
            {
                return servers[serverName].Databases[databaseName].Objects[schemaName];
            }

            return null;
        }
    }

    public bool HasServer(string a)
    {
        lock (syncRoot)
        {
            return servers.ContainsKey(a);

        }
    }
    public void LoadIfMissing(UIConnectionInfo a, ProgressWorker bwSchemaLoader)
    {
        // The lock is held for the whole load, so FindObject and HasServer on other threads wait
        // until it ends. HasServer and LoadSchema take the same lock again, which lock allows on
        // the owning thread.
        lock (syncRoot)
        {
            if (this.HasServer(a.ServerName))
            {
                return;
            }

            this.LoadSchema(a, bwSchemaLoader);
        }
    }

    public void Refresh(UIConnectionInfo a, ProgressWorker bwSchemaLoader)
    {
        lock (syncRoot)
        {
            // The cached server is discarded before reloading. If the reload fails, the catch in
            // LoadSchema leaves the server absent rather than restoring the old entry.
            if (servers.ContainsKey(a.ServerName))
            {
                servers.Remove(a.ServerName);
            }

            this.LoadSchema(a, bwSchemaLoader);
        }
    }

    private void LoadSchema(UIConnectionInfo a, ProgressWorker bwSchemaLoader)
    {
        try
        {
            // The entry is registered before any query runs, so a failure part-way leaves a
            // partial entry, which the catch block removes.
            var serverQueries = new ServerEntry(a.ServerName);
            lock (syncRoot)
            {
                if (servers.ContainsKey(serverQueries.Name))
                {
                    servers.Remove(serverQueries.Name);
                }

                servers.Add(serverQueries.Name, serverQueries);
            }

            var capabilities = "SELECT name AS table_name FROM @database_name.sys.tables";

            using (var conn = ShellHelper.CreateConnection(a, true))
            using (var databasesCommand = new SqlCommand("select name from sys.databases where user_access_desc = 'MULTI_USER'", conn))
            {

                // This timeout also applies to every per-database table query, because the same
                // command object is reused with new CommandText.
                databasesCommand.CommandTimeout = 40;

                conn.Open();

                using (var databasesReader = databasesCommand.ExecuteReader())
                {
                    if (databasesReader.HasRows)
                    {
                        while (databasesReader.Read())
                        {
                            var database = databasesReader[0].ToString();
                            serverQueries.Databases.Add(database, new DatabaseEntry(database));
                        }
                    }
                }

                int totalDatabases = serverQueries.Databases.Count;
                // With no multi-user databases, the server stays cached with an empty database set
                // and no further progress is reported.
                if (totalDatabases == 0)
                {
                    return;
                }

                // Progress covers 2 to about 50 across the table phase and is reported before each
                // database's query. For example, with 4 databases the step is 24.5. The first
                // report is 2 + round(1 × 24.5 × 49 / 100 = 12.005) = 14, and the fourth is 2 +
                // round(98 × 0.49 = 48.02) = 50.
                int loadedDatabases = 1;
                decimal databaseLoadProgressPercentage = 98m / totalDatabases;
                foreach (var db in serverQueries.Databases.Values)
                {
                    // The database name is inserted as text, because an identifier cannot be
                    // passed as a SqlParameter. It is bracketed with any ] doubled, so my]db
                    // becomes [my]]db].
                    databasesCommand.CommandText = capabilities.Replace("@database_name", $"[{db.Name.Replace("]", "]]")}]");
                    bwSchemaLoader.Title = $"Loading tables for database: [{db.Name}]";
                    bwSchemaLoader.ReportProgress(2 + Convert.ToInt16(loadedDatabases * databaseLoadProgressPercentage * 49 / 100));
                    using (var tablesReader = databasesCommand.ExecuteReader())
                    {
                        while (tablesReader.Read())
                        {
                            var table = tablesReader["table_name"].ToString();
                            // Lowercased names are the keys, so among tables that differ only in
                            // case, the first one read is kept, with its original casing in
                            // ObjectInfo.Name.
                            if (!db.Objects.ContainsKey(table.ToLower()))
                            {
                                db.Objects.Add(table.ToLower(), new ObjectInfo(table, ObjectKind.Unknown));
                            }
                        }
                    }

                    loadedDatabases = loadedDatabases + 1;
                }
            }
        }
        catch
        {
            // Dictionary.Remove does nothing when the key is absent, so this is harmless if the
            // entry was never added.
            lock (syncRoot)
            {
                servers.Remove(a.ServerName);
            }

            throw;
        }
    }

    private class ServerEntry
    {
        public readonly string Name;
        /// <summary>
        /// Database keys keep the casing returned by sys.databases, which is why FindObject matches
        /// them exactly.
        /// </summary>
        public Dictionary<string, DatabaseEntry> Databases = new Dictionary<string, DatabaseEntry>();

        public ServerEntry(string name)
        {
            this.Name = name;
        }
    }

    private class DatabaseEntry
    {
        public readonly string Name;
        public Dictionary<string, ObjectInfo> Objects = new Dictionary<string, ObjectInfo>();

        public DatabaseEntry(string name)
        {
            this.Name = name;
        }
    }

    public class ObjectInfo
    {
        public readonly string Name;
        public readonly ObjectKind Kind;

        public ObjectInfo(string objectName, ObjectKind objectType)
        {
            this.Name = objectName;
            this.Kind = objectType;
        }
    }

    /// <summary>
    /// With Unknown as the only member, every ObjectInfo created in this class carries Unknown.
    /// </summary>
    public enum ObjectKind
    {
        Unknown,
    }
}
