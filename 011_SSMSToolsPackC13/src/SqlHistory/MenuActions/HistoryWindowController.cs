using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;
using System;
using System.IO;

sealed partial class C13HistoryWindowController
{
    #region variables

    /// <summary>
    /// The object default object type.
    /// </summary>
    private object defaultObject;

    /// <summary>
    /// Determines if we are currently working with the default textview.
    /// </summary>
    private bool defaultTextViewIsActive;

    /// <summary>
    /// The tool window whose visibility is controlled.
    /// </summary>
    private Window2 defaultWindow;
    #endregion variables

    #region methods
    /// <summary>
    /// Any failure reading Visible, including a null window, is reported as not visible.
    /// </summary>
    public bool IsWindowVisible()
    {
        bool isVisible;

        try
        {
            isVisible = this.defaultWindow.Visible;
        }
        catch
        {
            isVisible = false;
        }

        return isVisible;
    }
    public void SetWindowVisible(bool flag)
    {
        // Unlike IsWindowVisible, exceptions from the window propagate to the caller.
        this.defaultWindow.Visible = flag;
        return;
    }
    #endregion methods

    #region methods
    /// <summary>
    /// Stores the current window visibility in settings
    /// </summary>
    public void SaveStartupVisibility()
    {
        // A window that fails the visibility check is stored as hidden.
        ActionLoggerSettings.Instance().CurrentWindowHistoryStartUpVisibility = this.IsWindowVisible();
        return;
    }

    #endregion methods
    #region methods

    /// <summary>
    /// Provides access to the current window where actions are to be logged to.
    /// </summary>
    private FilterableGrid CurrentWindow => this.defaultObject as FilterableGrid;

    /// <summary>
    /// Adds File-Names, if available to the Action History
    /// </summary>
    private bool AddFilename(IVsTextView txtView)
    {
        // Requires defaultObject to be a FilterableGrid; otherwise CurrentWindow is null.
        this.CurrentWindow.AddFilename(txtView);

        // The window is shown only on the first file name added while the default text view is
        // active. Clearing the flag stops later calls from forcing it visible.
        if (this.defaultTextViewIsActive)
        {
            this.SetWindowVisible(true);
            this.defaultTextViewIsActive = false;
        }

        return true;
    }


    /// <summary>
    /// Append the object to the action history.
    /// </summary>
    public void AddEntry(C13ActionLogEntry a)
    {
        this.CurrentWindow.AddOrUpdateEntry(a);
    }

    private bool TextMgrTextViewFocusChanged(IVsTextView txtView)
    {
        // True only when no FilterableGrid is available; the event is then reported as not
        // handled.
        if (this.CurrentWindow is null != false)
            return false;

        this.CurrentWindow.TextMgrTextViewFocusInChanged(txtView);
        return true;
    }
    #endregion
}
