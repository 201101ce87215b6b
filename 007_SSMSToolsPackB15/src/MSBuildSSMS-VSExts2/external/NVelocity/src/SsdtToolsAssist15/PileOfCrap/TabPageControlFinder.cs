/*
 * On construction, finds the first descendant of the given tab page whose runtime type is named
 * ResultGridControl and wraps it in a ControlCellScanner.
 */
using System.Linq;
using System.Windows.Forms;

public class TabPageControlFinder
{
    public TabPageControlFinder(TabPage sqlTablePage)
    {
        Page = sqlTablePage;
        FoundControl = UiExtensions.GetDescendantControls(Page).Where(a => a.GetType().Name == "ResultGridControl").Select(a => new ControlCellScanner(a)).FirstOrDefault();
    }

    /// <summary>
    /// Left at its default when no descendant matches.
    /// </summary>
    public ControlCellScanner FoundControl { get; private set; }

    public TabPage Page { get; private set; }
}
