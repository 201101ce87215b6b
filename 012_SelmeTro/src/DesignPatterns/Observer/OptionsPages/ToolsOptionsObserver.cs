/*
 * Draws colored bands behind nodes of a WinForms tree by adding a docked, double-buffered panel as
 * a child of the tree and painting rectangles from the controller's rules. The host attaches that
 * overlay on construction, and again each time a tool window whose ObjectKind matches
 * RegisteredServersToolWindow's GUID is activated. Each rebuild first detaches the previous panel,
 * handlers and handle subclass. Expand, collapse and select events, plus scroll messages caught on
 * the tree's handle, all repaint the panel so the bands follow the nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.RegisteredServers;
using PostSharp.Patterns.Diagnostics;

[Log(AttributeExclude = true)]
internal sealed class RegisteredServersTreeHost
{
    private WindowColoringController server;
    private TreeHandleWindow treewindow;
    private RegisteredServersTreePanel panel;
    private readonly EnvDTE.WindowEvents windowEvents;

    public RegisteredServersTreeHost(WindowColoringController controller, EnvDTE.WindowEvents events)
    {
        server = controller;
        windowEvents = events;
        // The handler rebuilds the overlay on later activations, while the immediate call covers a
        // tree that already exists.
        windowEvents.WindowActivated += WindowVisible;
        DrawPanel();
    }

    private void WindowVisible(EnvDTE.Window windowx, EnvDTE.Window p1)
    {
        if (windowx.Type.Equals(EnvDTE.vsWindowType.vsWindowTypeToolWindow))
        {
            // Both GUID strings are upper-cased, so the hex digits compare without regard to case.
            if (windowx.ObjectKind.ToUpper() == typeof(RegisteredServersToolWindow).GUID.ToString().ToUpper())
            {
                DrawPanel();
            }
        }
    }

    private void DrawPanel()
    {
        // Teardown removes every overlay panel from the old tree and unhooks the three handlers so
        // rebuilds never stack duplicate subscriptions. It also releases the handle so the old
        // subclass stops getting messages.
        if (treewindow != null)
        {
            if (Control.FromHandle(treewindow.Handle) is TreeView oldtreeview)
            {
                oldtreeview.Controls.OfType<RegisteredServersTreePanel>().ToList().ForEach(x => oldtreeview.Controls.Remove(x));
                oldtreeview.AfterExpand -= Component_AfterExpand;
                oldtreeview.AfterCollapse -= Component_AfterCollapse;
                oldtreeview.AfterSelect -= Component_AfterSelect;
            }
            treewindow.ReleaseHandle();
            treewindow = null;
            panel = null;
        }
        // When server.treeview.v.tw is null, nothing is attached and panel stays null, which the
        // refresh guards rely on.
        if (server.treeview.v.tw != null)
        {
            panel = new RegisteredServersTreePanel(server);

            server.treeview.v.tw.AfterExpand += Component_AfterExpand;
            server.treeview.v.tw.Controls.Add(panel);
            // The subclass gets the panel it must repaint whenever the tree scrolls.
            treewindow = new TreeHandleWindow(server.treeview.v.tw.Handle, panel);
            server.treeview.v.tw.AfterCollapse += Component_AfterCollapse;
            server.treeview.v.tw.AfterSelect += Component_AfterSelect;
        }
    }

    private void Controller_Changed(object sender, EventArgs e)
    {
        DrawPanel();
    }

    public void Refresh()
    {
        if (panel != null) panel.Refresh();
    }
    private void Component_AfterSelect(object sender, TreeViewEventArgs e)
    {
        if (panel != null) panel.Refresh();
    }

    private void Component_AfterCollapse(object sender, TreeViewEventArgs e)
    {
        if (panel != null) panel.Refresh();
    }

    private void Component_AfterExpand(object sender, TreeViewEventArgs e)
    {
        if (panel != null) panel.Refresh();
    }

    private class TreeHandleWindow : NativeWindow
    {
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;

        private RegisteredServersTreePanel panel;

        public TreeHandleWindow(IntPtr handle, RegisteredServersTreePanel panel)
        {
            this.panel = panel;
            AssignHandle(handle);
        }

        protected override void WndProc(ref Message m)
        {
            // The tree handles the scroll first, so the repaint sees the nodes at their new
            // positions.
            base.WndProc(ref m);
            if (m.Msg == WM_VSCROLL || m.Msg == WM_HSCROLL)
            {
                panel.Refresh();
            }
        }
    }

    private class RegisteredServersTreePanel : Panel
    {
        private WindowColoringController server;

        public RegisteredServersTreePanel(WindowColoringController s)
        {
            DoubleBuffered = true;
            Paint += new PaintEventHandler(Panel_Paint);
            Dock = DockStyle.Fill;
            BorderStyle = BorderStyle.None;
            server = s;
        }

        /// <summary>
        /// Walks down the last child while nodes are expanded; an expanded A whose last child B is
        /// collapsed yields B.
        /// </summary>
        private System.Windows.Forms.TreeNode LastNode(System.Windows.Forms.TreeNode node)
        {
            return node.IsExpanded ? LastNode(node.LastNode) : node;
        }

        private void Panel_Paint(object sender, PaintEventArgs e)
        {
            // The cast requires the panel to sit inside a TreeView.
            foreach (System.Windows.Forms.TreeNode node in ((TreeView)Parent).Nodes)
            {
                Paintit(node, e);
            }
        }

        private void Paintit(System.Windows.Forms.TreeNode lv1, PaintEventArgs e)
        {
            // Root nodes are not matched themselves; only their children and deeper descendants
            // are.
            foreach (System.Windows.Forms.TreeNode lv2 in lv1.Nodes)
            {
                string text = lv2.Text.ToUpper();
                // Locked rules match their key as a case-insensitive regex, while the others must
                // equal the upper-cased text, so key PROD matches a node named prod.
                List<ThemeSpec> matches = server.GetRules().Values
                    .Where(k => (k.IsLocked() ? Regex.IsMatch(text, k.GetKey(), RegexOptions.IgnoreCase) : k.GetKey() == text) && k.IsVisible())
                    .ToList();
                // Among the matches, the last one whose value is empty decides the color.
                ThemeSpec found = matches.LastOrDefault(k => k.GetValue() == "");
                if (found != null)
                {
                    Color color = found.GetBackColor();
                    // The band spans the full panel width. An expanded node's band grows to the
                    // bottom of its lowest visible descendant: Y 40, height 20 and a bottom of 120
                    // give height 80.
                    Rectangle rect = new Rectangle(0, lv2.Bounds.Y, Width, lv2.Bounds.Height);
                    if (lv2.IsExpanded)
                    {
                        System.Windows.Forms.TreeNode l = LastNode(lv2);
                        rect.Height += l.Bounds.Bottom - rect.Bottom;
                    }
                    e.Graphics.FillRectangle(new SolidBrush(color), rect);
                }
                else
                {
                    // Only unmatched nodes are descended into, so a matched node's band is never
                    // painted over by its descendants' rules.
                    Paintit(lv2, e);
                }
            }
        }
    }
}
