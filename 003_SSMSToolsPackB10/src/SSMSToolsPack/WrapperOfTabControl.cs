/*
 * Splits an existing TabControl into helpers for its pages, matching them by runtime type name:
 * the first GridPage gets a GridPageHelper and the first TextPage gets a TabPageControlFinder.
 */
using System.Linq;
using System.Windows.Forms;

public class TabLayout
{
	#region Properties

	public TabControl Tabs { get; private set; }

	public GridPageHelper GridPanel { get; private set; }

	public EmptyPanel Placeholder { get; }

	public TabPageControlFinder SecondaryPanel { get; private set; }

	#endregion

	#region Constructor

	public TabLayout ( TabControl TabControl )
	{
		this.Tabs = TabControl;

		TabPage gridTabPage = this.Tabs.TabPages.Cast< TabPage >().Where( ( TabPage ) => TabPage.GetType().Name == "GridPage" ).FirstOrDefault();

		// If no page of that type exists, the property stays null, so callers must check it before
		// use.
		if ( gridTabPage != null ) this.GridPanel = new GridPageHelper( gridTabPage );

		TabPage textTabPage = this.Tabs.TabPages.Cast< TabPage >().Where( ( TabPage ) => TabPage.GetType().Name == "TextPage" ).FirstOrDefault();

		if ( textTabPage != null ) this.SecondaryPanel = new TabPageControlFinder( textTabPage );
	}

	#endregion
}
