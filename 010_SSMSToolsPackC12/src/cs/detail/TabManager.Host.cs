using EnvDTE;
using SSMSToolsPackFeatures.EdPlus;

/// <summary>
/// The tab commands of the editor enhancements: their names and texts, the host they work in, and the
/// automatic renaming of one tab.
/// </summary>
internal sealed partial class C12TabManager
{
    private const string RenameTabCommandName = "SSMSToolsPackRenameTab";
    private const string RenameTabCommandCaption = "Rename Tab...";
    private const string RenameTabCommandTooltip = "Gives the query tab a name of your own";
    private const string AllTabsCommandName = "SSMSToolsPackRenameAllTabs";
    private const string AllTabsCommandCaption = "Auto-rename All Tabs";
    private const string AllTabsCommandTooltip = "Names every query tab after its script";
    private const string ActiveTabCommandName = "SSMSToolsPackRenameActiveTab";
    private const string ActiveTabCommandCaption = "Auto-rename This Tab";
    private const string ActiveTabCommandTooltip = "Names this query tab after its script";
    private const string SortTabsCommandName = "SSMSToolsPackSortTabs";
    private const string SortTabsCommandCaption = "Sort Tabs";
    private const string SortTabsCommandTooltip = "Sorts the query tabs by server, database and title";
    private const string FindTabCommandName = "SSMSToolsPackFindTab";
    private const string FindTabCommandCaption = "Find Tab...";
    private const string FindTabCommandTooltip = "Finds a query tab by its title";

    public C12TabManager(C12Host host)
    {
        Host = host;
        AddDocumentTabMenuItems();
    }

    private C12Host Host { get; set; }

    /// <summary>Names a tab after its script (first lines or the regex, as the options say).</summary>
    private void ApplyToTab(Window window)
    {
        if (window == null || C12Link.GetTextDocument(window) == null)
        {
            return;
        }
        window.Activate();
        if (C12EdPlusSettings.GetInstance().AutoRenameTabsChoice == 0)
        {
            AutoRenameTabsFromScript();
        }
        else
        {
            AutoRenameTabsFromRegex();
        }
    }
}
