/*
 * Tracks which Object Explorer node is selected and hangs the add-in's own menu node, currentNode,
 * beneath supported nodes. HookObjectExplorer subscribes a private handler by reflection, either
 * to an event on a service type loaded by name or, if that type is absent, to an event on a
 * component inside the explorer's tree host. Changed nodes reach AttachNode, which repoints
 * currentNode.Parent and adds currentNode to the parent's children. The Get*Name helpers and
 * BuildConnectionString all read currentNode.Parent, so they are meaningful only after AttachNode
 * has run for some node.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// Provides direct interaction with the Object Explorer hierarchy.
/// Includes utilities for getting the context of an object explorer node when it is selected
/// and attaches the add-in's own node to supported nodes.
/// </summary>
public class ObjectExplorerBridge
{
	// urn type names per node type
	private Dictionary<NodeTypes, string> typeNames;
	/// <summary>
	/// One instance for the object's lifetime; only its Parent is repointed when the selection
	/// changes.
	/// </summary>
	private ExplorerMenuNode currentNode;
	private ToolsAddIn addIn;
	/// <summary>
	/// Cached by bca on its first non-null event, so the property lookup happens once.
	/// </summary>
	private PropertyInfo changedNodesProperty;

	public ObjectExplorerBridge(ToolsAddIn package)
	{
		addIn = package;
		typeNames = new Dictionary<NodeTypes, string>();
		typeNames[NodeTypes.UDF] = StringTable.ff(38510);
		typeNames[NodeTypes.Tables] = StringTable.ff(38522);
		typeNames[NodeTypes.DatabaseUser] = StringTable.ff(38477);
		typeNames[NodeTypes.StoredProcedures] = StringTable.ff(38475);
		typeNames[NodeTypes.Functions] = StringTable.ff(38470);
		typeNames[NodeTypes.Database] = StringTable.ff(38493);
		typeNames[NodeTypes.Databases] = StringTable.ff(38828);
		typeNames[NodeTypes.View] = StringTable.ff(38844);
		typeNames[NodeTypes.Server] = StringTable.ff(38842);
		typeNames[NodeTypes.Views] = StringTable.ff(38835);
		typeNames[NodeTypes.Table] = StringTable.ff(38792);
		typeNames[NodeTypes.Column] = StringTable.ff(38786);
		typeNames[NodeTypes.DatabaseRole] = StringTable.ff(38809);
		currentNode = new ExplorerMenuNode(StringTable.ff(38421));
		// Runs last so typeNames and currentNode exist before any handler it wires can fire.
		HookObjectExplorer();
	}

	/// <summary>
	/// The node attached to the selected object explorer node
	/// </summary>
	public ExplorerMenuNode CurrentNode
	{
		get
		{
			return currentNode;
		}
	}

	/// <summary>
	/// Does nothing when the Object Explorer service is unavailable; otherwise prefers the
	/// service-type subscription and falls back to the tree view only when that type cannot be
	/// found in the loaded assembly.
	/// </summary>
	private void HookObjectExplorer()
	{
		IObjectExplorerService service = ShellHelper.ObjectExplorerService;
		if (service == null)
		{
			return;
		}

		Type serviceType = Assembly.Load(StringTable.ff(38806)).GetType(StringTable.ff(38910));
		if (serviceType != null)
		{
			SubscribeToService(serviceType);
			return;
		}

		bca(null, null);
		SubscribeToTreeView();
	}

	/// <summary>
	/// Gets the service instance through IServiceProvider, finds the named event on it, and binds a
	/// delegate to a private instance method of this class looked up by name.
	/// </summary>
	private void SubscribeToService(Type serviceType)
	{
		MethodInfo handler = GetType().GetMethod(StringTable.ff(38658), BindingFlags.NonPublic | BindingFlags.Instance);
		object service = ((IServiceProvider)ShellHelper.ObjectExplorerService).GetService(serviceType);
		EventInfo eventInfo = serviceType.GetEvent(StringTable.ff(38686), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		Delegate eventHandler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler);
		eventInfo.AddEventHandler(service, eventHandler);
	}

	/// <summary>
	/// Walks by reflection from the explorer service to its tree host, then to that host's
	/// component collection, picks a component by type name, and subscribes to an event on an
	/// object exposed by that component.
	/// </summary>
	private void SubscribeToTreeView()
	{
		Type explorerType = Assembly.Load(StringTable.ff(38761)).GetType(StringTable.ff(38747));
		MethodInfo handler = GetType().GetMethod(StringTable.ff(37011), BindingFlags.NonPublic | BindingFlags.Instance);
		int nodeCount;
		INodeInformation[] selectedNodes;
		object service = ShellHelper.ObjectExplorerService;
		(service as IObjectExplorerService).GetSelectedNodes(out nodeCount, out selectedNodes);
		object treeHost = explorerType.GetProperty(StringTable.ff(37103), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service, null);

		IEnumerable<Component> components = (treeHost.GetType().GetProperty(StringTable.ff(37089), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(treeHost, null) as ComponentCollection).OfType<Component>();
		// The first component whose full type name contains the marker string wins; any later
		// matches are ignored.
		Component component = components.Where(x => x.GetType().FullName.Contains(StringTable.ff(37426))).FirstOrDefault();
		if (component == null)
		{
			// Without the component there is nothing to subscribe to, so construction fails here
			// instead of leaving the bridge silently unhooked.
			throw new Exception(StringTable.ff(37114));
		}

		object eventSource = component.GetType().GetProperty(StringTable.ff(36908), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(component, null);
		EventInfo eventInfo = eventSource.GetType().GetEvent(StringTable.ff(36922), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		Delegate eventHandler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler);
		eventInfo.AddEventHandler(eventSource, eventHandler);
	}

	/// <summary>
	/// Ignores calls with null args; otherwise reads the changed-node list by reflection.
	/// </summary>
	private void bca(object sender, NodesChangedEventArgs args)
	{
		if (args == null)
		{
			return;
		}
		if (changedNodesProperty == null)
		{
			changedNodesProperty = args.GetType().GetProperty(StringTable.ff(36864), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
		}
		IList nodes = changedNodesProperty.GetValue(args, null) as IList;
		// Only the first changed node is attached; any further entries in the list are ignored.
		if (nodes.Count > 0)
		{
			AttachNode(new NodeInfoWrapper(nodes[0] as INodeInformation));
		}
	}

	/// <summary>
	/// Converts a string into a enumeration value
	/// </summary>
	public static NodeTypes ParseNodeType(string context)
	{
		// Comparison is against lowercased input, so casing of the context does not matter; the
		// first matching string wins and anything unmatched yields None.
		string contextLow = context.ToLower();

		if (contextLow == StringTable.ff(36887)) return NodeTypes.Server;
		if (contextLow == StringTable.ff(36972)) return NodeTypes.Table;
		if (contextLow == StringTable.ff(36981)) return NodeTypes.Tables;
		if (contextLow == StringTable.ff(36933)) return NodeTypes.Views;
		if (contextLow == StringTable.ff(37284)) return NodeTypes.View;
		if (contextLow == StringTable.ff(37298)) return NodeTypes.DatabaseRole;
		if (contextLow == StringTable.ff(37265)) return NodeTypes.DatabaseUser;
		if (contextLow == StringTable.ff(37365)) return NodeTypes.StoredProcedures;
		if (contextLow == StringTable.ff(37312)) return NodeTypes.StoredProcedure;
		if (contextLow == StringTable.ff(37183)) return NodeTypes.UDF;
		if (contextLow == StringTable.ff(37147)) return NodeTypes.Database;
		if (contextLow == StringTable.ff(37232)) return NodeTypes.Databases;
		if (contextLow == StringTable.ff(37200)) return NodeTypes.Functions;
		if (contextLow == StringTable.ff(37567)) return NodeTypes.Column;

		return NodeTypes.None;
	}

	// get name of selected node
	public string ResolveName(string sContext)
	{
		var objUrn = new ExtendedUrn(sContext);
		var name = objUrn.GetAttribute("Name");
		name = (name == null) ? "" : name;
		// The loop body returns on its first pass, so this acts as recursion: a urn without a Name
		// climbs to its parent until one has a name or the root is reached, which yields "".
		while (name == "" && objUrn.Parent != null)
		{
			return ResolveName(objUrn.Parent.ToString());
		}

		return name;
	}

	// get selected node's type name
	public string ResolveTypeName(string sContext)
	{
		var objUrn = new ExtendedUrn(sContext);
		var name = objUrn.GetNameForType(StringTable.ff(37507));
		// Tries a second urn type name when the first is missing, then climbs to the parent urn
		// like ResolveName.
		name = (name == null) ? objUrn.GetNameForType(StringTable.ff(37529)) : name;
		name = (name == null) ? "" : name;
		while (name == "" && objUrn.Parent != null)
		{
			return ResolveTypeName(objUrn.Parent.ToString());
		}

		return name;
	}

	public string GetSchemaName(string sContext)
	{
		var objUrn = new ExtendedUrn(sContext);
		var name = objUrn.GetNameForType(StringTable.ff(37524));
		// Absent values become "", which BuildConnectionString relies on to skip the Database
		// clause.
		name = (name == null) ? "" : name;

		return name;
	}

	public string GetObjectTypeName(string sContext)
	{
		// Passes the GetNameForType result through unchanged, with no replacement by "".
		return new ExtendedUrn(sContext).GetNameForType(StringTable.ff(37615));
	}

	/// <summary>
	/// Gets the name of the selected node
	/// </summary>
	public string GetCurrentName()
	{
		return ResolveName(currentNode.Parent.Context);
	}

	/// <summary>
	/// Gets the type name of the selected node
	/// </summary>
	public string GetCurrentTypeName()
	{
		return ResolveTypeName(currentNode.Parent.Context);
	}

	/// <summary>
	/// Gets the name stored under the urn type mapped to the current node type
	/// </summary>
	public string GetMappedTypeName()
	{
		string typeName;
		// typeNames has no entry for StoredProcedure or None, so for those node types this returns
		// "".
		if (!typeNames.TryGetValue(currentNode.CurrentNodeType, out typeName))
		{
			return "";
		}
		return new ExtendedUrn(currentNode.Parent.Context).GetNameForType(typeName);
	}

	public string GetCurrentObjectTypeName()
	{
		return GetObjectTypeName(currentNode.Parent.Context);
	}

	public string GetCurrentSchemaName()
	{
		return GetSchemaName(currentNode.Parent.Context);
	}

	/// <summary>
	/// Generate a connection string using the node context
	/// </summary>
	public string BuildConnectionString()
	{
		// Returns "" until a node with a connection has been attached.
		INodeInformation info2 = currentNode.Parent;
		if (info2 == null)
		{
			return "";
		}
		if (currentNode.Parent.Connection == null)
		{
			return "";
		}
		string s = currentNode.Parent.Connection.ConnectionString + StringTable.ff(37604);

		if (string.IsNullOrEmpty(GetCurrentSchemaName()))
		{
			return s;
		}

		// The schema-name helper supplies the database name; e.g. a value of Sales appends
		// ";Database=Sales;" after the base string and suffix.
		s = s + ";Database=" + GetCurrentSchemaName() + ";";
		return s;
	}

	public SqlConnection CreateSqlConnection()
	{
		// Any exception from the constructor is logged and turned into a null return, so callers
		// must check for null.
		try{
			return new SqlConnection(BuildConnectionString());
		}catch (Exception e){
			TraceLogger.LogException("Cannot create SqlConnect. Refer to exception details:", e.Message, e);
			return null;
		}
	}

	/// <summary>
	/// Adds the add-in's node to the hierarchy of the given node
	/// </summary>
	public void AttachNode(NodeInfoWrapper context)
	{
		if (context == null)
		{
			return;
		}

		NodeTypes nodeType = ParseNodeType(context.UrnPath);
		// Parent is set before the type check, so name and connection helpers follow even
		// unsupported nodes; only the child attachment is skipped for them.
		currentNode.Parent = context.NodeInformation;
		if (nodeType == NodeTypes.None)
		{
			return;
		}

		INodeInformation parentNode = context.NodeInformation;
		if (parentNode == null)
		{
			return;
		}

		// Attachment needs a HierarchyObject that also implements IWinformsMenuHandler; other menu
		// handlers are left alone.
		HierarchyObject iVSHierarchy = ((IServiceProvider)parentNode).GetService(typeof(IMenuHandler)) as HierarchyObject;
		if (iVSHierarchy == null || !(iVSHierarchy is IWinformsMenuHandler))
		{
			return;
		}

		Type baseType = iVSHierarchy.GetType();
		IList childList = null;
		int i = 0;
		// Searches the handler's type and up to three of its base types for the private children
		// field; a field that is not an ArrayList leaves childList null and ends the attach.
		while (i < 4)
		{
			FieldInfo field = baseType.GetField("children", BindingFlags.NonPublic | BindingFlags.Instance);

			if (field != null)
			{
				childList = field.GetValue(iVSHierarchy) as ArrayList;
				break;
			}
			baseType = baseType.BaseType;
			i++;
		}

		if (childList == null)
		{
			return;
		}

		// Prevents adding the same currentNode twice when a node is selected again.
		if (!childList.Contains(currentNode))
		{
			iVSHierarchy.AddChild(StringTable.ff(37437), currentNode);
		}
	}

	[Flags]
	public enum NodeTypes : long
	{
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
		/// <summary>
		/// Each member is a distinct bit, and All is 16383, the sum of the fourteen bits from 1 to
		/// 8192.
		/// </summary>
		All = 16383L,
	}
}
