/*
 * Wraps a TabControl and, once in the constructor, finds the first tab page whose runtime type
 * name is "QueryGridTab" and the first named "MsSqlMessagesTab". Each is wrapped in a grid
 * selector or a detail view. When a page is absent, its property stays null, so callers must check
 * it.
 */
using System.Linq;
using System.Windows.Forms;

public class TabPageResolver
{
	private TabControl p_tabControl;
	private TabGridSelector p_resultsTabs;
	private DetailView p_textResultsTab;

	public TabPageResolver(TabControl p_tc)
	{
		Tabs = p_tc;

		// The selector gathers its grids when it is built here, so grids added to the page
		// afterwards are not searched.
		var querygridtab = Tabs.TabPages.Cast<TabPage>().Where(tp => tp.GetType().Name == "QueryGridTab").FirstOrDefault();
		if (querygridtab != null)
			GridPage = new TabGridSelector(querygridtab);

		var mssglogtabpage = Tabs.TabPages.Cast<TabPage>().Where(tp => tp.GetType().Name == "MsSqlMessagesTab").FirstOrDefault();
		if (mssglogtabpage != null)
			DetailPage = new DetailView(mssglogtabpage);
	}

	public TabControl Tabs
	{
		get => p_tabControl;
		private set => p_tabControl = value;
	}

	public TabGridSelector GridPage
	{
		get => p_resultsTabs;
		private set => p_resultsTabs = value;
	}

	public DetailView DetailPage
	{
		get => p_textResultsTab;
		private set => p_textResultsTab = value;
	}
}
