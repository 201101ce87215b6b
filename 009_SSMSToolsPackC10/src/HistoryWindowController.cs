using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;

/// <summary>
/// Controls the query history tool window and the grid it hosts.
/// </summary>
internal sealed partial class HistoryWindowController
{
    private object gridControl;
    private bool showOnNextAttach;
    private Window2 toolWindow;

    /// <summary>
    /// Gets the grid control hosted by the history window.
    /// </summary>
    /// <returns>The grid control, or null when none is hosted.</returns>
    private SearchGridControl GetGridControl()
    {
        return this.gridControl as SearchGridControl;
    }

    /// <summary>
    /// Gets a value indicating whether the history window is visible.
    /// </summary>
    /// <returns>True when the window is visible; false when it is hidden or cannot be queried.</returns>
    public bool IsWindowVisible()
    {
        bool visible;
        try
        {
            visible = this.toolWindow.Visible;
        }
        catch
        {
            visible = false;
        }
        return visible;
    }

    /// <summary>
    /// Shows or hides the history window.
    /// </summary>
    /// <param name="visible">Whether the window should be visible.</param>
    public void SetWindowVisible(bool visible)
    {
        this.toolWindow.Visible = visible;
    }

    /// <summary>
    /// Adds a logged action to the history grid.
    /// </summary>
    /// <param name="entry">The logged action.</param>
    public void ApplyChange(ActionLogEntry entry)
    {
        this.GetGridControl().AddRow(entry);
    }

    /// <summary>
    /// Stores the current visibility of the history window as the startup preference.
    /// </summary>
    public void SaveVisibilityPreference()
    {
        // A window whose visibility cannot be read is saved as hidden at startup.
        ActionLoggerSettings.Instance().CurrentWindowHistoryStartUpVisibility = this.IsWindowVisible();
    }

    /// <summary>
    /// Attaches the history grid to an editor view.
    /// </summary>
    /// <param name="view">The editor view.</param>
    /// <returns>Always true.</returns>
    private bool AttachToView(IVsTextView view)
    {
        this.GetGridControl().AttachToView(view);
        // The flag is one-shot: it is cleared after the first attach, so later attaches never
        // reopen a window the user has since hidden.
        if (this.showOnNextAttach)
        {
            this.SetWindowVisible(true);
            this.showOnNextAttach = false;
        }
        return true;
    }

    /// <summary>
    /// Detaches the history grid from an editor view.
    /// </summary>
    /// <param name="view">The editor view.</param>
    /// <returns>False when there is no grid; otherwise true.</returns>
    private bool DetachFromView(IVsTextView view)
    {
        // With no hosted grid there is nothing to detach, and the caller gets false.
        if (this.GetGridControl() == null)
        {
            return false;
        }
        this.GetGridControl().DetachFromView(view);
        return true;
    }
}
