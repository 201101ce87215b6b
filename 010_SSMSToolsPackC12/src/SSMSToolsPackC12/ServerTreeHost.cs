/*
 * Draws a narrow coloured strip docked inside the registered-servers tree view, with bands beside
 * nodes whose text matches rules from the colorizer. Reset runs when the registered-servers tool
 * window gains focus or the view changes. It detaches any earlier strip, handlers and message
 * hook, then attaches new ones to the current tree. After that, expand, collapse and select
 * events, plus two message ids seen by the hook, all repaint the strip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.RegisteredServers;

internal sealed partial class ServerTreeHost
{
    /// <summary>
    /// Set together with window in Reset and cleared together with it, so a null panel means
    /// nothing is attached and every repaint request is skipped.
    /// </summary>
    private ServerTreeHost.ServerTreePanel panel;
    private ServerTreeHost.TreeHandleWindow window;
    private TabColorizer colorizer;

    private void OnWindowActivated(EnvDTE.Window gotFocus, EnvDTE.Window lostFocus)
    {
        if ((int)gotFocus.Type == ConstantLookup.GetInt(24))
        {
            string kind = gotFocus.ObjectKind.ToUpper();
            Guid toolWindowGuid = typeof(RegisteredServersToolWindow).GUID;
            // Both GUID strings are upper-cased, so letter case from formatting cannot make the
            // comparison fail.
            if (kind == toolWindowGuid.ToString(StringTable.GetString(8040)).ToUpper())
            {
                this.Reset();
            }
        }
    }

    /// <summary>
    /// The old tree's handlers are unhooked before its handle is released, so it no longer repaints
    /// the discarded panel. If the explorer has no tree, the method returns with both fields null
    /// and later repaint requests do nothing.
    /// </summary>
    private void Reset()
    {
        if (window != null)
        {
            TreeView oldTree = Control.FromHandle(window.Handle) as TreeView;
            if (oldTree != null)
            {
                foreach (ServerTreeHost.ServerTreePanel oldPanel in oldTree.Controls.OfType<ServerTreeHost.ServerTreePanel>())
                {
                    oldTree.Controls.Remove(oldPanel);
                }
                oldTree.AfterExpand -= new TreeViewEventHandler(this.OnAfterExpand);
                oldTree.AfterCollapse -= new TreeViewEventHandler(this.OnAfterCollapse);
                oldTree.AfterSelect -= new TreeViewEventHandler(this.OnAfterSelect);
            }
            window.ReleaseHandle();
            window = null;
            panel = null;
        }

        TreeView tree = colorizer.Host.Explorer.Tree;
        if (tree == null)
        {
            return;
        }

        panel = new ServerTreeHost.ServerTreePanel(colorizer);
        tree.Controls.Add(panel);
        tree.AfterExpand += new TreeViewEventHandler(this.OnAfterExpand);
        tree.AfterCollapse += new TreeViewEventHandler(this.OnAfterCollapse);
        tree.AfterSelect += new TreeViewEventHandler(this.OnAfterSelect);
        // Subclasses the tree's native handle so the panel also hears messages that raise no
        // TreeView event.
        window = new ServerTreeHost.TreeHandleWindow(tree.Handle, panel);
    }

    private void OnViewChanged(object sender, EventArgs e)
    {
        this.Reset();
    }

    public void Refresh()
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }

    private void OnAfterSelect(object sender, TreeViewEventArgs e)
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }

    private void OnAfterCollapse(object sender, TreeViewEventArgs e)
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }

    private void OnAfterExpand(object sender, TreeViewEventArgs e)
    {
        if (panel != null)
        {
            panel.Refresh();
        }
    }

    private class TreeHandleWindow : NativeWindow
    {
        private ServerTreeHost.ServerTreePanel panel;

        public TreeHandleWindow(IntPtr handle, ServerTreeHost.ServerTreePanel panel)
        {
            this.panel = panel;
            AssignHandle(handle);
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // Base processing runs first, so the repaint sees the tree's already-updated state.
            if (m.Msg == ConstantLookup.GetInt(20) || m.Msg == ConstantLookup.GetInt(21))
            {
                this.panel.Refresh();
            }
        }
    }

    private class ServerTreePanel : Panel
    {
        private TabColorizer colorizer;

        public ServerTreePanel(TabColorizer colorizer)
        {
            this.colorizer = colorizer;
            BorderStyle = (BorderStyle)ConstantLookup.GetInt(0);
            this.Width = ConstantLookup.GetInt(22);
            this.DoubleBuffered = ConstantLookup.GetInt(1) != 0;
            this.Paint += new PaintEventHandler(this.OnPaint);
            this.Dock = (DockStyle)ConstantLookup.GetInt(8);
        }

        /// <summary>
        /// Follows LastNode downward while nodes are expanded. For example, an expanded node A
        /// whose last child B is collapsed returns B.
        /// </summary>
        private System.Windows.Forms.TreeNode GetLastVisibleNode(System.Windows.Forms.TreeNode node)
        {
            if (!node.IsExpanded)
            {
                return node;
            }
            return this.GetLastVisibleNode(node.LastNode);
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // Only the roots' children are ever tested against rules, because PaintNode checks the
            // children of the node it is given.
            foreach (System.Windows.Forms.TreeNode node in (this.Parent as TreeView).Nodes)
            {
                this.PaintNode(node, e);
            }
        }

        /// <summary>
        /// A rule applies if it is visible and either has IsEnabled set and its Code matches the
        /// upper-cased text as a regex, or has IsEnabled unset and its Code equals that text
        /// exactly. Among applying rules with an empty Suffix, the last one wins.
        /// </summary>
        private void PaintNode(System.Windows.Forms.TreeNode node, PaintEventArgs e)
        {
            foreach (System.Windows.Forms.TreeNode child in node.Nodes)
            {
                string text = child.Text.ToUpper();
                List<ToolbarItem> rules = colorizer.GetRules().Values
                    .Where(rule => (rule.IsEnabled ? Regex.IsMatch(text, rule.Code, RegexOptions.IgnoreCase) : rule.Code == text) && rule.IsVisible)
                    .ToList();
                ToolbarItem match = rules.LastOrDefault(rule => rule.Suffix == "");
                if (match != null)
                {
                    Color color = match.BorderColor;
                    // Bands span the panel's full width and start at the node's row.
                    Rectangle bounds = new Rectangle(ConstantLookup.GetInt(0), child.Bounds.Y, this.Width, child.Bounds.Height);
                    if (child.IsExpanded)
                    {
                        System.Windows.Forms.TreeNode lastNode = this.GetLastVisibleNode(child);
                        // For example, a row at Y=40 with height 20 has bottom 60. If its last
                        // visible descendant ends at 120, the height grows by 60 to 80, so the
                        // band covers 40 to 120.
                        bounds.Height += lastNode.Bounds.Bottom - bounds.Bottom;
                    }
                    e.Graphics.FillRectangle(new SolidBrush(color), bounds);
                }
                else
                {
                    // Descent happens only when no rule matched, so a coloured node's band already
                    // covers its descendants.
                    this.PaintNode(child, e);
                }
            }
        }
    }
}
