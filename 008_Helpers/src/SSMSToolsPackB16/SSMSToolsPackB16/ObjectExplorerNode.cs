/*
 * Hooks an add-in into the SQL Server Object Explorer tree and keeps one shared menu item attached
 * to whichever node becomes current. The constructor uses reflection to find non-public explorer
 * types, members and tree events, then subscribes to the explorer's context-change event. Each
 * change goes through OnCurrentContextChanged to HandleNodeChanged, which stores the node in
 * menuItem.Parent and inserts menuItem into that node's child list. The Current* and
 * GetConnection* methods read names and connection details from that stored node, so they only
 * give meaningful results after a node change has been handled. BuildUrn and GetSqlTypeName work
 * separately on a Node passed in by the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.Explorer;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

public class ObjectExplorerNode
{
    /// <summary>
    /// Prefix joined with short type names for every reflection lookup into the explorer assembly.
    /// It is public, static and writable, so changing it changes all later lookups.
    /// </summary>
    public static string SmoNamespacePrefix = "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.";

    /// <summary>
    /// Static and set at the end of each constructor run, so a newer instance overwrites the value
    /// left by an older one. It holds the non-public instance property "Items" of
    /// ExplorerHierarchy.
    /// </summary>
    public static PropertyInfo ConnectionProperty;

    /// <summary>
    /// The accessor named "ConnectionName" on TargetServersNode, or null if there is none
    /// (FirstOrDefault). Like ConnectionProperty, it is static and replaced by each new instance.
    /// </summary>
    public static AccessorCache ExplorerProvider;

    /// <summary>
    /// Cache for the Tree property. It is set only on a successful lookup, so a failed lookup is
    /// retried on the next access.
    /// </summary>
    private TreeView treeView;

    /// <summary>
    /// Maps a single NodeTypes value to the URN token that CurrentNodeTypeName asks NamedUrn for.
    /// The keys are exact, so a combined flag value finds no entry.
    /// </summary>
    private readonly Dictionary<NodeTypes, string> nodeTypeTokens;

    /// <summary>
    /// The one menu item this instance shares. It is attached to explorer nodes, and its Parent
    /// records the most recent current node.
    /// </summary>
    private ExplorerMenuItem menuItem;

    private readonly VsAddIn addIn;

    /// <summary>
    /// Public static getter on ExplorerHierarchy, resolved once. It stays null if the getter is
    /// missing, and then GetConnectionInfo returns null.
    /// </summary>
    private MethodInfo sharedHierarchyGetter;

    /// <summary>
    /// Stay null when the tree was not found at construction, which makes the Add/Remove handler
    /// methods do nothing.
    /// </summary>
    private EventInfo nodeExpandedEvent;

    private EventInfo beforeNodeCollapsedEvent;

    public ObjectExplorerNode(VsAddIn addIn)
    {
        // SupportedServerCollection is used only as a known type for locating the explorer
        // assembly, which holds the non-public types looked up below.
        Assembly explorerAssembly = Assembly.GetAssembly(typeof(SupportedServerCollection));
        sharedHierarchyGetter = explorerAssembly.GetType(SmoNamespacePrefix + "ExplorerHierarchy").GetMethod("get_sharedHierarchyObject", BindingFlags.Static | BindingFlags.Public);
        ExplorerProvider = AccessorCache.GetPropertyAccessors(explorerAssembly.GetType(SmoNamespacePrefix + "TargetServersNode")).Where((AccessorCache t) => t.Name == "ConnectionName").FirstOrDefault();
        // Created before SubscribeToContextChanges, because a context change can reach
        // HandleNodeChanged, and that method uses menuItem straight away.
        menuItem = new ExplorerMenuItem("All", NodeTypes.All);
        // Must be assigned before InitializeTreeEvents, because Tree reads addIn.Dte2 to find the
        // explorer window.
        this.addIn = addIn;
        nodeTypeTokens = new Dictionary<NodeTypes, string>();
        nodeTypeTokens[NodeTypes.Server] = "ServerName";
        nodeTypeTokens[NodeTypes.Database] = "DatabaseName";
        nodeTypeTokens[NodeTypes.Table] = "Name";
        nodeTypeTokens[NodeTypes.Column] = "Name";
        nodeTypeTokens[NodeTypes.View] = "ViewName";
        nodeTypeTokens[NodeTypes.StoredProcedure] = "StoredProcedureName";
        nodeTypeTokens[NodeTypes.Databases] = "DatabaseName";
        nodeTypeTokens[NodeTypes.Tables] = "TableSchema";
        nodeTypeTokens[NodeTypes.Views] = "TableSchema";
        nodeTypeTokens[NodeTypes.StoredProcedures] = "TableSchema";
        nodeTypeTokens[NodeTypes.Functions] = "TableSchema";
        nodeTypeTokens[NodeTypes.LinkedServerDatabase] = "CatalogName";
        nodeTypeTokens[NodeTypes.SystemDatabases] = "DatabaseName";
        // Can throw if the context service is missing, in which case construction fails and
        // ConnectionProperty below is not set.
        SubscribeToContextChanges();
        // Runs after SubscribeToContextChanges. If the tree window is not available yet, the tree
        // events stay unresolved for the whole life of this instance.
        InitializeTreeEvents();
        ConnectionProperty = explorerAssembly.GetType(SmoNamespacePrefix + "ExplorerHierarchy").GetProperty("Items", BindingFlags.NonPublic | BindingFlags.Instance);
    }

    /// <summary>
    /// Exposes the shared menu item itself, not a copy, so callers see the current Parent and can
    /// change it.
    /// </summary>
    public ExplorerMenuItem NodeInfo
    {
        get
        {
            return menuItem;
        }
    }

    /// <summary>
    /// Gets the explorer TreeView from the cache, or else by scanning the DTE windows. Returns null
    /// if no explorer tool window exists or its window is not a TreeView.
    /// </summary>
    public TreeView Tree
    {
        get
        {
            if (treeView != null)
            {
                return treeView;
            }
            // Scanning stops at the first Object Explorer tool window found. If that window is not
            // a TreeView, null is returned without checking any other windows.
            foreach (global::EnvDTE.Window window in addIn.Dte2.Windows)
            {
                if (window.Object is global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ObjectExplorerToolWindow)
                {
                    global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ObjectExplorerToolWindow objectExplorerToolWindow = window.Object as global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ObjectExplorerToolWindow;
                    if (objectExplorerToolWindow.Window is TreeView)
                    {
                        treeView = (objectExplorerToolWindow.Window as TreeView);
                        return treeView;
                    }
                    return null;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Resolves the tree's NodeExpanded and BeforeNodeCollapsed events, public or non-public, by
    /// name on the tree's runtime type. Each one stays null if the tree or the event is missing.
    /// </summary>
    private void InitializeTreeEvents()
    {
        if (Tree == null)
        {
            return;
        }
        Type type = Tree.GetType();
        nodeExpandedEvent = type.GetEvent("NodeExpanded", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        beforeNodeCollapsedEvent = type.GetEvent("BeforeNodeCollapsed", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
    }

    /// <summary>
    /// Despite its name, this attaches method on target to the tree's BeforeNodeCollapsed event. It
    /// returns the created delegate, which the caller must keep and pass to RemoveSelectionHandler
    /// to detach it.
    /// </summary>
    public Delegate AddSelectionHandler(object target, MethodInfo method)
    {
        if (beforeNodeCollapsedEvent == null)
        {
            return null;
        }
        // Delegate.CreateDelegate throws ArgumentException when method's signature does not fit
        // the event's handler type, so the handler method must match that delegate exactly.
        Delegate handler = Delegate.CreateDelegate(beforeNodeCollapsedEvent.EventHandlerType, target, method);
        beforeNodeCollapsedEvent.AddEventHandler(Tree, handler);
        return handler;
    }

    /// <summary>
    /// Detaches a delegate returned by AddSelectionHandler. A null handler, or an unresolved event,
    /// is ignored.
    /// </summary>
    public void RemoveSelectionHandler(Delegate handler)
    {
        if (handler == null || beforeNodeCollapsedEvent == null)
        {
            return;
        }
        beforeNodeCollapsedEvent.RemoveEventHandler(Tree, handler);
    }

    /// <summary>
    /// Attaches method on target to the tree's NodeExpanded event and returns the delegate needed
    /// later by RemoveContextHandler. Returns null when the event was not resolved.
    /// </summary>
    public Delegate AddContextHandler(object target, MethodInfo method)
    {
        if (nodeExpandedEvent == null)
        {
            return null;
        }
        Delegate handler = Delegate.CreateDelegate(nodeExpandedEvent.EventHandlerType, target, method);
        nodeExpandedEvent.AddEventHandler(Tree, handler);
        return handler;
    }

    /// <summary>
    /// Counterpart of AddContextHandler. It does nothing for a null handler or an unresolved event.
    /// </summary>
    public void RemoveContextHandler(Delegate handler)
    {
        if (handler == null || nodeExpandedEvent == null)
        {
            return;
        }
        nodeExpandedEvent.RemoveEventHandler(Tree, handler);
    }

    /// <summary>
    /// Asks the tree's non-public FindExistingHierarchyWorker whether a hierarchy already exists
    /// for the connection. The variant built with the flag true (the same flag GetHierarchy takes
    /// as withDb) is tried first, then the variant built with false. Requires Tree to be non-null.
    /// </summary>
    public bool CheckIfAlreadyConnected(UIConnectionInfo uiConn, out bool withDb)
    {
        SqlOlapConnectionInfoBase coreConnectionInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, false);
        TreeView tree = this.Tree;
        MethodInfo method = tree.GetType().GetMethod("FindExistingHierarchyWorker", BindingFlags.Instance | BindingFlags.NonPublic);
        SqlOlapConnectionInfoBase coreConnectionInfo2 = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, true);
        // Outcomes: a match on the first variant gives true with withDb true; a match only on the
        // second gives true with withDb false; no match on either gives false with withDb false.
        if (!Convert.ToBoolean(method.Invoke(tree, new object[]
        {
            coreConnectionInfo2
        })))
        {
            if (!Convert.ToBoolean(method.Invoke(tree, new object[]
            {
                coreConnectionInfo
            })))
            {
                withDb = false;
                return false;
            }
            withDb = false;
            return true;
        }
        withDb = true;
        return true;
    }

    /// <summary>
    /// Pass the withDb value that CheckIfAlreadyConnected reported, so the connection info is built
    /// the same way as the one that matched. The non-public tree method is called with that info
    /// and an empty string.
    /// </summary>
    public IExplorerHierarchy GetHierarchy(UIConnectionInfo uiConn, bool withDb)
    {
        SqlOlapConnectionInfoBase coreConnectionInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, withDb);
        TreeView tree = this.Tree;
        return (IExplorerHierarchy)tree.GetType().GetMethod("GetHierarchy", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[]
        {
            coreConnectionInfo,
            ""
        });
    }

    /// <summary>
    /// Finds the ContextService among the Object Explorer service's container components and
    /// subscribes OnCurrentContextChanged to its CurrentContextChanged event. It returns quietly
    /// when the shell service is absent.
    /// </summary>
    private void SubscribeToContextChanges()
    {
        if (ShellServices.ObjectExplorerService == null)
        {
            return;
        }
        global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ObjectExplorerService objectExplorerService = ShellServices.ObjectExplorerService as global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ObjectExplorerService;
        int num;
        INodeInformation[] array;
        objectExplorerService.GetSelectedNodes(out num, out array);
        global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ContextService contextService = null;
        // Takes the first component that is a ContextService. Any later ones are ignored.
        foreach (global::System.ComponentModel.Component component in objectExplorerService.Container.Components)
        {
            if (component is global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ContextService)
            {
                contextService = (component as global::Microsoft.SqlServer.Management.SqlStudio.Explorer.ContextService);
                break;
            }
        }
        // Throws instead of returning, so the whole constructor fails when the explorer context
        // cannot be reached.
        if (contextService == null)
        {
            throw new Exception("Cannot get ObjectExplorerContext. New Slick Code operations will fail.");
        }
        contextService.ObjectExplorerContext.CurrentContextChanged += new NodesChangedEventHandler(this.OnCurrentContextChanged);
    }

    /// <summary>
    /// Only the first changed node is passed on, and an empty change list is ignored. The node is
    /// wrapped in ObjectExplorerNode2 so HandleNodeChanged can read its URN path and node
    /// information.
    /// </summary>
    private void OnCurrentContextChanged(object sender, NodesChangedEventArgs e)
    {
        System.Collections.Generic.IList<INavigationContext> changedNodes = e.ChangedNodes;
        if (changedNodes.Count <= 0)
        {
            return;
        }
        this.HandleNodeChanged(new ObjectExplorerNode2(changedNodes[0]));
    }

    /// <summary>
    /// Maps a full explorer node type name to NodeTypes using a case-insensitive ordinal
    /// comparison. For example, "...ObjectExplorer.Table+TableNode" gives Table (8). Nested types
    /// are written with '+', and any name not listed gives None. UDF and AllInEnum are never
    /// produced here.
    /// </summary>
    public static NodeTypes ParseNodeType(string typeName)
    {
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.ServerNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Server;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.Databases+DatabaseNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Databases;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.TargetServersNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.LinkedServerDatabase;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.DatabaseFolder", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Database;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.SystemDatabasesNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.SystemDatabases;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.Table+TableNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Table;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.View+ViewNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.View;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.StoredProcedure+StoredProcedureNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.StoredProcedure;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.TablesNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Tables;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.ViewsNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Views;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.StoredProceduresNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.StoredProcedures;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.UserDefinedFunctionsNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Functions;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.Table+ColumnNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.Column;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.DatabaseRolesFolder+DatabaseRoleNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.DatabaseRole;
        }
        if (string.Equals(typeName, "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.UsersFolder+UserNode", StringComparison.OrdinalIgnoreCase))
        {
            return NodeTypes.DatabaseUser;
        }
        return NodeTypes.None;
    }

    /// <summary>
    /// Picks a URN token name from marker checks on the node, tested in the same order BuildUrn
    /// uses. The names returned are the same strings as the values in nodeTypeTokens. A null node
    /// gives "ServerName", and so does any node that no check matches.
    /// </summary>
    public string GetSqlTypeName(Node node)
    {
        if (node == null)
        {
            return "ServerName";
        }
        // Checks run from top to bottom and the first match wins, so reordering them changes the
        // result for nodes that match more than one marker.
        if (node.HasData(new byte[]
        {
            1
        }))
        {
            return "DatabaseName";
        }
        if (node.HasData(new byte[]
        {
            2
        }))
        {
            // For nodes carrying the second marker, the result depends on the parent node's
            // markers instead of the node's own. Parent must be non-null here.
            if (!node.Parent.HasData(new byte[]
            {
                176
            }))
            {
                if (!node.Parent.HasData(new byte[]
                {
                    177
                }))
                {
                    if (!node.Parent.HasData(new byte[]
                    {
                        63,
                        82
                    }))
                    {
                        return "ServerName";
                    }
                    return "TableSchema";
                }
                else
                {
                    return "TableSchema";
                }
            }
            else
            {
                return "TableSchema";
            }
        }
        else
        {
            // Nodes with neither of the first two markers are classified by their own markers: the
            // first two give "TableSchema", the next gives "Name", the three two-byte markers give
            // "ViewName", and the last gives "StoredProcedureName".
            if (!node.HasData(new byte[]
            {
                176
            }))
            {
                if (!node.HasData(new byte[]
                {
                    177
                }))
                {
                    if (!node.HasData(new byte[]
                    {
                        92
                    }))
                    {
                        if (node.HasData(new byte[]
                        {
                            85,
                            82
                        }) || node.HasData(new byte[]
                        {
                            82,
                            89
                        }) || node.HasData(new byte[]
                        {
                            63,
                            82
                        }))
                        {
                            return "ViewName";
                        }
                        if (node.HasData(new byte[]
                        {
                            102,
                            89
                        }))
                        {
                            return "StoredProcedureName";
                        }
                        return "ServerName";
                    }
                    else
                    {
                        return "Name";
                    }
                }
                else
                {
                    return "TableSchema";
                }
            }
            else
            {
                return "TableSchema";
            }
        }
    }

    /// <summary>
    /// Builds an XML-like path from serverName and databaseName, then appends elements chosen by
    /// the node's markers. Labels are inserted unescaped. Schema labels come from the parent, or
    /// from the grandparent for the column-style branch.
    /// </summary>
    public string BuildUrn(string serverName, string databaseName, Node node)
    {
        // Example: BuildUrn("S1", "Db1", null) returns
        // "<ServerName>S1</ServerName><DatabaseName>Db1</DatabaseName>", which is also the
        // fallback when no marker matches.
        string urn = string.Concat(new string[]
        {
            "<ServerName>",
            serverName,
            "</ServerName><DatabaseName>",
            databaseName,
            "</DatabaseName>"
        });
        if (node == null)
        {
            return urn;
        }
        // This adds a second DatabaseName element, taken from node.Label, after the one built from
        // databaseName.
        if (node.HasData(new byte[]
        {
            1
        }))
        {
            return urn + "<DatabaseName>" + node.Label + "</DatabaseName>";
        }
        // Column-style branch: the parent's label becomes the table or view name, the
        // grandparent's label becomes the schema, and the node's own label becomes ColumnName. If
        // the parent matches none of the three markers, control falls through to the plain urn at
        // the end.
        if (node.HasData(new byte[]
        {
            2
        }))
        {
            if (node.Parent.HasData(new byte[]
            {
                176
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<TableName>",
                    node.Parent.Label,
                    "</TableName><TableSchema>",
                    node.Parent.Parent.Label,
                    "</TableSchema>",
                    "<ColumnName>",
                    node.Label,
                    "</ColumnName>"
                });
            }
            if (node.Parent.HasData(new byte[]
            {
                177
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<ViewName>",
                    node.Parent.Label,
                    "</ViewName><TableSchema>",
                    node.Parent.Parent.Label,
                    "</TableSchema>",
                    "<ColumnName>",
                    node.Label,
                    "</ColumnName>"
                });
            }
            if (node.Parent.HasData(new byte[]
            {
                63,
                82
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<ViewName>",
                    node.Parent.Label,
                    "</ViewName><TableSchema>",
                    node.Parent.Parent.Label,
                    "</TableSchema>",
                    "<ColumnName>",
                    node.Label,
                    "</ColumnName>"
                });
            }
        }
        else
        {
            // Object-style branch: the node's label names the table, view or procedure, and the
            // parent's label supplies TableSchema. The two-byte markers are checked after the
            // single-byte ones.
            if (node.HasData(new byte[]
            {
                176
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<TableName>",
                    node.Label,
                    "</TableName><TableSchema>",
                    node.Parent.Label,
                    "</TableSchema>"
                });
            }
            if (node.HasData(new byte[]
            {
                177
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<ViewName>",
                    node.Label,
                    "</ViewName><TableSchema>",
                    node.Parent.Label,
                    "</TableSchema>"
                });
            }
            if (node.HasData(new byte[]
            {
                92
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<StoredProcedureName>",
                    node.Label,
                    "</StoredProcedureName><TableSchema>",
                    node.Parent.Label,
                    "</TableSchema>"
                });
            }
            // Any one of these three markers gives a ViewName element, the same element that
            // GetSqlTypeName's "ViewName" result corresponds to.
            if (node.HasData(new byte[]
            {
                85,
                82
            }) || node.HasData(new byte[]
            {
                82,
                89
            }) || node.HasData(new byte[]
            {
                63,
                82
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<ViewName>",
                    node.Label,
                    "</ViewName><TableSchema>",
                    node.Parent.Label,
                    "</TableSchema>"
                });
            }
            if (node.HasData(new byte[]
            {
                102,
                89
            }))
            {
                return string.Concat(new string[]
                {
                    urn,
                    "<StoredProcedureName>",
                    node.Label,
                    "</StoredProcedureName><TableSchema>",
                    node.Parent.Label,
                    "</TableSchema>"
                });
            }
        }
        return urn;
    }

    public static string GetUrnName(string urnText)
    {
        NamedUrn urn = new NamedUrn(urnText);
        string text = urn.GetAttribute("Schema") ?? "";
        if (text != "")
        {
            return text;
        }
        if (urn.Parent != null)
        {
            return GetUrnName(urn.Parent.ToString());
        }
        return text;
    }

    /// <summary>
    /// Returns the Table name, or else the SynonymUnSchemaBound name, from the nearest URN level
    /// that has either. It recurses through parents and returns "" when no level has one.
    /// </summary>
    public string FindTypeName(string urnText)
    {
        NamedUrn urn = new NamedUrn(urnText);
        string text = urn.GetNameForType("Table") ?? (urn.GetNameForType("SynonymUnSchemaBound") ?? "");
        if (text != "")
        {
            return text;
        }
        if (urn.Parent != null)
        {
            return this.FindTypeName(urn.Parent.ToString());
        }
        return text;
    }

    /// <summary>
    /// Despite the method's name, the value comes from the URN's Database level, with null turned
    /// into "". GetConnectionInfo and CurrentSchemaName use it as a database name.
    /// </summary>
    public string GetSchemaName(string urnText)
    {
        string nameForType = new NamedUrn(urnText).GetNameForType("Database");
        if (nameForType == null)
        {
            nameForType = "";
        }
        return nameForType;
    }

    /// <summary>
    /// Returns the URN's Server-level name. Unlike the sibling methods it does not turn null into
    /// "", so callers get whatever GetNameForType returns.
    /// </summary>
    public string GetObjectName(string urnText)
    {
        return new NamedUrn(urnText).GetNameForType("Server");
    }

    private string GetViewName(string urnText)
    {
        string nameForType = new NamedUrn(urnText).GetNameForType("View");
        if (nameForType == null)
        {
            nameForType = "";
        }
        return nameForType;
    }

    private string GetStoredProcedureName(string urnText)
    {
        string nameForType = new NamedUrn(urnText).GetNameForType("StoredProcedure");
        if (nameForType == null)
        {
            nameForType = "";
        }
        return nameForType;
    }

    /// <summary>
    /// Returns the View-level name of the current node's URN via GetViewName, so the result is a
    /// view name, or "".
    /// </summary>
    public string CurrentDatabaseName()
    {
        return this.GetViewName(menuItem.Parent.Context);
    }

    /// <summary>
    /// Returns the StoredProcedure-level name of the current node's URN via GetStoredProcedureName,
    /// or "".
    /// </summary>
    public string CurrentServerName()
    {
        return this.GetStoredProcedureName(menuItem.Parent.Context);
    }

    public string CurrentUrnName()
    {
        return GetUrnName(menuItem.Parent.Context);
    }

    public string CurrentTypeName()
    {
        return this.FindTypeName(menuItem.Parent.Context);
    }

    /// <summary>
    /// Looks up the URN token for the current node's ParentKind and reads that level from its URN.
    /// For example, Tables maps to "TableSchema". Kinds with no entry, such as DatabaseRole or a
    /// combined flag value, give "".
    /// </summary>
    public string CurrentNodeTypeName()
    {
        string tokenName;
        if (!nodeTypeTokens.TryGetValue(menuItem.ParentKind, out tokenName))
        {
            return "";
        }
        return new NamedUrn(menuItem.Parent.Context).GetNameForType(tokenName);
    }

    public string CurrentObjectName()
    {
        return this.GetObjectName(menuItem.Parent.Context);
    }

    public string CurrentSchemaName()
    {
        return this.GetSchemaName(menuItem.Parent.Context);
    }

    /// <summary>
    /// Wraps GetConnectionInfo, which can return null, and turns a null connection string into "",
    /// so the result is never null.
    /// </summary>
    public string GetConnectionName()
    {
        return SqlHelper.GetConnectionString(GetConnectionInfo()) ?? "";
    }

    /// <summary>
    /// Builds a UIConnectionInfo for the current node, or returns null when no node is stored, the
    /// node has no connection, or the shared hierarchy getter was not resolved.
    /// </summary>
    public UIConnectionInfo GetConnectionInfo()
    {
        if (menuItem.Parent == null)
        {
            return null;
        }
        SqlOlapConnectionInfoBase connection = menuItem.Parent.Connection;
        if (connection == null || sharedHierarchyGetter == null)
        {
            return null;
        }
        // The static getter is called with the stored node as its argument, and the result is
        // copied before use. The database name is then set only on that copy.
        UIConnectionInfo uiconnectionInfo = (sharedHierarchyGetter.Invoke(null, new object[]
        {
            menuItem.Parent
        }) as UIConnectionInfo).Copy();
        // A database name already in the connection wins over the one derived from the node's URN.
        if (!string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(uiconnectionInfo)))
        {
            return uiconnectionInfo;
        }
        // CurrentSchemaName reads the URN's Database level, so selecting a node inside a database
        // fills in that database when the connection has none. An empty name leaves the connection
        // as it is.
        string text = this.CurrentSchemaName();
        if (!string.IsNullOrEmpty(text))
        {
            UIConnectionInfoUtil.SetDatabaseName(uiconnectionInfo, text);
        }
        return uiconnectionInfo;
    }

    /// <summary>
    /// Records the node as menuItem.Parent, then attaches menuItem to the node's menu hierarchy if
    /// the node qualifies. Parent is updated even when a later check returns early, so the Current*
    /// methods always see the latest node.
    /// </summary>
    public void HandleNodeChanged(ObjectExplorerNode2 node)
    {
        if (node == null)
        {
            return;
        }
        menuItem.Parent = node.NodeInformation;
        NodeTypes definitionId = menuItem.AllowedKinds;
        // When AllowedKinds is narrowed from All, the node is skipped if its URN path does not
        // parse to any known NodeTypes value.
        if (definitionId != NodeTypes.All)
        {
            NodeTypes nodeTypes = ParseNodeType(node.UrnPath);
            if (nodeTypes == NodeTypes.None)
            {
                return;
            }
        }
        if (node.NodeInformation == null)
        {
            return;
        }
        // The node's menu handler must be a HierarchyObject that also implements
        // IWinformsMenuHandler, or nothing is attached.
        HierarchyObject hierarchyObject = (((IServiceProvider)node.NodeInformation).GetService(typeof(IMenuHandler)) as IMenuHandler) as HierarchyObject;
        if (hierarchyObject == null || !(hierarchyObject is IWinformsMenuHandler))
        {
            return;
        }
        Type type = hierarchyObject.GetType();
        IList childNodes = null;
        // Searches the runtime type and up to three base types for a field named "_childNodes",
        // public or non-public. A list found at any of those levels is used, and if none is found
        // after four levels the method returns.
        for (int level = 0; level < 4; level++)
        {
            FieldInfo field = type.GetField("_childNodes", BindingFlags.Instance | BindingFlags.GetField | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
            {
                childNodes = (field.GetValue(hierarchyObject) as ArrayList);
                break;
            }
            type = type.BaseType;
        }
        if (childNodes == null)
        {
            return;
        }
        // The Contains check stops the same shared menuItem from being added twice when a node is
        // selected again.
        if (!childNodes.Contains(menuItem))
        {
            hierarchyObject.AddChild("TheLab", menuItem);
        }
    }

    /// <summary>
    /// Bit flags stored in a long. Server through SystemDatabases are the sixteen single bits from
    /// 1 to 32768, so they can be combined into a mask.
    /// </summary>
    [Flags]
    public enum NodeTypes : long
    {
        /// <summary>
        /// -1 has every bit set, so it includes every flag, including any bits above the sixteen
        /// defined here.
        /// </summary>
        All = -1L,
        None = 0L,
        Server = 1L,
        Database = 2L,
        Databases = 4L,
        Table = 8L,
        View = 16L,
        StoredProcedure = 32L,
        UDF = 64L,
        DatabaseRole = 128L,
        DatabaseUser = 256L,
        Tables = 512L,
        Views = 1024L,
        StoredProcedures = 2048L,
        Functions = 4096L,
        Column = 8192L,
        LinkedServerDatabase = 16384L,
        SystemDatabases = 32768L,
        /// <summary>
        /// 65535 is the sum of the sixteen defined bits (1 + 2 + ... + 32768), so it covers exactly
        /// the declared flags, unlike All.
        /// </summary>
        AllInEnum = 65535L
    }

    /// <summary>
    /// Sixteen consecutive values, 0 through 15, one name per slot number.
    /// </summary>
    public enum CodeSlot
    {
        Code0 = 0,
        Code1 = 1,
        Code2 = 2,
        Code3 = 3,
        Code4 = 4,
        Code5 = 5,
        Code6 = 6,
        Code7 = 7,
        Code8 = 8,
        Code9 = 9,
        Code10 = 10,
        Code11 = 11,
        Code12 = 12,
        Code13 = 13,
        Code14 = 14,
        Code15 = 15
    }
}
