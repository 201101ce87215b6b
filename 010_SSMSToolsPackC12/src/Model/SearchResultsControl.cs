using System.Windows.Forms;

/// <summary>
/// The list pane of the history windows: one line a finding (a count, a session file).
/// </summary>
public class SearchResultsControl : UserControl
{
    private readonly ListBox list = new ListBox();

    public SearchResultsControl()
    {
        list.Dock = DockStyle.Fill;
        Controls.Add(list);
    }

    public ListBox.ObjectCollection Items
    {
        get { return list.Items; }
    }

    /// <summary>The line chosen, or null.</summary>
    public string SelectedFile
    {
        get { return list.SelectedItem as string; }
    }

    public new event System.EventHandler DoubleClick
    {
        add { list.DoubleClick += value; }
        remove { list.DoubleClick -= value; }
    }

    public void ClearAll()
    {
        list.Items.Clear();
    }
}
