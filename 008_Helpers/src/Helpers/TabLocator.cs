/*
 * Takes a TabControl, finds its tab pages by runtime type name and builds a helper for each one it
 * finds. The page named Context gets a GridCellFinder and the page named ctlTextEditorWithCheckBox
 * gets an au. Either helper stays null when its page is absent, so callers must check for null
 * before use.
 */
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

public class TabLocator
{
    public TabControl Host
    {
        get => this.host;

        private set => this.host = value;
    }

    public GridCellFinder GridHelper
    {
        get => this.gridHelper;

        private set => this.gridHelper = value;
    }

    public au PageHelper
    {
        get => this.pageHelper;

        private set => this.pageHelper = value;
    }

    public TabLocator(TabControl host)
    {
        this.Host = host;

        // Takes the first page whose type name matches and ignores any later duplicates.
        var gridPage = this.Host.TabPages.Cast<TabPage>().Where(page => page.GetType().Name == "Context").FirstOrDefault();

        if (gridPage != null)
        {
            this.GridHelper = new GridCellFinder(gridPage);
        }

        var textPage = this.Host.TabPages.Cast<TabPage>().Where(page => page.GetType().Name == "ctlTextEditorWithCheckBox").FirstOrDefault();

        if (textPage != null)
        {
            this.PageHelper = new au(textPage);
        }
    }

    private TabControl host;
    private GridCellFinder gridHelper;
    private au pageHelper;
}
