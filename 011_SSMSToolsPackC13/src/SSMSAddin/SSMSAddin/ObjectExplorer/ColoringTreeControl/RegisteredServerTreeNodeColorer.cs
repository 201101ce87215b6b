/*
 * Paints a narrow colour strip down the left edge of the explorer tree, marking nodes whose text
 * matches enabled rules from the settings host. `CleanupDtExplorerTreeChanges` attaches to the
 * tree: it first undoes any earlier attachment, then adds a new panel, hooks the expand, collapse
 * and select events, and subclasses the tree's window handle. Those events, the handle watcher and
 * the public `Refresh` all do the same thing: they call `Refresh` on the panel, which makes it
 * repaint from the current node layout. Reattachment happens on control load and when the
 * registered servers window is activated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.RegisteredServers;
using PostSharp.Patterns.Diagnostics;

internal sealed partial class ExplorerTreeColorizer
{
    /// <summary>
    /// Source of the tree to attach to and of the colouring rules read on every paint.
    /// </summary>
    private SettingsColoringHost _treeColouringService;

    private ColoredTreePanel _control;
    /// <summary>
    /// Subclasses the tree's handle; null whenever no tree is attached.
    /// </summary>
    private TreeViewHandleWatcher _controlIterator;

    [Log]
    private void CleanupDtExplorerTreeChanges()
    {
        // Detaching first prevents duplicate panels and double event subscriptions when attachment
        // runs again for the same tree.
        if (_controlIterator != null)
        {
            TreeView view = Control.FromHandle(_controlIterator.Handle) as TreeView;
            if (view != null)
            {
                view.Controls.OfType<ColoredTreePanel>().ToList().ForEach(c => view.Controls.Remove(c));
                view.AfterExpand -= TreeControlAfterExpand;
                view.AfterCollapse -= TreeControlAfterCollapse;
                view.AfterSelect -= TreeControlAfterSelect;
            }

            // Releasing the handle stops the old watcher from receiving the tree's messages before
            // a new one is assigned.
            _controlIterator.ReleaseHandle();
            _controlIterator = null;
            _control = null;
        }

        TreeView tree = _treeColouringService.Package.ExplorerWindow.TreeView;

        if (tree != null)
        {
            _control = new ColoredTreePanel(_treeColouringService);
            tree.Controls.Add(_control);
            tree.AfterExpand += TreeControlAfterExpand;
            tree.AfterCollapse += TreeControlAfterCollapse;
            tree.AfterSelect += TreeControlAfterSelect;
            _controlIterator = new TreeViewHandleWatcher(tree.Handle, _control);
        }
    }

    [Log]
    private void OnControlLoaded(object sender, EventArgs e)
    {
        CleanupDtExplorerTreeChanges();
    }

    [Log]
    public void Refresh()
    {
        _control?.Refresh();
    }

    [Log]
    private void TreeControlAfterCollapse(object sender, TreeViewEventArgs e)
    {
        _control?.Refresh();
    }

    [Log]
    private void TreeControlAfterExpand(object sender, TreeViewEventArgs e)
    {
        _control?.Refresh();
    }

    [Log]
    private void TreeControlAfterSelect(object sender, TreeViewEventArgs e)
    {
        _control?.Refresh();
    }

    /// <summary>
    /// Event handler for window activate/deactivate events.
    /// </summary>
    /// <param name="GotFocus">Window gaining focus.</param>
    /// <param name="LostFocus">Window losing focus.</param>
    [Log]
    private void WindowEvents_WindowActivated(Window GotFocus, Window LostFocus)
    {
        // Only document-type windows are considered; all others return early.
        if (GotFocus.Type != vsWindowType.vsWindowTypeDocument)
        {
            return;
        }

        string guid = (GotFocus.ObjectKind).ToUpper();

        // Compares both GUIDs upper-cased, so a difference in letter case in `ObjectKind` still
        // matches.
        if (guid == typeof(RegisteredServersToolWindow).GUID.ToString().ToUpper())
        {
            CleanupDtExplorerTreeChanges();
        }
    }

    /// <summary>
    /// Native Window wrapper around the tree view.
    /// It also allows us to detect when the window gains focus
    /// so we can refresh the tree view control.
    /// </summary>
    private class TreeViewHandleWatcher : NativeWindow
    {
        private readonly ColoredTreePanel _control;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewHandleWatcher"/> class.
        /// </summary>
        [Log]
        public TreeViewHandleWatcher(IntPtr parentWindowHandle, ColoredTreePanel control)
        {
            _control = control;
            this.AssignHandle(parentWindowHandle);
        }

        /// <summary>
        /// Defines the <see cref="WM_ACTIVATE" />
        /// </summary>
        private const int WM_ACTIVATE = 0x0006;

        /// <summary>
        /// Defines the <see cref="SB_THUMBPOSITION" />
        /// </summary>
        private const int SB_THUMBPOSITION = 0x0004;

        /// <summary>
        /// The WndProc override.
        /// </summary>
        /// <param name="m">The Message <see cref="Message"/>.</param>
        protected override void WndProc(ref Message m)
        {
            // The tree handles the message first, so the panel repaints against the tree's updated
            // state.
            base.WndProc(ref m);

            switch (m.Msg)
            {
                // Refreshes the panel for messages whose id equals either constant.
                case WM_ACTIVATE:
                case SB_THUMBPOSITION:
                    _control.Refresh();
                    break;
            }
        }
    }

    private class ColoredTreePanel : Panel
    {
        private readonly SettingsColoringHost _treeColouringService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ColoredTreePanel"/> class.
        /// </summary>
        /// <param name="treeColouringService">The _treeColouringService<see cref="SettingsColoringHost"/>.</param>
        [Log]
        public ColoredTreePanel(SettingsColoringHost treeColouringService)
        {
            _treeColouringService = treeColouringService;
            this.BorderStyle = BorderStyle.None;
            this.DoubleBuffered = true;
            this.Dock = DockStyle.Left;
            // Five pixels wide; docked left, it overlays the tree's left margin.
            this.Width = 5;
            this.Paint += PanelPaint;
        }

        /// <param name="node">The node<see cref="TreeNode"/>.</param>
        /// <returns>The <see cref="TreeNode"/>.</returns>
        [Log]
        private System.Windows.Forms.TreeNode GetLeafNode(System.Windows.Forms.TreeNode node)
        {
            // Follows the last child down while nodes stay expanded, which returns the lowest
            // visible descendant of the node.
            return node.IsExpanded ? GetLeafNode(node.LastNode) : node;
        }

        /// <summary>
        /// Event handler for the Paint event.
        /// </summary>
        /// <param name="sender">The panel.</param>
        /// <param name="e">The paint args.</param>
        [Log]
        private void PanelPaint(object sender, PaintEventArgs e)
        {
            // Root nodes are not tested themselves; matching starts at their children.
            foreach (System.Windows.Forms.TreeNode node in (this.Parent as TreeView).Nodes)
            {
                RenderTreeNode(node, e);
            }
        }

        /// <param name="node">The node<see cref="TreeNode"/>.</param>
        /// <param name="e">The paint args<see cref="PaintEventArgs"/>.</param>
        [Log]
        private void RenderTreeNode(System.Windows.Forms.TreeNode node, PaintEventArgs e)
        {
            foreach (System.Windows.Forms.TreeNode subNode in node.Nodes)
            {
                // Labels are upper-cased, so an exact-match rule only matches if its key is upper
                // case as well.
                string label = subNode.Text.ToUpper();
                // A rule with `IsCollapsed` set treats its key as a case-insensitive regex;
                // otherwise the key must equal the label exactly. Only enabled rules count.
                List<PanelSpec> applicableRules = _treeColouringService.GetEntries().Values.Where(rule => (rule.IsCollapsed ? Regex.IsMatch(label, rule.Key, RegexOptions.IgnoreCase) : rule.Key == label) && rule.IsEnabled).ToList();

                // When several rules pass the `Tag` check, the last one in the entries order wins.
                PanelSpec colouringRule = applicableRules.LastOrDefault(rule => rule.Tag == "");

                if (colouringRule != null)
                {
                    Color backgroundColour = colouringRule.BackColor;
                    Rectangle bounds = new Rectangle(0, subNode.Bounds.Y, Width, subNode.Bounds.Height);

                    // For an expanded node, the bar extends to cover its whole visible subtree.
                    // For example, if the node spans Y 40–60 and its deepest visible leaf ends at
                    // 140, the height grows by 80 to 100.
                    if (subNode.IsExpanded)
                    {
                        System.Windows.Forms.TreeNode leaf = GetLeafNode(subNode);
                        bounds.Height += leaf.Bounds.Bottom - bounds.Bottom;
                    }

                    e.Graphics.FillRectangle(new SolidBrush(backgroundColour), bounds);

                    // Descendants of a coloured node are skipped, so the outermost match's bar is
                    // the only one drawn in that subtree.
                    continue;
                }

                // Uncoloured nodes are searched recursively for matching descendants.
                RenderTreeNode(subNode, e);
            }
        }
    }
}
