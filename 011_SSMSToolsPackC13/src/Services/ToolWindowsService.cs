#region Imports

using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.PlatformUI;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using SSMSToolsPack.Services.Aspects;

#endregion

/// <summary>
/// Hosts the navigation tree panel
/// </summary>
internal sealed partial class NavigationTree
{
    #region Fields

    private TreePanel _mainControl;
    private MessageWindow _messageWindow;

    #endregion

    #region Methods

    #region Refresh

    /// <summary>
    /// Refreshes panel
    /// </summary>
    [Log]
    public void Refresh()
    {
        _mainControl.Refresh();
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Refreshes the panel after a tree view node event.
    /// </summary>
    [Log]
    private void TvAfterSelect(object sender, TreeViewEventArgs e)
    {
        _mainControl.Refresh();
    }

    /// <summary>
    /// Refreshes the panel after a tree view node event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.Windows.Forms.TreeViewEventArgs" /> instance containing the event data.</param>
    [Log]
    private void TvAfterExpand(object sender, TreeViewEventArgs e)
    {
        _mainControl.Refresh();
    }

    /// <summary>
    /// Refreshes panel
    ///		to ensure thread safety, invoking on the UI thread if accessing from non-UI threads
    /// </summary>
    [Log]
    private void RefreshSafe(object sender, EventArgs e)
    {
        if (_mainControl.InvokeRequired)
        {
            // Invoke is synchronous, so the calling thread blocks until the UI thread has finished
            // the refresh.
            _mainControl.Invoke(new MethodInvoker(RefreshSafeInternal));
        }
        else
        {
            _mainControl.Refresh();
        }
    }

    /// <summary>
    /// Actual safe refresh of the panel
    /// </summary>
    private void RefreshSafeInternal()
    {
        _mainControl.Refresh();
    }

    #endregion

    #endregion

    #region MessageWindow

    /// <summary>
    /// Window that is attached to the message pump to monitor for changes in the IDE
    /// </summary>
    private class MessageWindow : NativeWindow
    {
        private readonly TreePanel _panel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageWindow"/> class.
        /// </summary>
        /// <param name="handle">Handle of the control window</param>
        /// <param name="panel">Panel to monitor</param>
        [Log]
        public MessageWindow(IntPtr handle, TreePanel panel)
        {
            _panel = panel;
            // Subclasses the existing window so this WndProc sees its messages; the window is
            // attached here, not created.
            AssignHandle(handle);
        }

        /// <summary>
        /// Override for windows message handler to trap change notification
        /// </summary>
        protected override void WndProc(ref Message m) {
            // The default handling runs before the refresh, so the panel repaints only after the
            // window has processed the change notification.
            base.WndProc(ref m);
            // Only the two message ids held in table entries 20 and 21 trigger a refresh; all
            // other messages pass through untouched.
            if (m.Msg == TableAccessor.IntAt(20) || m.Msg == TableAccessor.IntAt(21)) {
                _panel.Refresh();
            }
        }
    }

    #endregion

    #region TreePanel

    /// <summary>
    /// Container hosting the base panel
    /// </summary>
    private partial class TreePanel : Panel
    {
        private readonly SettingsColoringHost _settingsHost;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreePanel" /> class.
        /// </summary>
        /// <param name="settingsHost">Settings host</param>
        [Log]
        public TreePanel(SettingsColoringHost settingsHost)
            : base()
        {
            _settingsHost = settingsHost;
            BorderStyle = BorderStyle.None;
            Dock = DockStyle.Fill;
            // Reduces flicker, since the panel repaints on every select, expand and notification.
            DoubleBuffered = true;

            // With Dock set to Fill, the parent's layout replaces this width once the panel is
            // docked.
            Width = TableAccessor.IntAt(22);

            // listen for events
            Paint += AddInWindow_Paint;
        }            

        /// <summary>
        /// Finds the last expanded child
        /// </summary>
        [Log]
        private TreeNode FindLastExpandedChild(TreeNode n)
        {
            // Descends through the last child of each expanded node, returning the deepest last
            // node; recursion depth equals the depth of expansion.
            if (n.IsExpanded) return FindLastExpandedChild(n.LastNode);
            return n;
        }
    }

    #endregion
}
