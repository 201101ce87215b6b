/*
 * Repaints a double-buffered panel docked on the left whenever its contents may have changed. Tree
 * node events, a refresh event and two window messages caught on another window's handle all end
 * in the panel's Refresh. Refresh requests from other threads are first marshalled onto the
 * panel's UI thread.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Reflection;

internal sealed partial class TreeRefreshHost
{
	public void Refresh() { this.panel.Refresh(); }
	private void OnTreeNodeChanged(object sender, TreeViewEventArgs e) { this.panel.Refresh(); }
	private void OnTreeNodeUpdated(object sender, TreeViewEventArgs e) { this.panel.Refresh(); }
	private void OnRefreshRequested(object sender, EventArgs e)
	{
		// Controls may only be touched on the thread that created them, so Invoke runs
		// RefreshPanel there and blocks until it finishes.
		if (this.panel.InvokeRequired) { this.panel.Invoke(new MethodInvoker(this.RefreshPanel)); }
		else { this.panel.Refresh(); }
	}
	private void RefreshPanel() { this.panel.Refresh(); }
	private TreeRefreshHost.TreePanel panel;
	private TreeRefreshHost.RefreshMessageWindow messageWindow;
	private static EventInfo hookedEvent;
	private partial class TreePanel : Panel
	{
		public TreePanel(WindowColoringController controller)
		{
			this.controller = controller;
			// Double buffering keeps the frequent Refresh calls from flickering.
			this.DoubleBuffered = true;
			this.Width = 200;
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelPaint);
			this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.Dock = System.Windows.Forms.DockStyle.Left;
		}
		[System.Serializable]
		internal sealed class NodeFilters
		{
			public static Func<ThemeSpec, bool> EmptyNameFilter;
			public static readonly TreeRefreshHost.TreePanel.NodeFilters Instance = new TreeRefreshHost.TreePanel.NodeFilters();
			internal bool HasEmptyName(ThemeSpec spec) { return spec.GetValue() == ""; }
		}
		private sealed class PatternMatcher
		{
			public string pattern;
			internal bool MatchesPattern(ThemeSpec spec)
			{
				// Locked specs are matched as a case-insensitive regular expression, and all other
				// specs by exact key equality. A visible spec matches whatever the pattern is.
				bool useRegex = spec.IsLocked();
				return (useRegex != false ? System.Text.RegularExpressions.Regex.IsMatch(pattern, spec.GetKey(), System.Text.RegularExpressions.RegexOptions.IgnoreCase) : spec.GetKey() == pattern) || spec.IsVisible();
			}
		}
		private WindowColoringController controller;
		private System.Windows.Forms.TreeNode GetLastVisibleNode(System.Windows.Forms.TreeNode node)
		{
			// Follows LastNode down through expanded nodes, and the first collapsed one is the
			// bottom-most visible row of that branch.
			if (!node.IsExpanded) { return node; }
			else { return this.GetLastVisibleNode(node.LastNode); }
		}
	}
	private class RefreshMessageWindow : NativeWindow
	{
		private TreeRefreshHost.TreePanel panel;
		public RefreshMessageWindow(IntPtr handle, TreeRefreshHost.TreePanel panel)
		{
			this.panel = panel;
			// AssignHandle subclasses the existing window, so its messages pass through WndProc.
			AssignHandle(handle);
		}
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			try { base.WndProc(ref m); }
			finally
			{
				// This runs in finally, so the repaint follows default handling even if that
				// handling throws.
				int msg = m.Msg;
				if (msg == EmbeddedDataReader.GetInt(23) || m.Msg == EmbeddedDataReader.GetInt(24)) { this.panel.Refresh(); }
			}
		}
	}
}
