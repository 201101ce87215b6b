using System.Collections.Generic;
using System.Data;
using Microsoft.VisualStudio.TextManager.Interop;

/// <summary>
/// The current-window history list: one page of rows a query window (text view); the page of the active view is shown.
/// </summary>
public partial class PageGridControl
{
    private readonly Dictionary<IVsTextView, int> pages = new Dictionary<IVsTextView, int>();

    public PageGridControl()
    {
        j();
        syncRoot = new object();
        table = new DataTable("History");
        table.Columns.Add(StringTable.fi(11930), typeof(string));
        table.Columns.Add("QueryText", typeof(string));
        table.Columns.Add("Started", typeof(string));
        table.Columns.Add(StringTable.fi(11914), typeof(double));
        table.Columns.Add("Window", typeof(string));
        table.Columns.Add("Page", typeof(int));
        table.PrimaryKey = new[] { table.Columns[0], table.Columns[2] };
        grid.DataSource = new DataView(table) { RowFilter = d() };
    }

    /// <summary>Shows the page of the view (a new page for a view not seen before).</summary>
    public void AttachTextView(IVsTextView view)
    {
        int page;
        if (!pages.TryGetValue(view, out page))
        {
            page = pages.Count + 1;
            pages[view] = page;
        }
        pageNumber = page;
        g(filterTextBox.Text);
    }

    /// <summary>Forgets a closed view's rows.</summary>
    public void DetachTextView(IVsTextView view)
    {
        int page;
        if (pages.TryGetValue(view, out page))
        {
            pages.Remove(view);
            lock (syncRoot)
            {
                foreach (DataRow row in table.Select("Page = " + page))
                {
                    table.Rows.Remove(row);
                }
            }
        }
    }
}
