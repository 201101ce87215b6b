/*
 * Wraps a history tool window and a writer held as object, reports and sets the window's
 * visibility, forwards entries and text view events to the writer, and stores the current
 * visibility as the startup setting. When _showPending is set, the window is shown once its view
 * is created and the flag is cleared.
 */
using EnvDTE80;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed class WindowVisibilityTracker
{
    private object _writer;
    private bool _showPending;
    private Window2 _window;

    private SqlHistoryWriter GetWriter()
    {
        return _writer as SqlHistoryWriter;
    }

    public bool IsWindowVisible()
    {
        bool show;
        // Any exception while reading Visible counts as hidden, so SaveStartupVisibility then
        // stores false.
        try
        {
            show = _window.Visible;
        }
        catch { show = false; }

        return show;
    }

    //Make history window visible or not.
    public void SetWindowVisible(bool visible)
    {
        _window.Visible = visible;
    }

    public void Record(SqlHistoryEntry record)
    {
        GetWriter().Append(record);
    }

    public void SaveStartupVisibility()
    {
        HistoryLoggerSettings.a().CurrentWindowHistoryStartUpVisibility = IsWindowVisible();
    }

    private bool OnQNRWindowCreated(IVsTextView pTextViewCurrent)
    {
        GetWriter().OpenView(pTextViewCurrent);
        if (_showPending)
        {
            SetWindowVisible(true);
            _showPending = false;
        }
        return true;
    }

    private bool OnQNRWindowActivated(IVsTextView pTextViewCurrent)
    {
        // Returns false when _writer is not a SqlHistoryWriter, since the as cast then yields
        // null.
        if (GetWriter() == null)
            return false;

        GetWriter().ActivateView(pTextViewCurrent);
        return true;
    }
}
