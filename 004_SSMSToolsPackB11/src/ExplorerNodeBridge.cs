/*
 * Connects the add-in to the SQL Server Management Studio Object Explorer so that one shared menu
 * node can be placed under whichever explorer node the user selects, and so that facts about that
 * node can be read back. The constructor resolves explorer internals by reflection, builds a table
 * from node-type flags to URN type names, creates the shared node with every type allowed, then
 * subscribes to the explorer's context-change event. Each context change passes through
 * OnCurrentContextChanged to AddChildNode, which records the selected node as the shared node's
 * parent and attaches the node to that node's menu handler. The GetNode* helpers and
 * ConnectionInfoHelper read the URN context and connection of that recorded parent, so they depend
 * on a context change having already reached AddChildNode.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.Explorer;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

public class ExplorerNodeBridge
{
	/// <summary>
	/// Bit flags for explorer node kinds, tested with ParseNodeType and used as keys in typeNames.
	/// </summary>
	[Flags]
	public enum NodeTypes : long
	{
		/// <summary>
		/// -1 as a long sets all 64 bits, so it includes every flag, including any beyond the named
		/// ones.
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
		/// The sum of the sixteen single-bit members from 1 to 32768: 2^16 - 1 = 65535.
		/// </summary>
		AllInEnum = 65535L
	}

	/// <summary>
	/// Set by each constructor call from a reflected type, so every instance overwrites the value
	/// left by the one before; null until the first instance is built.
	/// </summary>
	public static PropertyInfo ServerNameProperty;

	/// <summary>
	/// Also set by the constructor, through FirstOrDefault, so it stays null if no property with
	/// the looked-up name exists.
	/// </summary>
	public static PropertyAccessor ExplorerTypeInfo;

	/// <summary>
	/// Prefix joined to the type names the constructor resolves from the SupportedServerCollection
	/// assembly.
	/// </summary>
	public static string TypePrefix = ResourceStringLoader.LookupString(37637);

	private TreeView explorerTree;

	/// <summary>
	/// Maps a single node-type value to the URN type name that GetNodeDisplayName reads from the
	/// parent context.
	/// </summary>
	private Dictionary<NodeTypes, string> typeNames;

	/// <summary>
	/// The one menu node shared by every explorer node; AddChildNode reassigns its Parent on each
	/// context change rather than creating new nodes.
	/// </summary>
	private ExplorerMenuNode currentNode;

	private AddInContext addInContext;

	private MethodInfo connectionInfoMethod;

	private EventInfo contextChangedEvent;

	private EventInfo nodesChangedEvent;

	public ExplorerMenuNode CurrentNode => currentNode;

	/// <summary>
	/// The first successful lookup is cached; a null result is not cached, so the window scan runs
	/// again on the next access.
	/// </summary>
	public TreeView ExplorerTree
	{
		get
		{
			if (explorerTree != null)
			{
				return explorerTree;
			}
			// The scan stops at the first Object Explorer tool window found: it returns that
			// window's TreeView, or null if the window is not a TreeView, without checking any
			// later windows.
			IEnumerator enumerator = addInContext.vf.Windows.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					EnvDTE.Window window = (EnvDTE.Window)enumerator.Current;
					if (!(window.Object is ObjectExplorerToolWindow))
					{
						continue;
					}
					ObjectExplorerToolWindow toolWindow = window.Object as ObjectExplorerToolWindow;
					if ((object)((WindowPane)toolWindow).Window is TreeView)
					{
						return explorerTree = ((object)((WindowPane)toolWindow).Window as TreeView);
					}
					return null;
				}
			}
			finally
			{
				if (enumerator is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
			return null;
		}
	}

	/// <summary>
	/// Reflection lookups run first because they fill the static members; InitializeTreeEvents and
	/// HookContextService run last because they need the tree, the table and currentNode to exist
	/// already.
	/// </summary>
	public ExplorerNodeBridge(AddInContext context)
	{
		Assembly assembly = Assembly.GetAssembly(typeof(SupportedServerCollection));
		connectionInfoMethod = assembly.GetType(TypePrefix + ResourceStringLoader.LookupString(38819)).GetMethod(ResourceStringLoader.LookupString(38821), (BindingFlags)ValueDecoder.fh(119));
		// Takes the first cached property accessor whose name matches the looked-up string.
		ExplorerTypeInfo = PropertyAccessor.GetCachedProperties(assembly.GetType(TypePrefix + ResourceStringLoader.LookupString(38776))).Where((PropertyAccessor accessor) => accessor.Name == ResourceStringLoader.LookupString(37573)).FirstOrDefault();
		ServerNameProperty = assembly.GetType(TypePrefix + ResourceStringLoader.LookupString(38602)).GetProperty(ResourceStringLoader.LookupString(38596), (BindingFlags)ValueDecoder.fh(26));
		addInContext = context;
		typeNames = new Dictionary<NodeTypes, string>();
		typeNames[(NodeTypes)ValueDecoder.fh(38)] = ResourceStringLoader.LookupString(38754);
		typeNames[(NodeTypes)ValueDecoder.fh(56)] = ResourceStringLoader.LookupString(38757);
		typeNames[(NodeTypes)ValueDecoder.fh(174)] = ResourceStringLoader.LookupString(38729);
		typeNames[(NodeTypes)ValueDecoder.fh(37)] = ResourceStringLoader.LookupString(38720);
		typeNames[(NodeTypes)ValueDecoder.fh(173)] = ResourceStringLoader.LookupString(38725);
		typeNames[(NodeTypes)ValueDecoder.fh(7)] = ResourceStringLoader.LookupString(38718);
		typeNames[NodeTypes.Table] = ResourceStringLoader.LookupString(38707);
		typeNames[(NodeTypes)ValueDecoder.fh(41)] = ResourceStringLoader.LookupString(38709);
		typeNames[NodeTypes.Server] = ResourceStringLoader.LookupString(38693);
		typeNames[(NodeTypes)ValueDecoder.fh(172)] = ResourceStringLoader.LookupString(38684);
		typeNames[NodeTypes.Databases] = ResourceStringLoader.LookupString(38669);
		typeNames[(NodeTypes)ValueDecoder.fh(39)] = ResourceStringLoader.LookupString(38646);
		typeNames[NodeTypes.Database] = ResourceStringLoader.LookupString(38619);
		typeNames[(NodeTypes)ValueDecoder.fh(166)] = ResourceStringLoader.LookupString(38608);
		// Starts with NodeTypes.All, so AddChildNode accepts any node kind unless the supported
		// types are narrowed later.
		currentNode = new ExplorerMenuNode(ResourceStringLoader.LookupString(38651), NodeTypes.All);
		// If the explorer tree cannot be found yet, both event fields stay null and the Attach
		// methods below return null.
		InitializeTreeEvents();
		HookContextService();
	}

	private void InitializeTreeEvents()
	{
		// Returns early when no tree is found, which leaves both event fields unset.
		if (ExplorerTree == null)
		{
			return;
		}
		Type type = ExplorerTree.GetType();
		contextChangedEvent = type.GetEvent(ResourceStringLoader.LookupString(38560), (BindingFlags)ValueDecoder.fh(14));
		nodesChangedEvent = type.GetEvent(ResourceStringLoader.LookupString(38578), (BindingFlags)ValueDecoder.fh(14));
	}

	/// <summary>
	/// Builds a delegate of the event's own handler type from the target and method and adds it to
	/// the tree; the returned delegate is what DetachNodesChangedHandler must receive to remove it.
	/// </summary>
	public Delegate AttachNodesChangedHandler(object target, MethodInfo method)
	{
		if (nodesChangedEvent == null)
		{
			return null;
		}
		// CreateDelegate throws if the method signature does not match the event's handler type.
		Delegate handler = Delegate.CreateDelegate(nodesChangedEvent.EventHandlerType, target, method);
		nodesChangedEvent.AddEventHandler(ExplorerTree, handler);
		return handler;
	}

	/// <summary>
	/// Does nothing when the event was never resolved or when the handler is null, such as the null
	/// returned by a failed attach.
	/// </summary>
	public void DetachNodesChangedHandler(Delegate handler)
	{
		if (nodesChangedEvent != null && handler != null)
		{
			nodesChangedEvent.RemoveEventHandler(ExplorerTree, handler);
		}
	}

	/// <summary>
	/// Same pattern as AttachNodesChangedHandler, applied to the context-changed event.
	/// </summary>
	public Delegate AttachContextChangedHandler(object target, MethodInfo method)
	{
		if (contextChangedEvent == null)
		{
			return null;
		}
		Delegate handler = Delegate.CreateDelegate(contextChangedEvent.EventHandlerType, target, method);
		contextChangedEvent.AddEventHandler(ExplorerTree, handler);
		return handler;
	}

	public void DetachContextChangedHandler(Delegate handler)
	{
		if (contextChangedEvent != null && handler != null)
		{
			contextChangedEvent.RemoveEventHandler(ExplorerTree, handler);
		}
	}

	/// <summary>
	/// Asks the tree, through a reflected method, whether a matching connection already exists,
	/// checking first with the database included and then without it.
	/// </summary>
	public bool CheckIfAlreadyConnected(UIConnectionInfo uiConn, out bool withDb)
	{
		SqlOlapConnectionInfoBase infoWithDatabase = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, true);
		SqlOlapConnectionInfoBase infoWithoutDatabase = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, false);
		TreeView tree = ExplorerTree;
		MethodInfo method = tree.GetType().GetMethod(ResourceStringLoader.LookupString(38558), (BindingFlags)ValueDecoder.fh(14));
		// A match that includes the database wins and sets withDb to true; withDb is false only
		// when the second check is reached, whatever that check returns.
		if (Convert.ToBoolean(method.Invoke(tree, new object[1] { infoWithDatabase })))
		{
			withDb = true;
			return true;
		}
		withDb = false;
		return Convert.ToBoolean(method.Invoke(tree, new object[1] { infoWithoutDatabase }));
	}

	/// <summary>
	/// withDb chooses which form of the connection info is looked up, matching the flag produced by
	/// CheckIfAlreadyConnected.
	/// </summary>
	public IExplorerHierarchy GetHierarchy(UIConnectionInfo uiConn, bool withDb)
	{
		SqlOlapConnectionInfoBase connectionInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, withDb);
		TreeView tree = ExplorerTree;
		// The second argument is an empty string; a result that is not an IExplorerHierarchy comes
		// back as null through the as cast.
		object[] arguments = new object[2] { connectionInfo, "" };
		return tree.GetType().GetMethod(ResourceStringLoader.LookupString(38534), (BindingFlags)ValueDecoder.fh(14)).Invoke(tree, arguments) as IExplorerHierarchy;
	}

	/// <summary>
	/// Finds the ContextService among the components in the Object Explorer service's container and
	/// subscribes to its current-context changes.
	/// </summary>
	private void HookContextService()
	{
		IObjectExplorerService explorerService = ShellServices.Service;
		// With no explorer service available, the method returns silently and no context events
		// are ever received.
		if (explorerService == null)
		{
			return;
		}
		ObjectExplorerService service = (object)ShellServices.Service as ObjectExplorerService;
		int selectedCount;
		INodeInformation[] selectedNodes;
		service.GetSelectedNodes(out selectedCount, out selectedNodes);
		ContextService contextService = null;
		// Takes the first ContextService in the container and stops enumerating there.
		IEnumerator enumerator = ((Component)service).Container.Components.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Component component = (Component)enumerator.Current;
				if (component is ContextService)
				{
					contextService = component as ContextService;
					break;
				}
			}
		}
		finally
		{
			if (enumerator is IDisposable disposable)
			{
				disposable.Dispose();
			}
		}
		if ((object)contextService != null)
		{
			contextService.ObjectExplorerContext.CurrentContextChanged += OnCurrentContextChanged;
			return;
		}
		// A service that is present but has no ContextService is treated as an error and throws,
		// which aborts the constructor.
		throw new Exception(ResourceStringLoader.LookupString(38515));
	}

	private void OnCurrentContextChanged(object sender, NodesChangedEventArgs e)
	{
		IList<INavigationContext> changedNodes = e.ChangedNodes;
		// Only the first changed node is forwarded; an empty change list is ignored.
		if (changedNodes.Count > 0)
		{
			AddChildNode(new NodeChange(changedNodes[0]));
		}
	}

	/// <summary>
	/// Maps a node name to a NodeTypes value by exact comparison after lowercasing, so the match
	/// ignores case; any unmatched name yields NodeTypes.None.
	/// </summary>
	public static NodeTypes ParseNodeType(string nodeName)
	{
		// A null nodeName throws here, because ToLower is called on it.
		string text = nodeName.ToLower();
		if (text == ResourceStringLoader.LookupString(38473))
		{
			return NodeTypes.Server;
		}
		if (text == ResourceStringLoader.LookupString(38464))
		{
			return NodeTypes.Databases;
		}
		if (text == ResourceStringLoader.LookupString(38443))
		{
			return (NodeTypes)ValueDecoder.fh(175);
		}
		if (text == ResourceStringLoader.LookupString(38420))
		{
			return NodeTypes.Database;
		}
		if (text == ResourceStringLoader.LookupString(38404))
		{
			return (NodeTypes)ValueDecoder.fh(38);
		}
		if (text == ResourceStringLoader.LookupString(37349))
		{
			return NodeTypes.Table;
		}
		if (text == ResourceStringLoader.LookupString(37327))
		{
			return (NodeTypes)ValueDecoder.fh(174);
		}
		if (text == ResourceStringLoader.LookupString(37288))
		{
			return (NodeTypes)ValueDecoder.fh(166);
		}
		if (text == ResourceStringLoader.LookupString(37268))
		{
			return (NodeTypes)ValueDecoder.fh(7);
		}
		if (text == ResourceStringLoader.LookupString(37241))
		{
			return (NodeTypes)ValueDecoder.fh(158);
		}
		if (text == ResourceStringLoader.LookupString(37202))
		{
			return (NodeTypes)ValueDecoder.fh(56);
		}
		if (text == ResourceStringLoader.LookupString(37174))
		{
			return (NodeTypes)ValueDecoder.fh(172);
		}
		if (text == ResourceStringLoader.LookupString(37129))
		{
			return (NodeTypes)ValueDecoder.fh(41);
		}
		if (text == ResourceStringLoader.LookupString(37097))
		{
			return (NodeTypes)ValueDecoder.fh(37);
		}
		if (text == ResourceStringLoader.LookupString(37074))
		{
			return (NodeTypes)ValueDecoder.fh(173);
		}
		if (text == ResourceStringLoader.LookupString(37063))
		{
			return (NodeTypes)ValueDecoder.fh(39);
		}
		return NodeTypes.None;
	}

	/// <summary>
	/// Classifies the item by a chain of ordered checks and returns the first matching kind string;
	/// a null item and an item that matches nothing return the same default string.
	/// </summary>
	public string GetObjectKind(ListItem item)
	{
		if (item == null)
		{
			return ResourceStringLoader.LookupString(37023);
		}
		if (item.c(new byte[] { 1 }))
		{
			return ResourceStringLoader.LookupString(37012);
		}
		// Within this branch the result is decided by checks on item.k, not on item itself, and
		// falls back to the default string when none of them match.
		if (item.c(new byte[] { 2 }))
		{
			if (item.k.c(new byte[] { (byte)ValueDecoder.fh(176) }))
			{
				return ResourceStringLoader.LookupString(37007);
			}
			if (item.k.c(new byte[] { (byte)ValueDecoder.fh(177) }))
			{
				return ResourceStringLoader.LookupString(36984);
			}
			if (item.k.c(new byte[] { (byte)ValueDecoder.fh(63), (byte)ValueDecoder.fh(82) }))
			{
				return ResourceStringLoader.LookupString(36980);
			}
			return ResourceStringLoader.LookupString(37023);
		}
		if (item.c(new byte[] { (byte)ValueDecoder.fh(176) }))
		{
			return ResourceStringLoader.LookupString(36947);
		}
		if (item.c(new byte[] { (byte)ValueDecoder.fh(177) }))
		{
			return ResourceStringLoader.LookupString(36949);
		}
		if (item.c(new byte[] { (byte)ValueDecoder.fh(92) }))
		{
			return ResourceStringLoader.LookupString(36942);
		}
		// Three different checks all lead to the same kind string.
		if (item.c(new byte[] { (byte)ValueDecoder.fh(85), (byte)ValueDecoder.fh(82) }) || item.c(new byte[] { (byte)ValueDecoder.fh(82), (byte)ValueDecoder.fh(89) }) || item.c(new byte[] { (byte)ValueDecoder.fh(63), (byte)ValueDecoder.fh(82) }))
		{
			return ResourceStringLoader.LookupString(36926);
		}
		if (item.c(new byte[] { (byte)ValueDecoder.fh(102), (byte)ValueDecoder.fh(89) }))
		{
			return ResourceStringLoader.LookupString(36898);
		}
		return ResourceStringLoader.LookupString(37023);
	}

	/// <summary>
	/// Builds a path from the server and database names, then appends a segment chosen by the same
	/// checks as GetObjectKind, in the same order.
	/// </summary>
	public string BuildPath(string serverName, string databaseName, ListItem item)
	{
		string text = ResourceStringLoader.LookupString(36890) + serverName + ResourceStringLoader.LookupString(36885) + databaseName + ResourceStringLoader.LookupString(37881);
		// With no item, or when no check below matches, only the server and database prefix is
		// returned.
		if (item == null)
		{
			return text;
		}
		if (item.c(new byte[] { 1 }))
		{
			return text + ResourceStringLoader.LookupString(37884) + item.h + ResourceStringLoader.LookupString(37881);
		}
		// Here the path uses item.k.h and item.k.k.h as well as item.h, so it reaches two levels
		// through k.
		if (item.c(new byte[] { 2 }))
		{
			if (item.k.c(new byte[] { (byte)ValueDecoder.fh(176) }))
			{
				return text + ResourceStringLoader.LookupString(37868) + item.k.h + ResourceStringLoader.LookupString(37855) + item.k.k.h + ResourceStringLoader.LookupString(37839) + item.h + ResourceStringLoader.LookupString(37881);
			}
			if (item.k.c(new byte[] { (byte)ValueDecoder.fh(177) }))
			{
				return text + ResourceStringLoader.LookupString(37821) + item.k.h + ResourceStringLoader.LookupString(37855) + item.k.k.h + ResourceStringLoader.LookupString(37839) + item.h + ResourceStringLoader.LookupString(37881);
			}
			if (item.k.c(new byte[] { (byte)ValueDecoder.fh(63), (byte)ValueDecoder.fh(82) }))
			{
				return text + ResourceStringLoader.LookupString(37807) + item.k.h + ResourceStringLoader.LookupString(37855) + item.k.k.h + ResourceStringLoader.LookupString(37839) + item.h + ResourceStringLoader.LookupString(37881);
			}
		}
		else
		{
			// Outside the branch above, each segment joins item.h and item.k.h, reaching only one
			// level through k.
			if (item.c(new byte[] { (byte)ValueDecoder.fh(176) }))
			{
				return text + ResourceStringLoader.LookupString(37868) + item.h + ResourceStringLoader.LookupString(37855) + item.k.h + ResourceStringLoader.LookupString(37881);
			}
			if (item.c(new byte[] { (byte)ValueDecoder.fh(177) }))
			{
				return text + ResourceStringLoader.LookupString(37821) + item.h + ResourceStringLoader.LookupString(37855) + item.k.h + ResourceStringLoader.LookupString(37881);
			}
			if (item.c(new byte[] { (byte)ValueDecoder.fh(92) }))
			{
				return text + ResourceStringLoader.LookupString(37768) + item.h + ResourceStringLoader.LookupString(37855) + item.k.h + ResourceStringLoader.LookupString(37881);
			}
			if (item.c(new byte[] { (byte)ValueDecoder.fh(85), (byte)ValueDecoder.fh(82) }) || item.c(new byte[] { (byte)ValueDecoder.fh(82), (byte)ValueDecoder.fh(89) }) || item.c(new byte[] { (byte)ValueDecoder.fh(63), (byte)ValueDecoder.fh(82) }))
			{
				return text + ResourceStringLoader.LookupString(37807) + item.h + ResourceStringLoader.LookupString(37855) + item.k.h + ResourceStringLoader.LookupString(37881);
			}
			if (item.c(new byte[] { (byte)ValueDecoder.fh(102), (byte)ValueDecoder.fh(89) }))
			{
				return text + ResourceStringLoader.LookupString(37745) + item.h + ResourceStringLoader.LookupString(37855) + item.k.h + ResourceStringLoader.LookupString(37881);
			}
		}
		return text;
	}

	/// <summary>
	/// Reads a named attribute from the URN and climbs through parent URNs until a non-empty value
	/// is found; at the root with nothing found it returns an empty string, never null.
	/// </summary>
	public static string GetTopmostName(string urn)
	{
		UrnWrapper wrapper = new UrnWrapper(urn);
		string text = wrapper.GetAttribute(ResourceStringLoader.LookupString(37734));
		if (text == null)
		{
			text = "";
		}
		if (text == "" && (object)wrapper.Parent != null)
		{
			return GetTopmostName(((object)wrapper.Parent).ToString());
		}
		return text;
	}

	/// <summary>
	/// Tries two type names on the same URN level before moving to the parent, so at each level the
	/// first name takes precedence over the second.
	/// </summary>
	public string GetTypeName(string urn)
	{
		UrnWrapper wrapper = new UrnWrapper(urn);
		string text = wrapper.GetNameForType(ResourceStringLoader.LookupString(37721));
		if (text == null)
		{
			text = wrapper.GetNameForType(ResourceStringLoader.LookupString(37715));
		}
		if (text == null)
		{
			text = "";
		}
		if (text == "" && (object)wrapper.Parent != null)
		{
			return GetTypeName(((object)wrapper.Parent).ToString());
		}
		return text;
	}

	/// <summary>
	/// Reads one URN level only and maps a missing value to an empty string.
	/// </summary>
	public string GetSchemaName(string urn)
	{
		string text = new UrnWrapper(urn).GetNameForType(ResourceStringLoader.LookupString(37716));
		if (text == null)
		{
			text = "";
		}
		return text;
	}

	/// <summary>
	/// Unlike the neighbouring helpers, this one passes a null result through unchanged.
	/// </summary>
	public string GetTypeNameOnly(string urn)
	{
		return new UrnWrapper(urn).GetNameForType(ResourceStringLoader.LookupString(37709));
	}

	private string GetOwnerName(string urn)
	{
		string text = new UrnWrapper(urn).GetNameForType(ResourceStringLoader.LookupString(37700));
		if (text == null)
		{
			text = "";
		}
		return text;
	}

	private string GetSchema(string urn)
	{
		string text = new UrnWrapper(urn).GetNameForType(ResourceStringLoader.LookupString(37681));
		if (text == null)
		{
			text = "";
		}
		return text;
	}

	/// <summary>
	/// The GetNode* methods each cast the recorded parent to INodeContext and read its URN Context,
	/// so a parent must have been stored by AddChildNode first.
	/// </summary>
	public string GetNodeOwnerName()
	{
		return GetOwnerName(((INodeContext)currentNode.Parent).Context);
	}

	public string GetNodeSchema()
	{
		return GetSchema(((INodeContext)currentNode.Parent).Context);
	}

	public string GetNodeName()
	{
		return GetTopmostName(((INodeContext)currentNode.Parent).Context);
	}

	public string GetNodeTypeName()
	{
		return GetTypeName(((INodeContext)currentNode.Parent).Context);
	}

	/// <summary>
	/// The lookup needs an exact key, so a combined flag value with no entry of its own returns an
	/// empty string.
	/// </summary>
	public string GetNodeDisplayName()
	{
		string value;
		if (!typeNames.TryGetValue(currentNode.ActiveNodeTypes, out value))
		{
			return "";
		}
		return new UrnWrapper(((INodeContext)currentNode.Parent).Context).GetNameForType(value);
	}

	public string GetNodeServerName()
	{
		return GetTypeNameOnly(((INodeContext)currentNode.Parent).Context);
	}

	public string GetNodeDatabaseName()
	{
		return GetSchemaName(((INodeContext)currentNode.Parent).Context);
	}

	/// <summary>
	/// Passes ConnectionInfoHelper's result, which may be null, to
	/// ConnectionFactory.GetConnectionString, and maps a null result to an empty string.
	/// </summary>
	public string GetConnectionDatabaseName()
	{
		string text = ConnectionFactory.GetConnectionString(ConnectionInfoHelper());
		if (text == null)
		{
			text = "";
		}
		return text;
	}

	/// <summary>
	/// Returns null when no parent node is recorded, when that node has no connection, or when the
	/// reflected method was not found.
	/// </summary>
	public UIConnectionInfo ConnectionInfoHelper()
	{
		INodeInformation parent = currentNode.Parent;
		if (parent == null)
		{
			return null;
		}
		SqlOlapConnectionInfoBase connection = ((INodeContext)currentNode.Parent).Connection;
		if (connection == null || connectionInfoMethod == null)
		{
			return null;
		}
		// Works on the result of Copy() rather than the object the reflected method returned, so
		// setting the database name below changes only the returned value.
		UIConnectionInfo connectionInfo = (connectionInfoMethod.Invoke(null, new object[1] { currentNode.Parent }) as UIConnectionInfo).Copy();
		// The database name is filled in from the node's URN only when the connection has none and
		// the URN supplies a non-empty one.
		if (string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(connectionInfo)))
		{
			string databaseName = GetNodeDatabaseName();
			if (!string.IsNullOrEmpty(databaseName))
			{
				UIConnectionInfoUtil.SetDatabaseName(connectionInfo, databaseName);
			}
		}
		return connectionInfo;
	}

	/// <summary>
	/// Entry point for each context change: moves the shared menu node under the newly selected
	/// explorer node.
	/// </summary>
	public void AddChildNode(NodeChange change)
	{
		if (change == null)
		{
			return;
		}
		// Parent is assigned before any filtering, so the GetNode* helpers see the latest
		// selection even when the node is not attached below.
		currentNode.Parent = change.b;
		NodeTypes supportedTypes = currentNode.SupportedNodeTypes;
		// Name filtering applies only when the supported types are narrowed from All; a name that
		// ParseNodeType does not know then stops the attach.
		if (supportedTypes != NodeTypes.All)
		{
			NodeTypes nodeType = ParseNodeType(change.d);
			if (nodeType == NodeTypes.None)
			{
				return;
			}
		}
		if (change.b == null)
		{
			return;
		}
		// Continues only when the node supplies a menu handler that is both a HierarchyObject and
		// an IWinformsMenuHandler.
		HierarchyObject menuHandler = (object)(IMenuHandler)((IServiceProvider)change.b).GetService(typeof(IMenuHandler)) as HierarchyObject;
		if ((object)menuHandler == null || !((object)menuHandler is IWinformsMenuHandler))
		{
			return;
		}
		Type type = ((object)menuHandler).GetType();
		IList children = null;
		// Searches for the children field on the handler's runtime type and at most two base
		// types, so three levels in all.
		for (int depth = 0; depth < 3; depth++)
		{
			FieldInfo field = type.GetField(ResourceStringLoader.LookupString(37669), (BindingFlags)ValueDecoder.fh(117));
			if (field != null)
			{
				children = field.GetValue(menuHandler) as ArrayList;
				break;
			}
			// Each level that lacks the field moves the search one step up the inheritance chain.
			type = type.BaseType;
		}
		if (children == null)
		{
			return;
		}
		// The same shared node instance is reused for every selection, so this Contains check
		// keeps it from being added twice to one handler.
		if (!children.Contains(currentNode))
		{
			menuHandler.AddChild(ResourceStringLoader.LookupString(37642), currentNode);
		}
	}
}
