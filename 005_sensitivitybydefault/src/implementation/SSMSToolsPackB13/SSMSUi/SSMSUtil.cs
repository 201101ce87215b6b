/*
 * Tracks which node is selected in the SSMS Object Explorer and derives names and connection
 * details from it, reaching internal SSMS members through Reflection. The constructor resolves
 * those members, fills NodeTypeMap and creates the one shared NodeMenuHandler. It then subscribes
 * to the context service and looks up the tree's events; if ExplorerTree cannot be found at that
 * point, the event fields stay null and the Add methods return null. OnCurrentContextChanged
 * passes the first changed node to AttachNode, which stores it as the handler's Parent, and the
 * name and connection getters then read that Parent's Context URN.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.Explorer;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/*------------------------------------------------
| Keeps track of the node that is selected in the SSMS Object Explorer tree and
| exposes the names and the connection information of that node. It also hooks
| the events of the tree so that other classes can respond to SSMS state changes.
------------------*/
public class ExplorerTreeNode
{
    #region declarations
    /*------------------------------------------------
    | A property of an SSMS type, looked up through Reflection.
    ------------------*/
    public static PropertyInfo ContextProperty;

    /// <summary>
    /// The first accessor whose Name equals a looked-up string, among the accessors of an SSMS
    /// type; FirstOrDefault leaves it null when none match. It is static, so every new instance
    /// overwrites it.
    /// </summary>
    public static PropertyAccessor SelectedServerType;

    /*------------------------------------------------
    | This is where the main TreeView object will get bound to. It is basically a copy by reference.
    ------------------*/
    private TreeView db_tree;

    /*------------------------------------------------
    | A Dictionary (hash-table) that maps a 'NodeTypes' enum value to the type name used in a node's URN.
    ------------------*/
    private Dictionary<NodeTypes, string> NodeTypeMap;

    /*------------------------------------------------
    | The menu handler that gets attached to the selected explorer node.
    ------------------*/
    private NodeMenuHandler currentNode;

    /// <summary>
    /// The host given to the constructor; ExplorerTree walks the Windows collection reached through
    /// it.
    /// </summary>
    private DteHost dteHost;

    /*------------------------------------------------
    | The SSMS method that returns the connection info of a node, found through Reflection.
    ------------------*/
    private MethodInfo method_GetSelectedNodesInfo;

    /// <summary>
    /// Set by preEventHooks; AddContextHandler and RemoveContextHandler do nothing while it is
    /// null.
    /// </summary>
    private EventInfo eventBeceService;

    /// <summary>
    /// Set by preEventHooks; AddNavigationHandler and RemoveNavigationHandler do nothing while it
    /// is null.
    /// </summary>
    private EventInfo eventTreeMouseDown;

    /// <summary>
    /// Prepended to every type name the constructor looks up in the SSMS assembly; being static, it
    /// is set once when the class is first used.
    /// </summary>
    public static string TypeNamePrefix = ResourceDecryptor.LookupString(30066);
    #endregion declarations

    #region node types
    /// <summary>
    /// Each named type is a single bit so values can be combined as a mask. All is -1, which sets
    /// every bit of the long, while AllInEnum sets only the low 16 bits: 1 + 2 + ... + 32768 =
    /// 65535, exactly Server through SystemDatabases.
    /// </summary>
    [Flags]
    public enum NodeTypes : long
    {
        None = 0,
        All = -1,
        Server = 1,
        Database = 2,
        Databases = 4,
        Table = 8,
        View = 16,
        StoredProcedure = 32,
        UDF = 64,
        DatabaseRole = 128,
        DatabaseUser = 256,
        Tables = 512,
        Views = 1024,
        StoredProcedures = 2048,
        Functions = 4096,
        Column = 8192,
        LinkedServerDatabase = 16384,
        SystemDatabases = 32768,
        AllInEnum = 65535
    }

    public enum ExplorerSection : int
    {
        Slot0 = 0,
        Slot1 = 1,
        Slot2 = 2,
        Slot3 = 3,
        Slot4 = 4,
        Slot5 = 5,
        Slot6 = 6,
        Slot7 = 7,
        Slot8 = 8,
        Slot9 = 9,
        Slot10 = 10,
        Slot11 = 11,
        Slot12 = 12,
        Slot13 = 13,
        Slot14 = 14,
        Slot15 = 15
    }
    #endregion node types

    #region constructors
    /*------------------------------------------------
    | The constructor: looks up the SSMS members that are needed through Reflection, fills the
    | type name map, creates the menu handler and hooks the Object Explorer events.
    ------------------*/
    public ExplorerTreeNode(DteHost host)
    {
        // The assembly holding SupportedServerCollection is used as the place to find the internal
        // SSMS types by name.
        Assembly mySSMSAssembly = Assembly.GetAssembly(typeof(Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.SupportedServerCollection));

        // If the named type is absent, GetType returns null and the GetMethod call throws a
        // NullReferenceException, so construction fails.
        method_GetSelectedNodesInfo = mySSMSAssembly.GetType(TypeNamePrefix + ResourceDecryptor.LookupString(29144)).GetMethod(ResourceDecryptor.LookupString(29138), (BindingFlags)IntConstants.fi(119));

        // Gathers the accessors of another SSMS type; the filter below keeps the first whose Name
        // matches.
        PropertyAccessor[] accessors = PropertyAccessor.GetPropertyAccessors(mySSMSAssembly.GetType(TypeNamePrefix + ResourceDecryptor.LookupString(29169)));
        SelectedServerType = accessors.Where(p => p.Name == ResourceDecryptor.LookupString(19122)).FirstOrDefault();

        // Static, like SelectedServerType, so it is reset by each construction.
        ContextProperty = mySSMSAssembly.GetType(TypeNamePrefix + ResourceDecryptor.LookupString(28955)).GetProperty(ResourceDecryptor.LookupString(28949), (BindingFlags)IntConstants.fi(25));

        // Must be assigned before preEventHooks, because ExplorerTree reads windows through
        // dteHost.
        dteHost = host;

        // Keys map to the URN type name that GetNodeLabel passes to GetNameForType. Entries are
        // set through the indexer, so a key given twice keeps the later value instead of throwing.
        NodeTypeMap = new Dictionary<NodeTypes, string>();
        NodeTypeMap[NodeTypes.Server] = ResourceDecryptor.LookupString(28998);
        NodeTypeMap[NodeTypes.Database] = ResourceDecryptor.LookupString(30386);
        NodeTypeMap[NodeTypes.Databases] = ResourceDecryptor.LookupString(28970);
        NodeTypeMap[NodeTypes.Table] = ResourceDecryptor.LookupString(29004);
        NodeTypeMap[(NodeTypes)IntConstants.fi(37)] = ResourceDecryptor.LookupString(28931);
        NodeTypeMap[(NodeTypes)IntConstants.fi(7)] = ResourceDecryptor.LookupString(30340);
        NodeTypeMap[(NodeTypes)IntConstants.fi(166)] = ResourceDecryptor.LookupString(30360);
        NodeTypeMap[(NodeTypes)IntConstants.fi(40)] = ResourceDecryptor.LookupString(28986);
        NodeTypeMap[(NodeTypes)IntConstants.fi(172)] = ResourceDecryptor.LookupString(30359);
        NodeTypeMap[(NodeTypes)IntConstants.fi(56)] = ResourceDecryptor.LookupString(29044);
        NodeTypeMap[(NodeTypes)IntConstants.fi(173)] = ResourceDecryptor.LookupString(30354);
        NodeTypeMap[(NodeTypes)IntConstants.fi(36)] = ResourceDecryptor.LookupString(30393);
        NodeTypeMap[(NodeTypes)IntConstants.fi(174)] = ResourceDecryptor.LookupString(28960);
        NodeTypeMap[(NodeTypes)IntConstants.fi(38)] = ResourceDecryptor.LookupString(29019);

        // Created once and reused for every attached node, so AttachNode only moves its Parent
        // rather than creating new handlers.
        currentNode = new NodeMenuHandler(ResourceDecryptor.LookupString(29049), NodeTypes.All);

        // Initialize the ObjectExplorerService bits
        getObjExplorerService();

        // Runs only if getObjExplorerService did not throw; that method throws when no
        // ContextService is found, which aborts construction.
        preEventHooks();
    }
    #endregion constructors

    #region tree
    public NodeMenuHandler CurrentNode
    {
        get
        {
            return currentNode;
        }
    }

    /*------------------------------------------------
    | Finds the TreeView of the SSMS Object Explorer tool window.
    ------------------*/
    public TreeView ExplorerTree
    {
        get
        {
            // A found tree is cached, so later calls skip the window scan; a failed lookup is not
            // cached and is retried on the next call.
            if (db_tree != null)
                return db_tree;

            // The scan stops at the first ObjectExplorerToolWindow, whether or not it wraps a
            // TreeView.
            foreach (EnvDTE.Window w in dteHost.q.Windows)
            {
                if (w.Object is ObjectExplorerToolWindow)
                {
                    ObjectExplorerToolWindow window = w.Object as ObjectExplorerToolWindow;

                    if (window.Window is TreeView)
                    {
                        db_tree = window.Window as TreeView;
                        return db_tree;
                    }

                    // The first Object Explorer window decides the result: if its Window is not a
                    // TreeView, null is returned without checking any other window.
                    return null;
                }
            }

            return null;
        }
    }

    /*------------------------------------------------
    | Looks up the events of the tree control so that handlers can be attached to them.
    ------------------*/
    private void preEventHooks()
    {
        // Without a tree there is nothing to reflect over, so both event fields stay null.
        if (this.ExplorerTree == null)
            return;

        Type treeType = this.ExplorerTree.GetType();
        // GetEvent returns null when no event with that name matches the flags, which leaves the
        // matching Add and Remove methods inert.
        eventBeceService = treeType.GetEvent(ResourceDecryptor.LookupString(30425), (BindingFlags)IntConstants.fi(14));
        eventTreeMouseDown = treeType.GetEvent(ResourceDecryptor.LookupString(30379), (BindingFlags)IntConstants.fi(14));
    }
    #endregion tree

    #region SSMS handlers
    /// <summary>
    /// Builds a delegate of the event's own handler type, bound to receiver and method, so the
    /// method's signature must fit that type or CreateDelegate throws. The returned delegate is
    /// what the caller later passes to RemoveNavigationHandler; a null return means nothing was
    /// attached.
    /// </summary>
    public Delegate AddNavigationHandler(object receiver, MethodInfo method)
    {
        if (eventTreeMouseDown == null)
            return null;

        Delegate d = Delegate.CreateDelegate(eventTreeMouseDown.EventHandlerType, receiver, method);

        // Attaches to the cached ExplorerTree found during construction.
        eventTreeMouseDown.AddEventHandler(this.ExplorerTree, d);

        return d;
    }

    public void RemoveNavigationHandler(Delegate handler)
    {
        if (handler == null)
            return;

        if (eventTreeMouseDown == null)
            return;

        // Removal succeeds only for a delegate equal to one that was added, meaning the same
        // target and method, such as the value AddNavigationHandler returned.
        eventTreeMouseDown.RemoveEventHandler(this.ExplorerTree, handler);
    }

    /// <summary>
    /// Works like AddNavigationHandler but on the other looked-up tree event; keep the returned
    /// delegate for RemoveContextHandler.
    /// </summary>
    public Delegate AddContextHandler(object receiver, MethodInfo method)
    {
        if (eventBeceService == null)
            return null;

        Delegate d = Delegate.CreateDelegate(eventBeceService.EventHandlerType, receiver, method);

        eventBeceService.AddEventHandler(this.ExplorerTree, d);

        return d;
    }

    public void RemoveContextHandler(Delegate handler)
    {
        if (handler == null)
            return;

        if (eventBeceService == null)
            return;

        // As with navigation handlers, the delegate must equal one that was added for removal to
        // take effect.
        eventBeceService.RemoveEventHandler(this.ExplorerTree, handler);
    }
    #endregion SSMS handlers

    #region connections
    /*------------------------------------------------
    | Checks whether the connection attempt is a NEW connection or an
    | existing connection that has already been made by the
    | active ObjectExplorer instance in SSMS.
    ------------------*/
    public bool CheckIfAlreadyConnected(UIConnectionInfo uiConn, out bool withDb)
    {
        // Two variants of the core connection info that differ only in the flag passed to
        // GetCoreConnectionInfo; withDb reports which variant matched.
        SqlOlapConnectionInfoBase connInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, false);
        SqlOlapConnectionInfoBase connInfoDB = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, true);

        TreeView treeCtrl = this.ExplorerTree;
        // GetDatabaseExplorer is a non-public instance method of the tree, called with a
        // connection and an empty string; a non-null result counts as an existing connection. If
        // ExplorerTree is null, GetType on treeCtrl throws here.
        MethodInfo dbExpMethod = treeCtrl.GetType().GetMethod("GetDatabaseExplorer", BindingFlags.Instance | BindingFlags.NonPublic);

        // The database variant is tried first, so when both would match, the result is true with
        // withDb true.
        if (dbExpMethod.Invoke(treeCtrl, new object[] { connInfoDB, "" }) != null)
        {
            withDb = true;

            return true;
        }
        else if (dbExpMethod.Invoke(treeCtrl, new object[] { connInfo, "" }) != null)
        {
            withDb = false;

            return true;
        }
        else
        {

            // Neither variant matched; withDb must still be assigned because it is an out
            // parameter.
            withDb = false;

            return false;
        }
    }

    /*------------------------------------------------
    | Gets the IExplorerHierarchy object for a particular connection.
    ------------------*/
    public IExplorerHierarchy GetHierarchy(UIConnectionInfo uiConn, bool withDb)
    {
        // Passing the withDb value reported by CheckIfAlreadyConnected selects the same variant
        // that matched there.
        SqlOlapConnectionInfoBase connInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, withDb);

        TreeView treeCtrl = this.ExplorerTree;
        MethodInfo dbExpMethod = treeCtrl.GetType().GetMethod("GetDatabaseExplorer", BindingFlags.Instance | BindingFlags.NonPublic);

        // The as cast yields null both when no explorer exists and when the result is not an
        // IExplorerHierarchy.
        return dbExpMethod.Invoke(treeCtrl, new object[] { connInfo, "" }) as IExplorerHierarchy;
    }

    /*------------------------------------------------
    | Finds the context service of the Object Explorer and subscribes to its
    | context changes.
    ------------------*/
    private void getObjExplorerService()
    {
        // Without the service this returns quietly, so nothing subscribes to context changes and
        // AttachNode is never driven by selection.
        if (VsServiceAccessor.ObjectExplorerService == null)
            return;

        int count;
        INodeInformation[] selectedNodes;
        ObjectExplorerService service = VsServiceAccessor.ObjectExplorerService as ObjectExplorerService;
        service.GetSelectedNodes(out count, out selectedNodes);

        ContextService myService = null;

        // Takes the first ContextService among the service container's components.
        foreach (Component ctx in service.Container.Components)
        {
            if (ctx is ContextService)
            {
                myService = ctx as ContextService;
                break;
            }
        }

        if (myService == null)
        {
            // Throws from the constructor, so no instance is created when the context service is
            // missing.
            throw new Exception(ResourceDecryptor.LookupString(30440));
        }

        // The subscription holds a reference to this instance, which keeps it reachable for as
        // long as the subscription exists.
        myService.ObjectExplorerContext.CurrentContextChanged += this.OnCurrentContextChanged;
    }

    /// <summary>
    /// Only the first changed node is used; an empty list leaves the current Parent unchanged.
    /// </summary>
    private void OnCurrentContextChanged(object s, NodesChangedEventArgs e)
    {
        IList<INavigationContext> nodes = e.ChangedNodes;

        if (nodes.Count <= 0)
            return;

        this.AttachNode(new ExplorerNode(nodes[0]));
    }
    #endregion connections

    #region names
    /*------------------------------------------------
    | Converts a node type name into a member of the 'NodeTypes' enum.
    | The comparison is made on the lower-case name.
    ------------------*/
    public static NodeTypes ParseNodeType(string nodeStr)
    {
        // Lower-casing once makes each comparison case-insensitive against the looked-up strings;
        // ToLower follows the current culture, and a null nodeStr throws here.
        string lower = nodeStr.ToLower();

        // The tests run in order and the first equal string wins; no match returns NodeTypes.None,
        // which AttachNode treats as a node to skip.
        if (lower == ResourceDecryptor.LookupString(30214))
            return NodeTypes.Server;

        if (lower == ResourceDecryptor.LookupString(30265))
            return NodeTypes.Databases;

        if (lower == ResourceDecryptor.LookupString(30240))
            return (NodeTypes)IntConstants.fi(175);

        if (lower == ResourceDecryptor.LookupString(30285))
            return NodeTypes.Database;

        if (lower == ResourceDecryptor.LookupString(30333))
            return (NodeTypes)IntConstants.fi(37);

        if (lower == ResourceDecryptor.LookupString(30610))
            return NodeTypes.Table;

        if (lower == ResourceDecryptor.LookupString(30596))
            return (NodeTypes)IntConstants.fi(174);

        if (lower == ResourceDecryptor.LookupString(30625))
            return (NodeTypes)IntConstants.fi(166);

        if (lower == ResourceDecryptor.LookupString(30669))
            return (NodeTypes)IntConstants.fi(7);

        if (lower == ResourceDecryptor.LookupString(30710))
            return (NodeTypes)IntConstants.fi(158);

        if (lower == ResourceDecryptor.LookupString(30475))
            return (NodeTypes)IntConstants.fi(56);

        if (lower == ResourceDecryptor.LookupString(30511))
            return (NodeTypes)IntConstants.fi(172);

        if (lower == ResourceDecryptor.LookupString(30534))
            return (NodeTypes)IntConstants.fi(40);

        if (lower == ResourceDecryptor.LookupString(30566))
            return (NodeTypes)IntConstants.fi(36);

        if (lower == ResourceDecryptor.LookupString(29835))
            return (NodeTypes)IntConstants.fi(173);

        if (lower == ResourceDecryptor.LookupString(29884))
            return (NodeTypes)IntConstants.fi(38);
        else
            return NodeTypes.None;
    }

    /*------------------------------------------------
    | Returns a name that depends on the kind of the given descriptor
    | (and, for some kinds, on the kind of its parent).
    ------------------*/
    public string ResolveNodeName(ConnectionDescriptor descriptor)
    {
        // A null descriptor gets the same fallback string as the unmatched cases at the end.
        if (descriptor == null)
            return ResourceDecryptor.LookupString(29908);

        // Each test passes a byte array to descriptor's c, and the first test that returns true
        // picks the name.
        if (descriptor.c(new byte[] { 1 }))
            return ResourceDecryptor.LookupString(29901);

        // In this case the result is chosen by tests on descriptor.k, with the same fallback
        // string when none of them match.
        if (descriptor.c(new byte[] { 2 }))
        {
            if (descriptor.k.c(new byte[] { (byte)IntConstants.fi(176) }))
                return ResourceDecryptor.LookupString(29892);

            if (descriptor.k.c(new byte[] { (byte)IntConstants.fi(177) }))
                return ResourceDecryptor.LookupString(29937);

            if (descriptor.k.c(new byte[] { (byte)IntConstants.fi(63), (byte)IntConstants.fi(82) }))
                return ResourceDecryptor.LookupString(29933);

            return ResourceDecryptor.LookupString(29908);
        }

        if (descriptor.c(new byte[] { (byte)IntConstants.fi(176) }))
            return ResourceDecryptor.LookupString(29704);

        if (descriptor.c(new byte[] { (byte)IntConstants.fi(177) }))
            return ResourceDecryptor.LookupString(29698);

        if (descriptor.c(new byte[] { (byte)IntConstants.fi(92) }))
            return ResourceDecryptor.LookupString(29703);

        // Three different byte arrays share one result string.
        if (descriptor.c(new byte[] { (byte)IntConstants.fi(85), (byte)IntConstants.fi(82) })
            || descriptor.c(new byte[] { (byte)IntConstants.fi(82), (byte)IntConstants.fi(89) })
            || descriptor.c(new byte[] { (byte)IntConstants.fi(63), (byte)IntConstants.fi(82) }))
            return ResourceDecryptor.LookupString(29751);

        if (descriptor.c(new byte[] { (byte)IntConstants.fi(102), (byte)IntConstants.fi(89) }))
            return ResourceDecryptor.LookupString(29787);

        return ResourceDecryptor.LookupString(29908);
    }

    /*------------------------------------------------
    | Builds a full name from two names and, where the descriptor is of a
    | known kind, the names of the descriptor and its parents.
    ------------------*/
    public string BuildFullName(string outerName, string innerName, ConnectionDescriptor descriptor)
    {
        // The base part wraps the two names in three looked-up strings: with outerName A and
        // innerName B it is S1 + A + S2 + B + S3, where S1 to S3 are those strings. The closing
        // string S3 also ends every segment appended below.
        string full = ResourceDecryptor.LookupString(29779) + outerName + ResourceDecryptor.LookupString(29762) + innerName + ResourceDecryptor.LookupString(29814);

        if (descriptor == null)
        {
            return full;
        }

        // The tests follow the same order as ResolveNodeName, but here each match appends h values
        // from descriptor and its k chain.
        if (descriptor.c(new byte[] { 1 }))
        {
            return full + ResourceDecryptor.LookupString(29813) + descriptor.h + ResourceDecryptor.LookupString(29814);
        }

        // If none of the three tests on descriptor.k match, control skips the else branch and
        // reaches the final return, so only the base part is returned.
        if (descriptor.c(new byte[] { 2 }))
        {
            if (descriptor.k.c(new byte[] { (byte)IntConstants.fi(176) }))
            {
                // Reads descriptor.k.h and descriptor.k.k.h, so a null k or k.k throws a
                // NullReferenceException here and in the two similar returns.
                return full + ResourceDecryptor.LookupString(29797) + descriptor.k.h + ResourceDecryptor.LookupString(30100) + descriptor.k.k.h + ResourceDecryptor.LookupString(30084) + descriptor.h + ResourceDecryptor.LookupString(29814);
            }

            if (descriptor.k.c(new byte[] { (byte)IntConstants.fi(177) }))
            {
                return full + ResourceDecryptor.LookupString(30122) + descriptor.k.h + ResourceDecryptor.LookupString(30100) + descriptor.k.k.h + ResourceDecryptor.LookupString(30084) + descriptor.h + ResourceDecryptor.LookupString(29814);
            }

            if (descriptor.k.c(new byte[] { (byte)IntConstants.fi(63), (byte)IntConstants.fi(82) }))
            {
                return full + ResourceDecryptor.LookupString(30116) + descriptor.k.h + ResourceDecryptor.LookupString(30100) + descriptor.k.k.h + ResourceDecryptor.LookupString(30084) + descriptor.h + ResourceDecryptor.LookupString(29814);
            }
        }
        else
        {
            // Each match appends descriptor.h and descriptor.k.h, joined by the same separator
            // used in the branch above.
            if (descriptor.c(new byte[] { (byte)IntConstants.fi(176) }))
            {
                return full + ResourceDecryptor.LookupString(29797) + descriptor.h + ResourceDecryptor.LookupString(30100) + descriptor.k.h + ResourceDecryptor.LookupString(29814);
            }

            if (descriptor.c(new byte[] { (byte)IntConstants.fi(177) }))
            {
                return full + ResourceDecryptor.LookupString(30122) + descriptor.h + ResourceDecryptor.LookupString(30100) + descriptor.k.h + ResourceDecryptor.LookupString(29814);
            }

            if (descriptor.c(new byte[] { (byte)IntConstants.fi(92) }))
            {
                return full + ResourceDecryptor.LookupString(30145) + descriptor.h + ResourceDecryptor.LookupString(30100) + descriptor.k.h + ResourceDecryptor.LookupString(29814);
            }

            if (descriptor.c(new byte[] { (byte)IntConstants.fi(85), (byte)IntConstants.fi(82) })
                || descriptor.c(new byte[] { (byte)IntConstants.fi(82), (byte)IntConstants.fi(89) })
                || descriptor.c(new byte[] { (byte)IntConstants.fi(63), (byte)IntConstants.fi(82) }))
            {
                return full + ResourceDecryptor.LookupString(30116) + descriptor.h + ResourceDecryptor.LookupString(30100) + descriptor.k.h + ResourceDecryptor.LookupString(29814);
            }

            if (descriptor.c(new byte[] { (byte)IntConstants.fi(102), (byte)IntConstants.fi(89) }))
            {
                return full + ResourceDecryptor.LookupString(30190) + descriptor.h + ResourceDecryptor.LookupString(30100) + descriptor.k.h + ResourceDecryptor.LookupString(29814);
            }
        }

        // Reached for unmatched descriptors, giving just the base part.
        return full;
    }

    /*------------------------------------------------
    | Reads an attribute from the URN, walking up to the parents until a value is found.
    ------------------*/
    public static string GetRootName(string context)
    {
        // Recurses on the parent URN while the attribute is empty, so the nearest level that has
        // it wins; at the top, where Parent is null, "" is returned. For a URN three levels deep
        // where only the top level has the attribute, this takes two recursive calls.
        ObjectUrn urn = new ObjectUrn(context);
        string retVal = urn.GetAttribute(ResourceDecryptor.LookupString(29983));

        // Turning null into "" lets the recursion test use a single comparison and means callers
        // never receive null.
        if (retVal == null)
            retVal = "";

        if (retVal == "" && urn.Parent != null)
            return GetRootName(urn.Parent.ToString());

        return retVal;
    }

    /*------------------------------------------------
    | Reads a name from the URN, walking up to the parents until a value is found.
    ------------------*/
    public string GetTypeName(string context)
    {
        ObjectUrn urn = new ObjectUrn(context);
        // Both type names are tried at the current level before the search moves up to the parent.
        string retVal = urn.GetNameForType(ResourceDecryptor.LookupString(29974));

        if (retVal == null)
            retVal = urn.GetNameForType(ResourceDecryptor.LookupString(29960));

        if (retVal == null)
            retVal = "";

        if (retVal == "" && urn.Parent != null)
            return this.GetTypeName(urn.Parent.ToString());

        return retVal;
    }

    public string GetLocalName(string context)
    {
        // Checks only the given level, with no walk up; null becomes "".
        string retVal = new ObjectUrn(context).GetNameForType(ResourceDecryptor.LookupString(29965));

        if (retVal == null)
            retVal = "";

        return retVal;
    }

    /// <summary>
    /// Unlike the other name getters, this one passes a null from GetNameForType straight to the
    /// caller.
    /// </summary>
    public string GetDefaultName(string context)
    {
        return new ObjectUrn(context).GetNameForType(ResourceDecryptor.LookupString(30010));
    }

    /// <summary>
    /// Returns "" instead of null, like parseSchemaName.
    /// </summary>
    private string parseOwnerName(string context)
    {
        string retVal = new ObjectUrn(context).GetNameForType(ResourceDecryptor.LookupString(30013));

        if (retVal == null)
            retVal = "";

        return retVal;
    }

    private string parseSchemaName(string context)
    {
        string retVal = new ObjectUrn(context).GetNameForType(ResourceDecryptor.LookupString(29998));

        if (retVal == null)
            retVal = "";

        return retVal;
    }

    /// <summary>
    /// This and the next three getters read currentNode.Parent.Context, so they throw while Parent
    /// is null.
    /// </summary>
    public string GetOwnerName()
    {
        return this.parseOwnerName(currentNode.Parent.Context);
    }

    public string GetSchemaName()
    {
        return this.parseSchemaName(currentNode.Parent.Context);
    }

    public string GetRootNodeName()
    {
        return GetRootName(currentNode.Parent.Context);
    }

    public string GetNodeTypeName()
    {
        return this.GetTypeName(currentNode.Parent.Context);
    }

    /*------------------------------------------------
    | Returns the name of the selected object for the node type the menu handler filters on.
    ------------------*/
    public string GetNodeLabel()
    {
        string nameType;

        // Looks up the exact FilterNodeTypes value; a value with no entry in NodeTypeMap gives ""
        // instead of throwing.
        if (!NodeTypeMap.TryGetValue(currentNode.FilterNodeTypes, out nameType))
            return "";

        return new ObjectUrn(currentNode.Parent.Context).GetNameForType(nameType);
    }

    public string GetDefaultNodeName()
    {
        return this.GetDefaultName(currentNode.Parent.Context);
    }

    /// <summary>
    /// GetConnectionInfo uses this value to fill in a missing database name.
    /// </summary>
    public string ConnectionNames()
    {
        return this.GetLocalName(currentNode.Parent.Context);
    }

    public string GetConnectionName()
    {
        // A null result from SqlHelper becomes "", so callers get an empty string when there is no
        // connection.
        string retVal = SqlHelper.GetConnectionString(this.GetConnectionInfo());

        if (retVal == null)
            retVal = "";

        return retVal;
    }

    /*------------------------------------------------
    | Returns a copy of the UIConnectionInfo of the selected node. If it holds no
    | database name, the database name taken from the node is filled in.
    ------------------*/
    public UIConnectionInfo GetConnectionInfo()
    {
        // Any of the three guards returns null: no attached node, no connection on it, or no
        // reflected SSMS method.
        INodeInformation parent = currentNode.Parent;

        if (parent == null)
            return null;

        SqlOlapConnectionInfoBase currConn = currentNode.Parent.Connection;

        if (currConn == null)
            return null;

        if (method_GetSelectedNodesInfo == null)
            return null;

        // The reflected method is invoked with a null target, so it must be static. If its result
        // is not a UIConnectionInfo, the as cast yields null and the Copy call throws.
        UIConnectionInfo connInfo = (method_GetSelectedNodesInfo.Invoke(null, new object[] { currentNode.Parent }) as UIConnectionInfo).Copy();

        // The database is filled in only when none is set and the node's URN gives a non-empty
        // name; otherwise connInfo is returned unchanged.
        if (String.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(connInfo)))
        {
            string dbContext = this.ConnectionNames();

            if (!String.IsNullOrEmpty(dbContext))
                UIConnectionInfoUtil.SetDatabaseName(connInfo, dbContext);
        }

        return connInfo;
    }
    #endregion names

    #region menu
    /*------------------------------------------------
    | Takes over the given node as the parent of the menu handler and adds the
    | menu handler to the children of the node's WinForms menu handler.
    ------------------*/
    public void AttachNode(ExplorerNode node)
    {
        if (node == null)
            return;

        // Parent is set before the type check, so even a node that is rejected below becomes the
        // source for the name getters.
        currentNode.Parent = node.NodeInfo;

        // With the mask at All nothing is parsed; otherwise only a None result from ParseNodeType
        // stops the attach here.
        if (currentNode.NodeTypeMask != NodeTypes.All)
        {
            NodeTypes nodeType = ParseNodeType(node.UrnPath);

            if (nodeType == NodeTypes.None)
                return;
        }

        if (node.NodeInfo == null)
            return;

        // The menu handler is fetched as a service of the node and must be a HierarchyObject that
        // also implements IWinformsMenuHandler.
        HierarchyObject menuHandler = node.NodeInfo.GetService(typeof(IMenuHandler)) as HierarchyObject;

        if (menuHandler == null || !(menuHandler is IWinformsMenuHandler))
            return;

        Type handlerType = menuHandler.GetType();
        IList children = null;

        // Looks for a named field on the handler's type and at most two base types, three levels
        // in all; the first level that declares it supplies the list.
        for (int i = 0; i < 3; i++)
        {
            FieldInfo field = handlerType.GetField(ResourceDecryptor.LookupString(30034), (BindingFlags)IntConstants.fi(117));

            if (field != null)
            {
                // The as cast gives null for any list that is not an ArrayList, which ends the
                // method at the check below.
                children = field.GetValue(menuHandler) as ArrayList;
                break;
            }

            // If a level has no BaseType, handlerType becomes null and the next GetField call
            // throws.
            handlerType = handlerType.BaseType;
        }

        if (children == null)
            return;

        // The Contains check stops the shared handler from being added twice when the same node is
        // selected again.
        if (!children.Contains(currentNode))
            menuHandler.AddChild(ResourceDecryptor.LookupString(30019), currentNode);
    }
    #endregion menu
}
