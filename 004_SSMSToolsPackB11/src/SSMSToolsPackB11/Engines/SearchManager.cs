/*
 * Picks from a tab control the first pages whose runtime type names are
 * VSQueryResultsPageTabForQueryWindow and QueryPlanPageTab and wraps each in its own search
 * helper.
 */
using System;
using System.Linq;
using System.Windows.Forms;

public class TabPageLocator
{
    public TabPageLocator(TabControl tabControl)
    {
        this.Tabs = tabControl;
        TabPage tabPage = (from TabPage x in this.Tabs.TabPages
            where x.GetType().Name.Equals("VSQueryResultsPageTabForQueryWindow")
            select x).FirstOrDefault<TabPage>();
        // A wrapper stays null when no page of that type exists, so GridTab and TextTab need a
        // null check before use.
        if (tabPage != null)
        {
            this.GridTab = new TabGridSet(tabPage);
        }
        TabPage page2 = (from TabPage x in this.Tabs.TabPages
            where x.GetType().Name.Equals("QueryPlanPageTab")
            select x).FirstOrDefault<TabPage>();
        if (page2 != null)
        {
            this.TextTab = new at(page2);
        }
    }

    public TabControl Tabs { get; private set; }

    public TabGridSet GridTab { get; private set; }

    public at TextTab { get; private set; }
}
