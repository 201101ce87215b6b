using SelmeTro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

/// <summary>
/// The other half of <see cref="CustomFoldersForm"/>: the form is opened for an Object Explorer node (the root of
/// its category's folders), shows the chosen folder, moves a dragged folder onto another, removes a sub folder
/// and takes the folder's picture.
/// </summary>
public partial class SelmeTroCustomFoldersForm
{
    internal SelmeTroCustomFoldersForm(SelmeTroHost host, string packageName, System.Windows.Forms.TreeNode node)
    {
        InitializeComponent();
        InitializeConditionGrid();
        Text = packageName + " - " + node.Text;
        FolderName = node.Text;
        if (treeView.ImageList == null)
        {
            treeView.ImageList = new ImageList();
        }
        SelmeTroItemGroup group = FolderOptionsPage.FindFolder(node.Text) ?? new SelmeTroItemGroup(node.Text, node.Text, true);
        rootNode = new NavigableItemNode(node.Text, node as INavigableItem, group);
        nodes = new List<System.Windows.Forms.TreeNode>();
        treeView.Nodes.Add(rootNode);
        checkBoxIsRoot.Checked = group.IsEnabled();
        FolderOptionsPage.CollectNodes(rootNode, nodes, group);
        rootNode.Expand();
    }

    private void ShowState(ExplorerState state)
    {
        groupBoxCustomFolder.Enabled = state != null;
        textBoxName.Text = state?.a() ?? "";
        numericUpDownSortWeight.Value = Math.Max(numericUpDownSortWeight.Minimum, Math.Min(numericUpDownSortWeight.Maximum, state?.i() ?? 0));
        checkBoxRecursive.Checked = state != null && state.g() != 0;
        checkBoxAutoSub.Checked = state != null && state.AutoSubFolders;
        comboBoxSubActions.Items.Clear();
        if (state != null)
        {
            comboBoxSubActions.Items.AddRange(state.m().Select(condition => (object)condition.GetName()).ToArray());
        }
        groupBoxSubActions.Visible = comboBoxSubActions.Items.Count > 0;
    }

    private void OnTreeDragDrop(object sender, DragEventArgs e)
    {
        DatabaseObjectNode target = treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y))) as DatabaseObjectNode;
        System.Windows.Forms.TreeNode dragged = e.Data.GetData(typeof(NavigableItemNode)) as System.Windows.Forms.TreeNode ?? e.Data.GetData(typeof(DatabaseObjectNode)) as System.Windows.Forms.TreeNode;
        if (target == null || dragged == null || dragged == target)
        {
            return;
        }
        dragged.Remove();
        target.Nodes.Add(dragged);
        target.Expand();
    }

    private void OnRemoveSubClick(object sender, EventArgs e)
    {
        if (currentState == null || comboBoxSubActions.SelectedIndex < 0)
        {
            return;
        }
        currentState.m()[comboBoxSubActions.SelectedIndex].ToBeDeleted = true;
        comboBoxSubActions.Items.RemoveAt(comboBoxSubActions.SelectedIndex);
        dataGridViewConditions.Refresh();
    }

    private void OnImageChooseClick(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Images (*.bmp;*.png;*.ico)|*.bmp;*.png;*.ico" })
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                buttonImageChoose.BackgroundImage = Image.FromFile(dialog.FileName);
            }
        }
    }
}
