/*
 * Wraps a TabControl and looks for two of its pages by exact runtime type name, taking the first
 * page of each kind. A BackwardsCompatibleDataTabPage gets a GridPageController and an
 * ObjectTabPage gets a TabPageLocator. When a page is absent, the matching property stays null, so
 * callers must check it before use.
 */
using Microsoft.SqlServer.Management.UI.Grid;
using System.Linq;
using System.Windows.Forms;

public class TabPageLocator2
{
    private TabControl _tabControl;
    private GridPageController _specificGridTab;
    private TabPageLocator _specificTreeTab;

    public TabPageLocator2(TabControl tabControl)
    {
        // The lookup runs only here, so pages added to the control later are not picked up.
        Tabs = tabControl;
        var specificGridTab
            = Tabs.TabPages.Cast<TabPage>()
                        .Where(tp => tp.GetType().Name == "BackwardsCompatibleDataTabPage")
                        .FirstOrDefault();
        if (specificGridTab != null)
            GridTab = new GridPageController(specificGridTab);

        var specificTreeTab = Tabs.TabPages.Cast<TabPage>()
                        .Where(tp => tp.GetType().Name == "ObjectTabPage")
                        .FirstOrDefault();
        if (specificTreeTab != null)
            OtherTab = new TabPageLocator(specificTreeTab);
    }

    public TabControl Tabs
    {
        get { return _tabControl; }
        private set { _tabControl = value; }
    }

    public GridPageController GridTab
    {
        get { return _specificGridTab; }
        private set { _specificGridTab = value; }
    }


    public TabPageLocator OtherTab
    {
        get { return _specificTreeTab; }
        private set { _specificTreeTab = value; }
    }


}
