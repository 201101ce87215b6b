/*
 * Connects the add-in to the Object Explorer tree in SQL Server Management Studio. It finds the
 * explorer's TreeView through the DTE window list and reaches internal types, events and methods
 * by reflection. It also listens for context changes in Object Explorer: the first changed node
 * goes to AddNodeToParent, which records that node as the menu handler's Parent and attaches the
 * handler to the node's menu hierarchy. The name helpers then read parts of that Parent's URN
 * context, and GetParentConnectionInfo builds a connection from it. The constructor must run
 * before anything else, because it sets every reflection handle and the subscription.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.SqlStudio.Explorer;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Window = EnvDTE.Window;

public class ExplorerTreeBridge
{
    /// <summary>
    /// Prefix put before each internal type name that the constructor looks up in the
    /// SupportedServerCollection assembly; changing it affects all three lookups.
    /// </summary>
    public static string ConnectionTypePrefix = StringConstants.fe(27547);

    /// <summary>
    /// Static, so each new instance overwrites it. If the named type is not found, GetType returns
    /// null and the constructor throws before this is set.
    /// </summary>
    public static PropertyInfo ConnectionProperty;

    /// <summary>
    /// Chosen by name from the accessors of an internal type; null when no accessor has that name.
    /// </summary>
    public static PropertyMapper SelectedConnection;

    /// <summary>
    /// Filled by the Tree getter on its first successful lookup and reused afterwards.
    /// </summary>
    private TreeView treeView;

    /// <summary>
    /// Maps a node-type flag to the URN type key read by GetNodeTypeNameFromMap. Lookups match
    /// exact keys only, so a combined flag value such as Server|Database (3) finds nothing and
    /// yields an empty string.
    /// </summary>
    private Dictionary<ExplorerTreeBridge.NodeTypes, string> nodeTypeKeys;

    /// <summary>
    /// The single handler instance attached to nodes by AddNodeToParent; its Parent holds the node
    /// context that every Get...NodeName method reads.
    /// </summary>
    private NodeMenuHandler menuHandler;

    private VisualStudioAddIn addInHost;

    /// <summary>
    /// Static method invoked by GetParentConnectionInfo with the handler's Parent to obtain a
    /// UIConnectionInfo.
    /// </summary>
    private MethodInfo asConnectionInfoMethod;

    /// <summary>
    /// Found on the tree's runtime type by FindTreeEvents. It stays null when the tree was not
    /// available at construction, and then AddOtherHandler returns null.
    /// </summary>
    private EventInfo otherEvent;

    /// <summary>
    /// Also null when the tree was not found; in that case AddItemHandler returns null and
    /// RemoveItemHandler does nothing.
    /// </summary>
    private EventInfo itemEvent;

    /// <summary>
    /// The order matters: the reflection handles and the key map come first, and addInHost must be
    /// set before FindTreeEvents because the Tree getter reads it. SubscribeToContextChanges runs
    /// last, and it throws when no ContextService is found, which makes construction fail.
    /// </summary>
    public ExplorerTreeBridge(VisualStudioAddIn addIn)
    {
        Assembly assembly = Assembly.GetAssembly(typeof(SupportedServerCollection));
        // GetType returns null for an unknown name, and the chained GetMethod call would then
        // throw NullReferenceException; GetMethod itself returns null for an unknown method name.
        asConnectionInfoMethod = assembly.GetType(ExplorerTreeBridge.ConnectionTypePrefix + StringConstants.fe(28513)).GetMethod(StringConstants.fe(28539), (BindingFlags)IntConstants.fi(119));
        PropertyMapper[] accessors = PropertyMapper.GetAccessors(assembly.GetType(ExplorerTreeBridge.ConnectionTypePrefix + StringConstants.fe(28446)));
        SelectedConnection = Enumerable.FirstOrDefault<PropertyMapper>(Enumerable.Where<PropertyMapper>((IEnumerable<PropertyMapper>)accessors, mapper => mapper.Name == StringConstants.fe(21595)));
        ConnectionProperty = assembly.GetType(ExplorerTreeBridge.ConnectionTypePrefix + StringConstants.fe(28633)).GetProperty(StringConstants.fe(28651), (BindingFlags)IntConstants.fi(25));
        // The indexer is used, so assigning the same key twice overwrites the earlier value
        // instead of throwing.
        nodeTypeKeys = new Dictionary<ExplorerTreeBridge.NodeTypes, string>();
        nodeTypeKeys[ExplorerTreeBridge.NodeTypes.Server] = StringConstants.fe(28614);
        nodeTypeKeys[ExplorerTreeBridge.NodeTypes.Database] = StringConstants.fe(28657);
        nodeTypeKeys[ExplorerTreeBridge.NodeTypes.Databases] = StringConstants.fe(28641);
        nodeTypeKeys[ExplorerTreeBridge.NodeTypes.Table] = StringConstants.fe(28671);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(38)] = StringConstants.fe(28448);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(166)] = StringConstants.fe(28469);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(174)] = StringConstants.fe(28623);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(7)] = StringConstants.fe(28558);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(40)] = StringConstants.fe(28547);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(172)] = StringConstants.fe(28563);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(173)] = StringConstants.fe(28576);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(36)] = StringConstants.fe(28592);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(56)] = StringConstants.fe(28597);
        nodeTypeKeys[(ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(37)] = StringConstants.fe(26713);
        // Created once; every node that AddNodeToParent accepts receives this same instance.
        menuHandler = new NodeMenuHandler(StringConstants.fe(28581), ExplorerTreeBridge.NodeTypes.All);
        addInHost = addIn;
        FindTreeEvents();
        SubscribeToContextChanges();
    }

    public NodeMenuHandler ExplorerNode
    {
        get
        {
            return menuHandler;
        }
    }

    public TreeView Tree
    {
        get
        {
            // Only a found tree is cached; a null result is not, so later calls scan the window
            // list again.
            if (treeView != null)
            {
                return treeView;
            }
            // The scan stops at the first ObjectExplorerToolWindow: if that window's pane is not a
            // TreeView, null is returned without checking other windows.
            foreach (Window window in addInHost.Dte.Windows)
            {
                if (window.Object is ObjectExplorerToolWindow)
                {
                    var toolWindow = window.Object as ObjectExplorerToolWindow;
                    if ((object)((Microsoft.VisualStudio.Shell.WindowPane)toolWindow).Window is TreeView)
                    {
                        treeView = (object)((Microsoft.VisualStudio.Shell.WindowPane)toolWindow).Window as TreeView;
                        return treeView;
                    }
                    return null;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Lower-cases the input and compares the whole string, in order, against fixed constants; the
    /// first match wins and no match gives None. A null argument throws on ToLower. AddNodeToParent
    /// passes a full URN path, so only a path equal to one of these constants is recognised.
    /// </summary>
    public static ExplorerTreeBridge.NodeTypes ParseNodeType(string typeName)
    {
        string text = typeName.ToLower();
        // Writing the lowered copy back makes every comparison below case-insensitive.
        typeName = text;
        if (typeName == StringConstants.fe(26831))
        {
            return ExplorerTreeBridge.NodeTypes.Server;
        }
        if (typeName == StringConstants.fe(26822))
        {
            return ExplorerTreeBridge.NodeTypes.Databases;
        }
        if (typeName == StringConstants.fe(26857))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(175);
        }
        if (typeName == StringConstants.fe(26762))
        {
            return ExplorerTreeBridge.NodeTypes.Database;
        }
        if (typeName == StringConstants.fe(26778))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(37);
        }
        if (typeName == StringConstants.fe(26811))
        {
            return ExplorerTreeBridge.NodeTypes.Table;
        }
        if (typeName == StringConstants.fe(26957))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(174);
        }
        if (typeName == StringConstants.fe(26990))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(166);
        }
        if (typeName == StringConstants.fe(26890))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(7);
        }
        if (typeName == StringConstants.fe(26911))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(158);
        }
        if (typeName == StringConstants.fe(26928))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(56);
        }
        if (typeName == StringConstants.fe(27092))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(172);
        }
        if (typeName == StringConstants.fe(27023))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(40);
        }
        if (typeName == StringConstants.fe(27055))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(36);
        }
        if (typeName == StringConstants.fe(27056))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(173);
        }
        if (typeName == StringConstants.fe(27205))
        {
            return (ExplorerTreeBridge.NodeTypes)(long)IntConstants.fi(38);
        }
        return ExplorerTreeBridge.NodeTypes.None;
    }

    /// <summary>
    /// Classifies a node by the byte markers that HasData finds on it and returns the label of the
    /// first matching check. A null node or an unmatched marker both return the same default
    /// string. BuildQualifiedName branches on the same markers in the same order.
    /// </summary>
    public string GetObjectTypeName(TreeNode2 node)
    {
        if (node == null)
        {
            return StringConstants.fe(27261);
        }
        if (node.HasData(new byte[]
        {
            1
        }))
        {
            return StringConstants.fe(27146);
        }
        // A node marked 2 is classified by its parent's marker, so it needs a non-null Parent. If
        // the parent matches none of the checks, the default string is returned at once and the
        // checks on the node's own markers below are skipped.
        if (node.HasData(new byte[]
        {
            2
        }))
        {
            if (node.Parent.HasData(new byte[]
            {
                (byte)IntConstants.fi(176)
            }))
            {
                return StringConstants.fe(27149);
            }
            if (node.Parent.HasData(new byte[]
            {
                (byte)IntConstants.fi(177)
            }))
            {
                return StringConstants.fe(27166);
            }
            if (node.Parent.HasData(new byte[]
            {
                (byte)IntConstants.fi(63),
                (byte)IntConstants.fi(82)
            }))
            {
                return StringConstants.fe(27178);
            }
            return StringConstants.fe(27261);
        }
        // Up to here the node itself carries none of the markers 1 or 2; each check below tests
        // one marker or marker pair on the node itself.
        if (node.HasData(new byte[]
        {
            (byte)IntConstants.fi(176)
        }))
        {
            return StringConstants.fe(27185);
        }
        if (node.HasData(new byte[]
        {
            (byte)IntConstants.fi(177)
        }))
        {
            return StringConstants.fe(27339);
        }
        if (node.HasData(new byte[]
        {
            (byte)IntConstants.fi(92)
        }))
        {
            return StringConstants.fe(27340);
        }
        // Any of these three two-byte markers leads to the same label.
        if (node.HasData(new byte[]
        {
            (byte)IntConstants.fi(85),
            (byte)IntConstants.fi(82)
        }) || node.HasData(new byte[]
        {
            (byte)IntConstants.fi(82),
            (byte)IntConstants.fi(89)
        }) || node.HasData(new byte[]
        {
            (byte)IntConstants.fi(63),
            (byte)IntConstants.fi(82)
        }))
        {
            return StringConstants.fe(27356);
        }
        if (node.HasData(new byte[]
        {
            (byte)IntConstants.fi(102),
            (byte)IntConstants.fi(89)
        }))
        {
            return StringConstants.fe(27360);
        }
        return StringConstants.fe(27261);
    }

    /// <summary>
    /// Starts from a base string made of schema and name, then appends a part chosen by the same
    /// markers as GetObjectTypeName. A null node, or a node that matches nothing, returns the base
    /// alone. For example, a node marked 1 and named X gives the base plus a separator, X, and a
    /// closing string.
    /// </summary>
    public string BuildQualifiedName(string schema, string name, TreeNode2 node)
    {
        string text = string.Concat(new string[]
        {
            StringConstants.fe(27384),
            schema,
            StringConstants.fe(27275),
            name,
            StringConstants.fe(27295)
        });
        if (node == null)
        {
            return text;
        }
        if (node.HasData(new byte[]
        {
            1
        }))
        {
            return text + StringConstants.fe(27282) + node.Name + StringConstants.fe(27295);
        }
        if (node.HasData(new byte[]
        {
            2
        }))
        {
            // For a node marked 2, the appended part uses the parent's name and then the
            // grandparent's name, so the node needs two ancestors; the node's own name is added
            // last.
            if (node.Parent.HasData(new byte[]
            {
                (byte)IntConstants.fi(176)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27298),
                    node.Parent.Name,
                    StringConstants.fe(27325),
                    node.Parent.Parent.Name,
                    StringConstants.fe(27469),
                    node.Name,
                    StringConstants.fe(27295)
                });
            }
            if (node.Parent.HasData(new byte[]
            {
                (byte)IntConstants.fi(177)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27475),
                    node.Parent.Name,
                    StringConstants.fe(27325),
                    node.Parent.Parent.Name,
                    StringConstants.fe(27469),
                    node.Name,
                    StringConstants.fe(27295)
                });
            }
            if (node.Parent.HasData(new byte[]
            {
                (byte)IntConstants.fi(63),
                (byte)IntConstants.fi(82)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27501),
                    node.Parent.Name,
                    StringConstants.fe(27325),
                    node.Parent.Parent.Name,
                    StringConstants.fe(27469),
                    node.Name,
                    StringConstants.fe(27295)
                });
            }
        }
        else
        {
            // For one-level nodes the node's own name comes first, then the parent's name, joined
            // by the same separator the two-level branches use.
            if (node.HasData(new byte[]
            {
                (byte)IntConstants.fi(176)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27298),
                    node.Name,
                    StringConstants.fe(27325),
                    node.Parent.Name,
                    StringConstants.fe(27295)
                });
            }
            if (node.HasData(new byte[]
            {
                (byte)IntConstants.fi(177)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27475),
                    node.Name,
                    StringConstants.fe(27325),
                    node.Parent.Name,
                    StringConstants.fe(27295)
                });
            }
            if (node.HasData(new byte[]
            {
                (byte)IntConstants.fi(92)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27406),
                    node.Name,
                    StringConstants.fe(27325),
                    node.Parent.Name,
                    StringConstants.fe(27295)
                });
            }
            // Same three marker pairs as in GetObjectTypeName; they share one prefix, which the
            // two-level branch for the matching parent marker also uses.
            if (node.HasData(new byte[]
            {
                (byte)IntConstants.fi(85),
                (byte)IntConstants.fi(82)
            }) || node.HasData(new byte[]
            {
                (byte)IntConstants.fi(82),
                (byte)IntConstants.fi(89)
            }) || node.HasData(new byte[]
            {
                (byte)IntConstants.fi(63),
                (byte)IntConstants.fi(82)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27501),
                    node.Name,
                    StringConstants.fe(27325),
                    node.Parent.Name,
                    StringConstants.fe(27295)
                });
            }
            if (node.HasData(new byte[]
            {
                (byte)IntConstants.fi(102),
                (byte)IntConstants.fi(89)
            }))
            {
                return string.Concat(new string[]
                {
                    text,
                    StringConstants.fe(27415),
                    node.Name,
                    StringConstants.fe(27325),
                    node.Parent.Name,
                    StringConstants.fe(27295)
                });
            }
        }
        return text;
    }

    /// <summary>
    /// Reads one attribute from the URN. A null value counts as empty, and while it is empty and a
    /// parent level exists, the method recurses on that parent's string form. It therefore returns
    /// the value from the deepest level that has it. Example: a three-level URN where only the top
    /// level carries it recurses twice. If no level has it, the result is "".
    /// </summary>
    public static string GetTopmostAttribute(string urnPath)
    {
        ObjectUrn sqlUrn = new ObjectUrn(urnPath);
        string text = sqlUrn.GetAttribute(StringConstants.fe(27428));
        if (text == null)
        {
            text = "";
        }
        if (text == "" && sqlUrn.Parent != null)
        {
            return ExplorerTreeBridge.GetTopmostAttribute(sqlUrn.Parent.ToString());
        }
        return text;
    }

    /// <summary>
    /// At each level it tries two type keys in turn before moving up. The first non-empty name
    /// wins, and the recursion ends with "" at the root.
    /// </summary>
    public string GetParentTypeName(string urnPath)
    {
        ObjectUrn sqlUrn = new ObjectUrn(urnPath);
        string text = sqlUrn.GetNameForType(StringConstants.fe(27455));
        if (text == null)
        {
            text = sqlUrn.GetNameForType(StringConstants.fe(27441));
        }
        if (text == null)
        {
            text = "";
        }
        if (text == "" && sqlUrn.Parent != null)
        {
            return GetParentTypeName(sqlUrn.Parent.ToString());
        }
        return text;
    }

    /// <summary>
    /// Reads a single URN level with no upward walk; null becomes "".
    /// </summary>
    public string GetNamespaceName(string urnPath)
    {
        string text = new ObjectUrn(urnPath).GetNameForType(StringConstants.fe(27594));
        if (text == null)
        {
            text = "";
        }
        return text;
    }

    /// <summary>
    /// Unlike the neighbouring helpers, this passes on whatever GetNameForType returns without
    /// mapping null to "".
    /// </summary>
    public string GetTypeName(string urnPath)
    {
        return new ObjectUrn(urnPath).GetNameForType(StringConstants.fe(27587));
    }

    /// <summary>
    /// Private helper; a missing name becomes "".
    /// </summary>
    private string GetOwnerName(string urnPath)
    {
        string text = new ObjectUrn(urnPath).GetNameForType(StringConstants.fe(27610));
        if (text == null)
        {
            text = "";
        }
        return text;
    }

    /// <summary>
    /// Private helper with the same null-to-empty rule as GetOwnerName, using another type key.
    /// </summary>
    private string GetSchemaName(string urnPath)
    {
        string text = new ObjectUrn(urnPath).GetNameForType(StringConstants.fe(27607));
        if (text == null)
        {
            text = "";
        }
        return text;
    }

    /// <summary>
    /// This and the following node-name helpers read the Context of menuHandler.Parent, which
    /// AddNodeToParent sets. If Parent is null, reading Context throws NullReferenceException.
    /// </summary>
    public string GetOwnerNodeName()
    {
        return GetOwnerName(((INodeContext)menuHandler.Parent).Context);
    }

    public string GetSchemaNodeName()
    {
        return GetSchemaName(((INodeContext)menuHandler.Parent).Context);
    }

    public string GetTopmostNodeName()
    {
        return ExplorerTreeBridge.GetTopmostAttribute(((INodeContext)menuHandler.Parent).Context);
    }

    public string GetParentNodeTypeName()
    {
        return GetParentTypeName(((INodeContext)menuHandler.Parent).Context);
    }

    /// <summary>
    /// When the handler's CurrentNodeTypes has no entry in the map, the method returns "" without
    /// reading Parent. Otherwise it reads the mapped type key from the Parent's URN.
    /// </summary>
    public string GetNodeTypeNameFromMap()
    {
        string text;
        if (!nodeTypeKeys.TryGetValue(menuHandler.CurrentNodeTypes, out text))
        {
            return "";
        }
        return new ObjectUrn(((INodeContext)menuHandler.Parent).Context).GetNameForType(text);
    }

    /// <summary>
    /// Reads the type name from the Parent's URN; the result can be null.
    /// </summary>
    public string GetNodeTypeNameOfParent()
    {
        return GetTypeName(((INodeContext)menuHandler.Parent).Context);
    }

    public string GetNamespaceNodeName()
    {
        return GetNamespaceName(((INodeContext)menuHandler.Parent).Context);
    }

    /// <summary>
    /// Returns what SqlHelper.GetConnectionString gives for the parent connection info, with null
    /// turned into "".
    /// </summary>
    public string GetDatabaseName()
    {
        string text = SqlHelper.GetConnectionString(GetParentConnectionInfo());
        if (text == null)
        {
            text = "";
        }
        return text;
    }

    /// <summary>
    /// Returns null if there is no Parent, the Parent has no Connection, or the reflected method
    /// was not found. Otherwise the method result must be a UIConnectionInfo, and Copy is called on
    /// it before the database name may be set below.
    /// </summary>
    public UIConnectionInfo GetParentConnectionInfo()
    {
        if (menuHandler.Parent == null)
        {
            return null;
        }
        if (((INodeContext)menuHandler.Parent).Connection == null)
        {
            return null;
        }
        if (asConnectionInfoMethod == null)
        {
            return null;
        }
        var uiconnectionInfo = (asConnectionInfoMethod.Invoke(null, new object[]
        {
            menuHandler.Parent
        }) as UIConnectionInfo).Copy();
        // When the connection names no database, the namespace name from the node's URN is used
        // instead; if that is empty too, the name stays unset.
        if (string.IsNullOrEmpty(UIConnectionInfoUtil.GetDatabaseName(uiconnectionInfo)))
        {
            string text = GetNamespaceNodeName();
            if (!string.IsNullOrEmpty(text))
            {
                UIConnectionInfoUtil.SetDatabaseName(uiconnectionInfo, text);
            }
        }
        return uiconnectionInfo;
    }

    /// <summary>
    /// Parent is set before any check, so even a node that is rejected later becomes the context
    /// that the name helpers read. The handler is attached only when the node's menu service is a
    /// HierarchyObject that also implements IWinformsMenuHandler and exposes the expected child
    /// list.
    /// </summary>
    public void AddNodeToParent(ExplorerNode node)
    {
        if (node == null)
        {
            return;
        }
        menuHandler.Parent = node.NodeInformation;
        ExplorerTreeBridge.NodeTypes filter = menuHandler.FilterNodeTypes;
        // With a filter other than All, the whole URN path must match one of ParseNodeType's
        // constants; otherwise the node is skipped. All is -1, so a filter equal to AllInEnum
        // still goes through this check.
        if (filter != ExplorerTreeBridge.NodeTypes.All)
        {
            ExplorerTreeBridge.NodeTypes nodeType = ExplorerTreeBridge.ParseNodeType(node.UrnPath);
            if (nodeType == ExplorerTreeBridge.NodeTypes.None)
            {
                return;
            }
        }
        if (node.NodeInformation == null)
        {
            return;
        }
        // The direct cast throws InvalidCastException if the service returns a non-null object
        // that is not an IMenuHandler; a null result passes through and is rejected below.
        var hierarchyObject = (IMenuHandler)((IServiceProvider)node.NodeInformation).GetService(typeof(IMenuHandler)) as HierarchyObject;
        if (hierarchyObject == null || !(hierarchyObject is IWinformsMenuHandler))
        {
            return;
        }
        Type type = hierarchyObject.GetType();
        IList arrayList = null;
        int i = 0;
        // Searches for the field by name on the runtime type and then up to three base types.
        // Example: a field declared on the grandparent misses at i=0 and i=1 and is found at i=2.
        // The field's value must be an ArrayList, or the list stays null.
        while (i < 4)
        {
            FieldInfo field = type.GetField(StringConstants.fe(27643), (BindingFlags)IntConstants.fi(117));
            if (field != null)
            {
                arrayList = (field.GetValue(hierarchyObject) as ArrayList);
                break;
            }
            type = type.BaseType;
            i++;
        }
        if (arrayList == null)
        {
            return;
        }
        // Checking the list first stops the handler from being added twice when the context
        // returns to a node it is already attached to.
        if (!arrayList.Contains(menuHandler))
        {
            hierarchyObject.AddChild(StringConstants.fe(27528), menuHandler);
        }
    }

    /// <summary>
    /// Builds a delegate of the event's handler type bound to target and method; the method's
    /// signature must match that type, or CreateDelegate throws. The returned delegate is what
    /// RemoveItemHandler needs to detach it.
    /// </summary>
    public Delegate AddItemHandler(object target, MethodInfo method)
    {
        if (itemEvent == null)
        {
            return null;
        }
        var @delegate = Delegate.CreateDelegate(itemEvent.EventHandlerType, target, method);
        itemEvent.AddEventHandler(Tree, @delegate);
        return @delegate;
    }

    /// <summary>
    /// Does nothing for a null handler or when the event was not found.
    /// </summary>
    public void RemoveItemHandler(Delegate handler)
    {
        if (handler == null)
        {
            return;
        }
        if (itemEvent == null)
        {
            return;
        }
        itemEvent.RemoveEventHandler(Tree, handler);
    }

    /// <summary>
    /// Same pattern as AddItemHandler, for the second event found on the tree.
    /// </summary>
    public Delegate AddOtherHandler(object target, MethodInfo method)
    {
        if (otherEvent == null)
        {
            return null;
        }
        var @delegate = Delegate.CreateDelegate(otherEvent.EventHandlerType, target, method);
        otherEvent.AddEventHandler(Tree, @delegate);
        return @delegate;
    }

    /// <summary>
    /// Does nothing for a null handler or when the event was not found.
    /// </summary>
    public void RemoveOtherHandler(Delegate handler)
    {
        if (handler == null)
        {
            return;
        }
        if (otherEvent == null)
        {
            return;
        }
        otherEvent.RemoveEventHandler(Tree, handler);
    }

    /// <summary>
    /// Called once, from the constructor; if Tree is null then, both events stay null for the life
    /// of this instance.
    /// </summary>
    private void FindTreeEvents()
    {
        if (Tree == null)
        {
            return;
        }
        var type = (Tree.GetType());
        itemEvent = (type.GetEvent(StringConstants.fe(26704), (BindingFlags)IntConstants.fi(14)));
        otherEvent = (type.GetEvent(StringConstants.fe(26726), (BindingFlags)IntConstants.fi(14)));
    }

    /// <summary>
    /// Returns quietly when no Object Explorer service exists, but throws when the service is there
    /// and no ContextService is among its container's components. After subscribing, every context
    /// change reaches OnCurrentContextChanged.
    /// </summary>
    private void SubscribeToContextChanges()
    {
        IObjectExplorerService service = ServiceLocator.ObjectExplorerService;
        if (service == null)
        {
            return;
        }
        var objectExplorerService = ((object)ServiceLocator.ObjectExplorerService as ObjectExplorerService);
        int num;
        INodeInformation[] array;
        objectExplorerService.GetSelectedNodes(out num, out array);
        ContextService contextService = null;
        // The first ContextService found in the container is used.
        foreach (Component component in ((Component)objectExplorerService).Container.Components)
        {
            if (component is ContextService)
            {
                contextService = (component as ContextService);
                break;
            }
        }
        if (contextService == null)
        {
            throw new Exception(StringConstants.fe(26641));
        }
        contextService.ObjectExplorerContext.CurrentContextChanged += new NodesChangedEventHandler(this.OnCurrentContextChanged);
    }

    /// <summary>
    /// Only the first changed node is used; an empty change list is ignored.
    /// </summary>
    private void OnCurrentContextChanged(object sender, NodesChangedEventArgs e)
    {
        IList<INavigationContext> changedNodes = e.ChangedNodes;
        if (changedNodes.Count > 0)
        {
            AddNodeToParent(new ExplorerNode(changedNodes[0]));
        }
    }

    /// <summary>
    /// Asks the tree, through a method found by name, whether a connection is already present. It
    /// checks the form that includes the database first and the form without it second. If both
    /// would match, withDb is true. A null return from the invoked method converts to false.
    /// </summary>
    public bool CheckIfAlreadyConnected(UIConnectionInfo uiConn, out bool withDb)
    {
        SqlOlapConnectionInfoBase connectionWithDatabase = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, true);
        SqlOlapConnectionInfoBase connectionWithoutDatabase = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, false);
        TreeView treeView = Tree;
        MethodInfo method = treeView.GetType().GetMethod(StringConstants.fe(26748), (BindingFlags)IntConstants.fi(14));
        if (Convert.ToBoolean(method.Invoke(treeView, new object[]
        {
            connectionWithDatabase
        })))
        {
            withDb = true;
            return true;
        }
        if (Convert.ToBoolean(method.Invoke(treeView, new object[]
        {
            connectionWithoutDatabase
        })))
        {
            withDb = false;
            return true;
        }
        withDb = false;
        return false;
    }

    /// <summary>
    /// Builds the same connection form that CheckIfAlreadyConnected reported through withDb, then
    /// asks the tree for its hierarchy with an empty second argument. The result is null when the
    /// returned object is not an IExplorerHierarchy.
    /// </summary>
    public IExplorerHierarchy GetHierarchy(UIConnectionInfo uiConn, bool withDb)
    {
        SqlOlapConnectionInfoBase coreConnectionInfo = UIConnectionInfoUtil.GetCoreConnectionInfo(uiConn, withDb);
        TreeView treeView = Tree;
        return treeView.GetType().GetMethod(StringConstants.fe(26628), (BindingFlags)IntConstants.fi(14)).Invoke(treeView, new object[]
        {
            coreConnectionInfo,
            ""
        }) as IExplorerHierarchy;
    }

    /// <summary>
    /// Sixteen values with default numbering, Level0 = 0 through Level15 = 15.
    /// </summary>
    public enum NodeIconKind
    {
        Level0,
        Level1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
        Level7,
        Level8,
        Level9,
        Level10,
        Level11,
        Level12,
        Level13,
        Level14,
        Level15
    }

    /// <summary>
    /// Each named type is one bit, from Server (1, bit 0) to SystemDatabases (32768, bit 15).
    /// AllInEnum, 65535, is the sum of those sixteen bits. All is -1, which sets every bit of the
    /// long.
    /// </summary>
    [Flags]
    public enum NodeTypes : long
    {
        /// <summary>
        /// AddNodeToParent compares against this exact value, so a filter that combines every named
        /// bit is not treated as All.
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
        AllInEnum = 65535L
    }
}
