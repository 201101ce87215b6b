/*
 * Hooks into the SQL Server Management Studio Object Explorer. Most of the hooks are non-public
 * members, which the code finds through reflection. The constructor resolves those members and
 * builds the node-type name map and a single menu node. It then subscribes to the context service,
 * so that each context change passes the first changed node to ProcessNodeChange. That method
 * stores the node as menu.Parent and, if needed, attaches the menu to the node's hierarchy object.
 * The GetCurrent* helpers read URN parts from menu.Parent's Context, so they need a context change
 * to have set it first. Tree locates and caches the Object Explorer TreeView used by the event,
 * connection and hierarchy helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.Explorer;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

public class ObjectExplorerIntegration
{
	/// <summary>
	/// Each member from Server to SystemDatabases is one distinct bit, and these sixteen bits are
	/// exactly what AllInEnum (0xFFFF) covers. All is -1, which sets every bit of the long.
	/// ProcessNodeChange treats All as "no filtering".
	/// </summary>
	[Flags]
	public enum NodeTypes : long
	{
		All = -1L,
		None = 0L,
		Server = 1L,
		Database = 2L,
		Databases = 4L,
		Table = 8L,
		View = 0x10L,
		StoredProcedure = 0x20L,
		UDF = 0x40L,
		DatabaseRole = 0x80L,
		DatabaseUser = 0x100L,
		Tables = 0x200L,
		Views = 0x400L,
		StoredProcedures = 0x800L,
		Functions = 0x1000L,
		Column = 0x2000L,
		LinkedServerDatabase = 0x4000L,
		SystemDatabases = 0x8000L,
		AllInEnum = 0xFFFFL
	}

	public enum Nibble
	{
		Zero = 0,
		One = 1,
		Two = 2,
		Three = 3,
		Four = 4,
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8,
		Nine = 9,
		Ten = 10,
		Eleven = 11,
		Twelve = 12,
		Thirteen = 13,
		Fourteen = 14,
		Fifteen = 15
	}

	/// <summary>
	/// Prefix put before every type name that the constructor looks up in the assembly holding
	/// SupportedServerCollection.
	/// </summary>
	public static string TypeNamePrefix = StringTable.fd(10946);

	/// <summary>
	/// Static and overwritten by every new instance, so all instances share the value from the most
	/// recent constructor.
	/// </summary>
	public static PropertyInfo ConnectionProperty;

	/// <summary>
	/// First accessor whose name matches, or null when none does. Like ConnectionProperty, each
	/// constructor call replaces it.
	/// </summary>
	public static PropertyAccessor ExplorerComponent;

	/// <summary>
	/// Set only once the tree is found. A null result is not cached, so later reads of Tree search
	/// again.
	/// </summary>
	private TreeView cachedTree;

	/// <summary>
	/// Gives the URN type name that GetCurrentNodeName looks up for each single node type.
	/// LinkedServerDatabase, SystemDatabases, None and All have no entry.
	/// </summary>
	private Dictionary<NodeTypes, string> nodeTypeNames;

	private ExplorerMenuNode menu;

	private AddInConnector connector;

	/// <summary>
	/// Non-public static method that turns a node into connection info. It stays null if the method
	/// is not found, which GetSelectedConnectionInfo checks for.
	/// </summary>
	private MethodInfo connectionInfoMethod;

	private EventInfo expansionEvent;

	private EventInfo selectionEvent;

	public ExplorerMenuNode Node => menu;

	public TreeView Tree
	{
		get
		{
			if (cachedTree != null)
			{
				return cachedTree;
			}
			// Only the first window hosting an ObjectExplorerToolWindow is examined. If its Window
			// is not a TreeView, the result is null and no later window is tried.
			foreach (EnvDTE.Window item in connector.Dte2.Windows)
			{
				if (item.Object is ObjectExplorerToolWindow)
				{
					if (((ObjectExplorerToolWindow)item.Object).Window is TreeView)
					{
						return cachedTree = ((ObjectExplorerToolWindow)item.Object).Window as TreeView;
					}
					return null;
				}
			}
			return null;
		}
	}

	public ObjectExplorerIntegration(AddInConnector connector)
	{
		Assembly assembly = Assembly.GetAssembly(typeof(SupportedServerCollection));
		// If any of these types is missing, Assembly.GetType returns null and the chained call
		// throws, so the constructor fails.
		connectionInfoMethod = assembly.GetType(TypeNamePrefix + StringTable.fd(11900)).GetMethod(StringTable.fd(11874), BindingFlags.Static | BindingFlags.NonPublic);
		ExplorerComponent = PropertyAccessor.GetPropertyAccessors(assembly.GetType(TypeNamePrefix + StringTable.fd(11847))).Where((PropertyAccessor accessor) => accessor.Name == StringTable.fd(5378)).FirstOrDefault();
		ConnectionProperty = assembly.GetType(TypeNamePrefix + StringTable.fd(12022)).GetProperty(StringTable.fd(12004), BindingFlags.Instance | BindingFlags.NonPublic);
		this.connector = connector;
		nodeTypeNames = new Dictionary<NodeTypes, string>();
		nodeTypeNames[NodeTypes.Server] = StringTable.fd(11969);
		nodeTypeNames[NodeTypes.Database] = StringTable.fd(10529);
		nodeTypeNames[NodeTypes.Databases] = StringTable.fd(11929);
		nodeTypeNames[NodeTypes.Table] = StringTable.fd(11965);
		nodeTypeNames[NodeTypes.View] = StringTable.fd(10536);
		nodeTypeNames[NodeTypes.StoredProcedure] = StringTable.fd(10525);
		nodeTypeNames[NodeTypes.UDF] = StringTable.fd(11939);
		nodeTypeNames[NodeTypes.DatabaseRole] = StringTable.fd(11945);
		nodeTypeNames[NodeTypes.DatabaseUser] = StringTable.fd(12014);
		nodeTypeNames[NodeTypes.Tables] = StringTable.fd(11981);
		nodeTypeNames[NodeTypes.Views] = StringTable.fd(11974);
		nodeTypeNames[NodeTypes.StoredProcedures] = StringTable.fd(10513);
		nodeTypeNames[NodeTypes.Functions] = StringTable.fd(10516);
		nodeTypeNames[NodeTypes.Column] = StringTable.fd(11907);
		// The menu must exist before AttachContextHandler subscribes, because the handler writes
		// menu.Parent as soon as a context change arrives.
		menu = new ExplorerMenuNode(StringTable.fd(10496), NodeTypes.All);
		// Throws if no ContextService component exists. When no Object Explorer service is
		// registered, it returns quietly and no context changes are received.
		AttachContextHandler();
		InitializeTreeEvents();
	}

	private void InitializeTreeEvents()
	{
		// Events are resolved only here. If the tree is not found yet, both stay null for the life
		// of the instance, and the Add* methods return null.
		TreeView tree = Tree;
		if (tree == null)
		{
			return;
		}
		Type type = tree.GetType();
		expansionEvent = type.GetEvent(StringTable.fd(10509), BindingFlags.Instance | BindingFlags.NonPublic);
		selectionEvent = type.GetEvent(StringTable.fd(10615), BindingFlags.Instance | BindingFlags.NonPublic);
	}

	public Delegate AddSelectionHandler(object target, MethodInfo method)
	{
		if (selectionEvent == null)
		{
			return null;
		}
		// CreateDelegate throws ArgumentException if the method's signature does not fit the
		// event's handler type. Callers must keep the returned delegate to pass to
		// RemoveSelectionHandler.
		Delegate Result = Delegate.CreateDelegate(selectionEvent.EventHandlerType, target, method);
		selectionEvent.AddEventHandler(Tree, Result);
		return Result;
	}

	public void RemoveSelectionHandler(Delegate handler)
	{
		if (selectionEvent != null && handler != null)
		{
			selectionEvent.RemoveEventHandler(Tree, handler);
		}
	}

	public Delegate AddExpansionHandler(object target, MethodInfo method)
	{
		if (expansionEvent == null)
		{
			return null;
		}
		// Same contract as AddSelectionHandler: the caller keeps the returned delegate so it can
		// later be removed with RemoveExpansionHandler.
		Delegate Result = Delegate.CreateDelegate(expansionEvent.EventHandlerType, target, method);
		expansionEvent.AddEventHandler(Tree, Result);
		return Result;
	}

	public void RemoveExpansionHandler(Delegate handler)
	{
		if (expansionEvent != null && handler != null)
		{
			expansionEvent.RemoveEventHandler(Tree, handler);
		}
	}

	public bool CheckIfAlreadyConnected(UIConnectionInfo uiConn, out bool withDb)
	{
		// Two probes are made. The first uses flag true and is reported as withDb = true; the
		// second uses flag false. Passing the reported withDb to GetHierarchy rebuilds the
		// matching connection form. Tree must be non-null, or GetType throws.
		SqlOlapConnectionInfoBase coreConnectionInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, true);
		SqlOlapConnectionInfoBase coreConnectionInfo2 = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, false);
		TreeView treeView = Tree;
		MethodInfo method = treeView.GetType().GetMethod(StringTable.fd(10601), BindingFlags.Instance | BindingFlags.NonPublic);
		if (Convert.ToBoolean(method.Invoke(treeView, new object[1] { coreConnectionInfo })))
		{
			withDb = true;
			return true;
		}
		if (Convert.ToBoolean(method.Invoke(treeView, new object[1] { coreConnectionInfo2 })))
		{
			withDb = false;
			return true;
		}
		withDb = false;
		return false;
	}

	public IExplorerHierarchy GetHierarchy(UIConnectionInfo uiConn, bool withDb)
	{
		SqlOlapConnectionInfoBase coreConnectionInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, withDb);
		TreeView treeView = Tree;
		MethodInfo method = treeView.GetType().GetMethod(StringTable.fd(10561), BindingFlags.Instance | BindingFlags.NonPublic);
		// The second argument is always an empty string. A result that is not an
		// IExplorerHierarchy comes back as null.
		object[] parameters = new object[2] { coreConnectionInfo, "" };
		object obj = method.Invoke(treeView, parameters);
		return obj as IExplorerHierarchy;
	}

	private void AttachContextHandler()
	{
		if (VsServices.ObjectExplorerService == null)
		{
			return;
		}
		ObjectExplorerService explorerService = VsServices.ObjectExplorerService as ObjectExplorerService;
		explorerService.GetSelectedNodes(out int count, out INodeInformation[] selectedNodes);
		ContextService contextService = null;
		// The first ContextService among the service container's components is the one used.
		foreach (Component component in explorerService.Container.Components)
		{
			if (component is ContextService)
			{
				contextService = component as ContextService;
				break;
			}
		}
		if (contextService == null)
		{
			throw new Exception(StringTable.fd(10572));
		}
		contextService.ObjectExplorerContext.CurrentContextChanged += OnCurrentContextChanged;
	}

	private void OnCurrentContextChanged(object sender, NodesChangedEventArgs e)
	{
		IList<INavigationContext> changedNodes = e.ChangedNodes;
		// Only the first changed node is processed, and an empty list is ignored.
		if (changedNodes.Count > 0)
		{
			ProcessNodeChange(new NodeInfoWrapper(changedNodes[0]));
		}
	}

	public static NodeTypes ParseNodeType(string nodeTypeName)
	{
		// Lower-cases the input before comparing, so a match depends on the table entry being in
		// lower-case form. The tests run in a fixed order and the first hit wins. A null name
		// throws, and an unrecognized name gives None.
		string text = nodeTypeName.ToLower();
		if (text == StringTable.fd(10646))
		{
			return NodeTypes.Server;
		}
		if (text == StringTable.fd(10655))
		{
			return NodeTypes.Databases;
		}
		if (text == StringTable.fd(10740))
		{
			return NodeTypes.SystemDatabases;
		}
		if (text == StringTable.fd(10707))
		{
			return NodeTypes.Database;
		}
		if (text == StringTable.fd(10691))
		{
			return NodeTypes.View;
		}
		if (text == StringTable.fd(10274))
		{
			return NodeTypes.Table;
		}
		if (text == StringTable.fd(10264))
		{
			return NodeTypes.Functions;
		}
		if (text == StringTable.fd(10359))
		{
			return NodeTypes.UDF;
		}
		if (text == StringTable.fd(10323))
		{
			return NodeTypes.StoredProcedure;
		}
		if (text == StringTable.fd(10310))
		{
			return NodeTypes.LinkedServerDatabase;
		}
		if (text == StringTable.fd(10413))
		{
			return NodeTypes.Tables;
		}
		if (text == StringTable.fd(10481))
		{
			return NodeTypes.DatabaseUser;
		}
		if (text == StringTable.fd(10454))
		{
			return NodeTypes.DatabaseRole;
		}
		if (text == StringTable.fd(11062))
		{
			return NodeTypes.StoredProcedures;
		}
		if (text == StringTable.fd(11053))
		{
			return NodeTypes.Views;
		}
		if (text == StringTable.fd(11008))
		{
			return NodeTypes.Column;
		}
		return NodeTypes.None;
	}

	/// <summary>
	/// Checks the node's keys in a fixed order and the first match wins. A node with key 2 is
	/// classified by its parent, so it must have a Parent. A null node and an unmatched node both
	/// get the same fallback string.
	/// </summary>
	public string GetSegmentName(TreeNode node)
	{
		if (node == null)
		{
			return StringTable.fd(11112);
		}
		if (node.HasKey(new byte[1] { 1 }))
		{
			return StringTable.fd(11091);
		}
		if (node.HasKey(new byte[1] { 2 }))
		{
			if (node.Parent.HasKey(new byte[1] { (byte)IntTable.fh(176) }))
			{
				return StringTable.fd(11096);
			}
			if (node.Parent.HasKey(new byte[1] { (byte)IntTable.fh(177) }))
			{
				return StringTable.fd(11079);
			}
			if (node.Parent.HasKey(new byte[2] { (byte)IntTable.fh(63), (byte)IntTable.fh(82) }))
			{
				return StringTable.fd(11187);
			}
			return StringTable.fd(11112);
		}
		if (node.HasKey(new byte[1] { (byte)IntTable.fh(176) }))
		{
			return StringTable.fd(11180);
		}
		if (node.HasKey(new byte[1] { (byte)IntTable.fh(177) }))
		{
			return StringTable.fd(11154);
		}
		if (node.HasKey(new byte[1] { (byte)IntTable.fh(92) }))
		{
			return StringTable.fd(11161);
		}
		if (node.HasKey(new byte[2] { (byte)IntTable.fh(85), (byte)IntTable.fh(82) }) || node.HasKey(new byte[2] { (byte)IntTable.fh(82), (byte)IntTable.fh(89) }) || node.HasKey(new byte[2] { (byte)IntTable.fh(63), (byte)IntTable.fh(82) }))
		{
			return StringTable.fd(11145);
		}
		if (node.HasKey(new byte[2] { (byte)IntTable.fh(102), (byte)IntTable.fh(89) }))
		{
			return StringTable.fd(11261);
		}
		return StringTable.fd(11112);
	}

	/// <summary>
	/// Starts from a base built from the server and database names, then appends a segment chosen
	/// by the same key tests, in the same order, as GetSegmentName. The two methods must stay in
	/// step. For a node with key 1 named N, the result is the base plus a fixed piece, N and a
	/// closing piece.
	/// </summary>
	public string BuildQualifiedName(string serverName, string databaseName, TreeNode node)
	{
		string text = StringTable.fd(11237) + serverName + StringTable.fd(11218) + databaseName + StringTable.fd(11206);
		if (node == null)
		{
			return text;
		}
		if (node.HasKey(new byte[1] { 1 }))
		{
			return text + StringTable.fd(11211) + node.Name + StringTable.fd(11206);
		}
		if (node.HasKey(new byte[1] { 2 }))
		{
			// Key-2 nodes use the parent's and grandparent's names, so both must exist. If no
			// parent test matches, control falls through to return the bare base.
			if (node.Parent.HasKey(new byte[1] { (byte)IntTable.fh(176) }))
			{
				return text + StringTable.fd(10811) + node.Parent.Name + StringTable.fd(10792) + node.Parent.Parent.Name + StringTable.fd(10776) + node.Name + StringTable.fd(11206);
			}
			if (node.Parent.HasKey(new byte[1] { (byte)IntTable.fh(177) }))
			{
				return text + StringTable.fd(10762) + node.Parent.Name + StringTable.fd(10792) + node.Parent.Parent.Name + StringTable.fd(10776) + node.Name + StringTable.fd(11206);
			}
			if (node.Parent.HasKey(new byte[2] { (byte)IntTable.fh(63), (byte)IntTable.fh(82) }))
			{
				return text + StringTable.fd(10872) + node.Parent.Name + StringTable.fd(10792) + node.Parent.Parent.Name + StringTable.fd(10776) + node.Name + StringTable.fd(11206);
			}
		}
		else
		{
			if (node.HasKey(new byte[1] { (byte)IntTable.fh(176) }))
			{
				return text + StringTable.fd(10811) + node.Name + StringTable.fd(10792) + node.Parent.Name + StringTable.fd(11206);
			}
			if (node.HasKey(new byte[1] { (byte)IntTable.fh(177) }))
			{
				return text + StringTable.fd(10762) + node.Name + StringTable.fd(10792) + node.Parent.Name + StringTable.fd(11206);
			}
			if (node.HasKey(new byte[1] { (byte)IntTable.fh(92) }))
			{
				return text + StringTable.fd(10839) + node.Name + StringTable.fd(10792) + node.Parent.Name + StringTable.fd(11206);
			}
			if (node.HasKey(new byte[2] { (byte)IntTable.fh(85), (byte)IntTable.fh(82) }) || node.HasKey(new byte[2] { (byte)IntTable.fh(82), (byte)IntTable.fh(89) }) || node.HasKey(new byte[2] { (byte)IntTable.fh(63), (byte)IntTable.fh(82) }))
			{
				return text + StringTable.fd(10872) + node.Name + StringTable.fd(10792) + node.Parent.Name + StringTable.fd(11206);
			}
			if (node.HasKey(new byte[2] { (byte)IntTable.fh(102), (byte)IntTable.fh(89) }))
			{
				return text + StringTable.fd(10830) + node.Name + StringTable.fd(10792) + node.Parent.Name + StringTable.fd(11206);
			}
		}
		return text;
	}

	/// <summary>
	/// Walks up the URN one parent at a time until the attribute is non-empty. If a leaf lacks the
	/// attribute and its parent holds "X", the result is "X". Reaching the root without a value
	/// gives "".
	/// </summary>
	public static string GetRootAttribute(string urnText)
	{
		ObjectUrn urn = new ObjectUrn(urnText);
		string name = urn.GetAttribute(StringTable.fd(10913));
		if (name == null)
		{
			name = "";
		}
		if (name == "" && urn.Parent != null)
		{
			return GetRootAttribute(urn.Parent.ToString());
		}
		return name;
	}

	public string ResolveTypeName(string urnText)
	{
		ObjectUrn urn = new ObjectUrn(urnText);
		// At each level the first type name is tried before the second. The walk up to the parent
		// happens only when both are absent.
		string nameForType = urn.GetNameForType(StringTable.fd(10918));
		if (nameForType == null)
		{
			nameForType = urn.GetNameForType(StringTable.fd(10924));
		}
		if (nameForType == null)
		{
			nameForType = "";
		}
		if (nameForType == "" && urn.Parent != null)
		{
			return ResolveTypeName(urn.Parent.ToString());
		}
		return nameForType;
	}

	public string GetSchemaName(string urnText)
	{
		string nameForType = new ObjectUrn(urnText).GetNameForType(StringTable.fd(10899));
		if (nameForType == null)
		{
			nameForType = "";
		}
		return nameForType;
	}

	/// <summary>
	/// Unlike the sibling getters, a missing value comes back as null rather than "".
	/// </summary>
	public string GetSubTypeName(string urnText)
	{
		return new ObjectUrn(urnText).GetNameForType(StringTable.fd(10906));
	}

	private string GetOwnerName(string urnText)
	{
		string nameForType = new ObjectUrn(urnText).GetNameForType(StringTable.fd(10883));
		if (nameForType == null)
		{
			nameForType = "";
		}
		return nameForType;
	}

	private string GetLocationName(string urnText)
	{
		string nameForType = new ObjectUrn(urnText).GetNameForType(StringTable.fd(10894));
		if (nameForType == null)
		{
			nameForType = "";
		}
		return nameForType;
	}

	public string GetCurrentOwner()
	{
		// All GetCurrent* methods cast menu.Parent directly. They throw if ProcessNodeChange has
		// not yet set it to a node that supports INodeContext.
		return GetOwnerName(((INodeContext)menu.Parent).Context);
	}

	public string GetCurrentLocation()
	{
		return GetLocationName(((INodeContext)menu.Parent).Context);
	}

	public string GetCurrentRoot()
	{
		return GetRootAttribute(((INodeContext)menu.Parent).Context);
	}

	public string GetCurrentTypeName()
	{
		return ResolveTypeName(((INodeContext)menu.Parent).Context);
	}

	public string GetCurrentNodeName()
	{
		// Composite flag values, None, All and the unmapped types all return "", because only
		// single mapped types have a name.
		if (!nodeTypeNames.TryGetValue(menu.CurrentNodeType, out var value))
		{
			return "";
		}
		return new ObjectUrn(((INodeContext)menu.Parent).Context).GetNameForType(value);
	}

	public string GetCurrentSubTypeName()
	{
		return GetSubTypeName(((INodeContext)menu.Parent).Context);
	}

	public string ConnectionNames()
	{
		return GetSchemaName(((INodeContext)menu.Parent).Context);
	}

	public string GetCurrentDatabaseName()
	{
		// GetSelectedConnectionInfo may hand a null to the helper. Whatever the helper returns, a
		// null is turned into "".
		string text = SqlHelper.GetConnectionString(GetSelectedConnectionInfo());
		if (text == null)
		{
			text = "";
		}
		return text;
	}

	public UIConnectionInfo GetSelectedConnectionInfo()
	{
		// Returns null when no node is selected, the node has no connection, or the reflected
		// method was not found.
		if (menu.Parent == null || ((INodeContext)menu.Parent).Connection == null || connectionInfoMethod == null)
		{
			return null;
		}
		// Works on the value returned by Copy(), so the database name can be filled in below. A
		// result that is not a UIConnectionInfo makes Copy() throw.
		UIConnectionInfo uIConnectionInfo = (connectionInfoMethod.Invoke(null, new object[1] { menu.Parent }) as UIConnectionInfo).Copy();
		// An empty database name is filled from the value of ConnectionNames when that value is
		// non-empty.
		if (string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(uIConnectionInfo)))
		{
			string text = ConnectionNames();
			if (!string.IsNullOrEmpty(text))
			{
				UIConnectionInfoUtil.SetDatabaseName(uIConnectionInfo, text);
			}
		}
		return uIConnectionInfo;
	}

	public void ProcessNodeChange(NodeInfoWrapper nodeInfo)
	{
		if (nodeInfo == null)
		{
			return;
		}
		// Set before any filtering, so the GetCurrent* helpers always see the latest node, even
		// when the menu is not attached to it.
		menu.Parent = nodeInfo.NodeInformation;
		if (menu.SupportedNodeTypes != NodeTypes.All)
		{
			// Any recognized type lets the node through. Only names that parse to None stop here.
			NodeTypes nodeTypes = ParseNodeType(nodeInfo.UrnPath);
			if (nodeTypes == NodeTypes.None)
			{
				return;
			}
		}
		if (nodeInfo.NodeInformation == null)
		{
			return;
		}
		if (!(((System.IServiceProvider)nodeInfo.NodeInformation).GetService(typeof(IMenuHandler)) is HierarchyObject hierarchyObject) || !(hierarchyObject is IWinformsMenuHandler))
		{
			return;
		}
		Type type = hierarchyObject.GetType();
		ArrayList arrayList = null;
		// Searches the hierarchy object's own type and at most two base types for the non-public
		// field, with the name matched case-insensitively. A field that holds something other than
		// an ArrayList leaves arrayList null.
		for (int i = 0; i < 3; i++)
		{
			FieldInfo field = type.GetField(StringTable.fd(10978), BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.NonPublic);
			if (field != null)
			{
				arrayList = field.GetValue(hierarchyObject) as ArrayList;
				break;
			}
			type = type.BaseType;
		}
		// The Contains check keeps the menu from being added twice when the same node is selected
		// again.
		if (arrayList == null || arrayList.Contains(menu))
		{
			return;
		}
		hierarchyObject.AddChild(StringTable.fd(10965), menu);
	}
}
