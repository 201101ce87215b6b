using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// The rest of CustomFoldersForm: opened for an Object Explorer node and a folder definition name, it lists the
/// definition's folders below a root item and keeps the node's children so that the grouping can be rebuilt.
/// </summary>
public partial class CustomFoldersForm
{
    internal CustomFoldersForm(ServiceBag services, string filterText, System.Windows.Forms.TreeNode owner)
        : this()
    {
        FilterText = filterText;
        FolderCollection folders = NodeResolver.FindFolderByName(filterText) ?? new FolderCollection(filterText, filterText, true);
        m_undoTreeNodes = owner.Nodes.Cast<System.Windows.Forms.TreeNode>().Where(n => !(n is FolderNode)).Concat(owner.Nodes.OfType<FolderNode>().SelectMany(f => f.Nodes.Cast<System.Windows.Forms.TreeNode>())).ToList();
        m_rootNode = new ExplorerItem(owner.Text, null, folders);
        foreach (NodeGroup group in folders.GetItems())
        {
            m_rootNode.Nodes.Add(group.CreateTreeNode());
        }
        tvFolders.Nodes.Add(m_rootNode);
        m_rootNode.Expand();
        chkFolder.Checked = folders.IsEnabled();
        SetSettings(folders);
    }
}
