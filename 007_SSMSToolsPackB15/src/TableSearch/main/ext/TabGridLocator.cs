/*
 * Looks up two pages of a tab control by their runtime type names, once at construction. Each page
 * that is found is wrapped in its own helper.
 */
using System.Linq;
using System.Windows.Forms;

public class TabGridLocator
{

	private TabControl tabs;

	private GridTabHelper gridHelper;

	private TabPageControlFinder tabHelper;

	public TabGridLocator(TabControl tabs)
	{
		this.Tabs = tabs;
		// Only the first page whose type is named TableResultsGridListView is used. When there is
		// none, GridHelper stays null, so callers must check it.
		TabPage gridPage = this.Tabs.TabPages.Cast<TabPage>().Where(page => page.GetType().Name == "TableResultsGridListView").FirstOrDefault();
		if (gridPage != null)
		{
			this.GridHelper = new GridTabHelper(gridPage);
		}
		// In the same way, TabHelper stays null when no page's type is named Tab.
		TabPage otherPage = this.Tabs.TabPages.Cast<TabPage>().Where(page => page.GetType().Name == "Tab").FirstOrDefault();
		if (otherPage != null)
		{
			this.TabHelper = new TabPageControlFinder(otherPage);
		}
	}

	public TabControl Tabs
	{
		get
		{
			return this.tabs;
		}
		private set
		{
			this.tabs = value;
		}
	}

	public GridTabHelper GridHelper
	{
		get
		{
			return this.gridHelper;
		}
		private set
		{
			this.gridHelper = value;
		}
	}

	public TabPageControlFinder TabHelper
	{
		get
		{
			return this.tabHelper;
		}
		private set
		{
			this.tabHelper = value;
		}
	}
}
