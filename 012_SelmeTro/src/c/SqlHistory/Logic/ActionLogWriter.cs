using System.Collections.Generic;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The SQL history window's writer: the records of the current session, and the query view they belong to.
/// </summary>
internal sealed class SqlHistoryWriter
{
    private readonly List<SqlHistoryEntry> _entries = new List<SqlHistoryEntry>();
    private readonly List<IVsTextView> _views = new List<IVsTextView>();

    public IList<SqlHistoryEntry> Entries => _entries;

    public IVsTextView ActiveView { get; private set; }

    public void Append(SqlHistoryEntry record)
    {
        _entries.Add(record);
    }

    public void OpenView(IVsTextView view)
    {
        _views.Add(view);
        ActiveView = view;
    }

    public void ActivateView(IVsTextView view)
    {
        if (!_views.Contains(view))
            _views.Add(view);
        ActiveView = view;
    }
}
