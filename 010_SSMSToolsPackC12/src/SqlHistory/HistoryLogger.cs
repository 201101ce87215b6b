/*
 * Wraps a tool window and its grid control. It reports and sets the window's visibility, stores
 * that visibility as the startup setting, and forwards timing records to the grid. It also
 * attaches and detaches text views, showing the window on the first attach after showOnNextView is
 * set.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using EnvDTE;
using EnvDTE80;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class ToolWindowController
{

    private PageGridControl GetGrid()
    {
        return this.gridControl as PageGridControl;
    }


    public bool IsVisible()
    {
        bool _returnValue;
        // Any exception from reading Visible is treated as not visible.
        try
        {
            _returnValue = this.window.Visible;
        }
        catch
        {
            return false;
        }

        return _returnValue;
    }


    public void SetVisible(bool a)
    {
        this.window.Visible = a;
    }


    public void Track(FolderEntry a)
    {
        this.GetGrid().RecordTiming(a);
    }


    public void SaveStartupVisibility()
    {
        SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().CurrentWindowHistoryStartUpVisibility = this.IsVisible();
    }


    private bool AttachView(IVsTextView a)
    {
        // Without a PageGridControl, the view is not attached and false is returned.
        if (this.GetGrid() == null)
        {
            return false;
        }

        this.GetGrid().AttachTextView(a);

        // This is a one-shot flag, cleared by the attach that shows the window.
        if (this.showOnNextView)
        {
            this.SetVisible(true);
            this.showOnNextView = false;
        }

        return true;
    }


    private bool DetachView(IVsTextView a)
    {
        if (this.GetGrid() == null)
        {
            return false;
        }

        this.GetGrid().DetachTextView(a);

        return true;
    }

    object gridControl;

    bool showOnNextView;

    Window2 window;
}
