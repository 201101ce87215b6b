using System;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Search;

/// <summary>
/// The rest of SearchSettingsForm (smart search): its creation with the search worker, the filter flags, and saving or
/// loading the search parameters as "name|value|..." entries of the saved searches.
/// </summary>
internal sealed partial class SearchSettingsForm
{
    private SearchFilterFlags optionFlags = SearchFilterFlags.All;

    internal SearchSettingsForm(C13ScriptGenerator generator, Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo connectionInfo)
    {
        InitializeComponent();
        scriptGenerator = generator;
        worker = new ExportProgress { f = new WorkerArgument { connectionInfo = connectionInfo, searchText = "" } };
        worker.DoWork += OnWorkerDoWork;
        worker.RunWorkerCompleted += (sender, e) => OnServersLoaded(e);
        initialSize = Size;
        LoadSavedSearches();
    }

    internal SearchFilterFlags OptionFlags => optionFlags;

    private void SetOptionFlag(bool on, int flag)
    {
        optionFlags = on ? optionFlags | (SearchFilterFlags)flag : optionFlags & ~(SearchFilterFlags)flag;
    }

    private string SearchParameters()
    {
        string mode = cbIncludeAllExServers.Checked ? "" : "multipleservers";
        return string.Join("|", txtSearchValue.Text, cbAppendCatalog.Checked ? 1 : 0, cbIncludeAll.Checked ? 1 : 0, cbFilters.SelectedIndex,
            GetOptionFlags(), mode, string.Join(";", GetSelectedNames()));
    }

    private void OnSaveParmsClick(object sender, EventArgs e)
    {
        string name = cbSmartSearch.Text.Trim();
        if (name == "")
        {
            return;
        }
        var saved = SearchTabPageSettings.a().SavedSearchValues;
        string existing = saved.Cast<string>().FirstOrDefault(v => v.Split('|')[0] == name);
        if (existing != null)
        {
            saved.Remove(existing);
        }
        saved.Add(name + "|" + SearchParameters());
        SearchTabPageSettings.a().Save();
        LoadSavedSearches();
    }

    private void OnLoadParmsClick(object sender, EventArgs e)
    {
        string name = cbSmartSearch.Text.Trim();
        string saved = SearchTabPageSettings.a().SavedSearchValues.Cast<string>().FirstOrDefault(v => v.Split('|')[0] == name);
        if (saved != null)
        {
            ApplySearchParameters(saved.Substring(name.Length + 1));
        }
    }
}
