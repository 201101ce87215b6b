using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// The add-in's item in an Object Explorer node's context menu. Object Explorer tells it the node it is shown for.
/// </summary>
public class ExplorerMenu : IMenuHandler, IWinformsMenuHandler
{
	private readonly ToolStripMenuItem menuItem;

	private INodeInformation parent;

	public ExplorerMenu(string text, ObjectExplorerIntegration.NodeTypes supportedNodeTypes)
	{
		SupportedNodeTypes = supportedNodeTypes;
		menuItem = new ToolStripMenuItem(text);
	}

	public ObjectExplorerIntegration.NodeTypes SupportedNodeTypes { get; }

	public ObjectExplorerIntegration.NodeTypes NodeType { get; private set; }

	public INodeInformation Parent
	{
		get { return parent; }
		set
		{
			parent = value;
			NodeType = ObjectExplorerIntegration.ParseNodeType(new NodeInfoWrapper(value).UrnPath);
		}
	}

	public ToolStripItem[] GetMenuItems()
	{
		if ((SupportedNodeTypes & NodeType) != NodeType || NodeType == ObjectExplorerIntegration.NodeTypes.None)
		{
			return new ToolStripItem[0];
		}
		return new ToolStripItem[] { menuItem };
	}
}
