using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

/// <summary>
/// The database search form: it lists the server's databases, searches the chosen ones for objects whose name
/// (or definition) holds the text, filters the objects found by kind, and keeps saved searches.
/// </summary>
internal sealed partial class C12SearchForm
{
    private readonly UIConnectionInfo connection;

    public C12SearchForm(TableExporter exporter, UIConnectionInfo connection)
    {
        this.exporter = exporter;
        this.connection = connection;
        InitializeComponent();
        // The grids show the binding sources the form fills (the designer half creates neither).
        namesGrid.DataSource = namesBindingSource = new BindingSource();
        schemasGrid.DataSource = dataSetBindingSource = new BindingSource();
        objectsGrid.DataSource = objectsBindingSource = new BindingSource();
        worker = new Triple();
        worker.f = new WorkerArgs { Connection = connection, SearchText = "", IsWholeWord = true };
        worker.DoWork += OnWorkerDoWork;
        worker.RunWorkerCompleted += OnWorkerCompleted;
        searchButton.Click -= OnSearchButtonClick;
        searchButton.Click += (sender, e) =>
        {
            worker.f = new WorkerArgs
            {
                Connection = connection,
                SearchText = GetSearchText(),
                Scope = string.Join(",", GetSelectedNames()),
                Filter = GetSearchMode() + ";" + GetFilterFlags() + ";" + (IsOptionChecked() ? 1 : 0),
                IsWholeWord = true
            };
            OnSearchButtonClick(sender, e);
        };
        LoadSavedSearches();
        searchButton.Enabled = false; // until the names are loaded (the worker's end enables it)
        ((BackgroundWorker)worker).RunWorkerAsync();
    }

    private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        WorkerArgs args = worker.f as WorkerArgs;
        searchButton.Text = "Search";
        searchButton.Enabled = true;
        okButton.Enabled = true;
        SetSearchRunning(false);
        if (args.SearchText == "")
        {
            OnNamesLoaded(e);
        }
        else
        {
            OnDataLoaded(e, args);
        }
    }

    /// <summary>Ticks or clears the objects of one kind (the type flag) among those found.</summary>
    private void x(bool isChecked, int flag)
    {
        if (GetData() == null)
        {
            return;
        }
        foreach (DataRow row in GetData().Tables["SchemaObjects"].Rows)
        {
            if ((TableExporter.TypeFlag(row["TypeDesc"].ToString()) & flag) != 0)
            {
                row["Selected"] = isChecked;
            }
        }
    }

    /// <summary>Saves the search under its text (text;option;select all;mode;flags;scope;names).</summary>
    private void ak(object sender, System.EventArgs e)
    {
        string value = string.Join(";", GetSearchText(), IsOptionChecked() ? 1 : 0, IsSelectAllChecked() ? 1 : 0, searchModeComboBox.SelectedIndex,
            GetFilterFlags(), "Names", string.Join(" ", GetSelectedNames()));
        SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().SavedSearchValues.Add(GetSearchText() + "|" + value);
        SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().Save();
        LoadSavedSearches();
        MessageBox.Show(C12Link.e, "The search was saved.", "Saved search", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>Deletes the saved search chosen.</summary>
    private void al(object sender, System.EventArgs e)
    {
        SavedSearch chosen = savedSearchComboBox.SelectedItem as SavedSearch;
        if (chosen == null)
        {
            return;
        }
        System.Collections.Specialized.StringCollection values = SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().SavedSearchValues;
        string stored = values.Cast<string>().FirstOrDefault(v => v == chosen.GetName() + "|" + chosen.GetValue());
        if (stored != null)
        {
            values.Remove(stored);
            SSMSToolsPackFeatures.Search.SearchTabPageSettings.a().Save();
        }
        LoadSavedSearches();
    }
}
