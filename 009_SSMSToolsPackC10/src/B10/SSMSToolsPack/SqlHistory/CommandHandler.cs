using System.Windows.Forms;
using EnvDTE;

/// <summary>
/// The history add-in's commands on the host: open a logged query in a new query window (AddAction, handed to the
/// history forms), select all the text of the active query, clear the current-window history.
/// </summary>
public class CommandHandler
{
    private readonly C10Host host;

    private readonly SearchGridControl grid;

    public CommandHandler(C10Host host, SearchGridControl grid)
    {
        this.host = host;
        this.grid = grid;
    }

    /// <summary>Opens a new query window holding the given query.</summary>
    public void AddAction(string query)
    {
        this.host.Dte.ExecuteCommand("File.NewQuery", "");
        TextDocument document = Tie.GetTextDocument(this.host.Dte.ActiveWindow);
        if (document != null)
        {
            document.EndPoint.CreateEditPoint().Insert(query);
        }
    }

    public bool SelectAll()
    {
        TextDocument document = Tie.GetTextDocument(this.host.Dte.ActiveWindow);
        if (document == null)
        {
            return false;
        }
        document.Selection.SelectAll();
        return true;
    }

    /// <summary>Clears the current-window history; false when the user declines or there is nothing to clear.</summary>
    public bool ClearHistory()
    {
        if (this.grid.Rows.Count == 0 || MessageBox.Show("Clear the query history of this session?", "Query History", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
            return false;
        }
        this.grid.Rows.Clear();
        return true;
    }

    /// <summary>Stops following the editor views (at shutdown).</summary>
    public void Detach()
    {
        this.grid.Dispose();
    }
}
