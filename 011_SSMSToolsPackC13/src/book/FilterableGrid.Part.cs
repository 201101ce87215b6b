using System.Collections.Generic;
using System.Data;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The rest of FilterableGrid (the "current window" SQL history tool window): its table of executed statements, one
/// filter number per query window's text view, and the switch of the filter when another text view gets the focus.
/// </summary>
public partial class FilterableGrid
{
    private readonly Dictionary<IVsTextView, int> viewFilters = new Dictionary<IVsTextView, int>();

    public FilterableGrid()
    {
        syncRoot = new object();
        entriesTable = new DataTable("history");
        entriesTable.Columns.Add("stmtend", typeof(string));
        entriesTable.Columns.Add("maxtime", typeof(string));
        entriesTable.Columns.Add("last_execution_time", typeof(string));
        entriesTable.Columns.Add("total_elapsed_time_ms", typeof(double));
        entriesTable.Columns.Add("COLORTXT", typeof(string));
        entriesTable.Columns.Add("Filter", typeof(int));
        entriesTable.PrimaryKey = new[] { entriesTable.Columns["stmtend"], entriesTable.Columns["last_execution_time"] };
        InitializeComponent();
        grid.DataSource = new DataView(entriesTable) { RowFilter = GetBaseFilter() };
    }

    /// <summary>The statements listed, newest last (the filter of the current text view applied).</summary>
    public int VisibleCount => GetFilterView().Count;

    /// <summary>Gives a query window's text view its own filter number and shows its statements.</summary>
    public void AddFilename(IVsTextView textView)
    {
        if (!viewFilters.TryGetValue(textView, out int id))
        {
            id = viewFilters.Count;
            viewFilters[textView] = id;
        }
        filterId = id;
        ApplyFilter(filterTextBox.Text);
    }

    public void TextMgrTextViewFocusInChanged(IVsTextView textView)
    {
        if (viewFilters.TryGetValue(textView, out int id))
        {
            filterId = id;
            ApplyFilter(filterTextBox.Text);
        }
    }
}
