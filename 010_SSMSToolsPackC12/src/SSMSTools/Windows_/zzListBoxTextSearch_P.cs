/*
 * Keeps a narrow side panel in step with a tree view by repainting it when the tree selects,
 * expands or is clicked, or when its window gets either of two looked-up message codes. The native
 * window subclass and the event handlers share one TreePanel, and each path ends in its Refresh.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class TreeViewRefresher
{
    private static EventInfo s_event_info;
    private TreePanel m_panel;
    private NativeMessageWindow m_message_window;

    public void Refresh()
    {
        m_panel.Refresh();
    }

    private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
        m_panel.Refresh();
    }

    private void treeView_AfterExpand(object sender, TreeViewEventArgs e)
    {
        m_panel.Refresh();
    }

    private void treeView_Click(object sender, EventArgs e)
    {
        // Clicks may arrive off the UI thread, so the repaint goes through Invoke; RefreshPanel
        // exists because MethodInvoker takes no arguments.
        if (m_panel.InvokeRequired)
        {
            m_panel.Invoke(new MethodInvoker(RefreshPanel));
        }
        else
        {
            m_panel.Refresh();
        }
    }

    private void RefreshPanel()
    {
        m_panel.Refresh();
    }

    private class NativeMessageWindow : NativeWindow
    {
        private TreePanel m_panel;

        public NativeMessageWindow(IntPtr handle, TreePanel panel)
        {
            m_panel = panel;
            AssignHandle(handle);
        }

        protected override void WndProc(ref Message m)
        {
            // Default handling runs first, so the panel repaints after the control has handled the
            // message.
            base.WndProc(ref m);

            if (m.Msg == ConstantLookup.GetInt(20) || m.Msg == ConstantLookup.GetInt(21))
            {
                m_panel.Refresh();
            }
        }
    }

    private partial class TreePanel : Panel
    {
        private TabColorizer m_colorizer;

        public TreePanel(TabColorizer colorizer)
        {
            m_colorizer = colorizer;

            this.BorderStyle = BorderStyle.Fixed3D;
            this.Width = 50;
            this.DoubleBuffered = true;
            this.Dock = DockStyle.Left;
            this.Paint += treePanel_paint;
        }

        private System.Windows.Forms.TreeNode LastVisibleNode(System.Windows.Forms.TreeNode node)
        {
            // Descends through the last child of each expanded node; for expanded A whose last
            // child B is collapsed, the result is B.
            if (node.IsExpanded)
                return LastVisibleNode(node.LastNode);
            else
                return node;
        }

        private sealed class FilterMatcher
        {
            public string pattern;

            internal bool Matches(ToolbarItem item)
            {
                bool matched;
                // Enabled items use Code as a case-insensitive regular expression tested against
                // pattern; disabled items need an exact match.
                if (item.IsEnabled)
                    matched = Regex.IsMatch(pattern, item.Code, RegexOptions.IgnoreCase);
                else
                    matched = item.Code == pattern;

                // A match returns the item's visibility, not simply true.
                if (matched)
                    return item.IsVisible;

                // Unmatched items get whether the looked-up value is nonzero.
                return ConstantLookup.GetInt(0) != 0;
            }
        }

        [Serializable]
        internal sealed class EmptyFilterPredicate
        {
            public static Func<ToolbarItem, bool> Predicate;
            public static readonly EmptyFilterPredicate Instance = new EmptyFilterPredicate();

            internal bool IsEmpty(ToolbarItem item)
            {
                return item.Suffix == "";
            }
        }
    }
}
