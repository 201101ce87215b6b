/*
 * Wraps a tab page and, when built, searches all its descendant controls for the first one whose
 * simple runtime type name equals a table string, wrapping that control in a bitmap collector.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public class DetailView
{
    private ControlBitmapCollector bitmapCollector;
    private TabPage sqlFileEditorTabPage;

    public DetailView(TabPage sqlFileEditorTabPage)
    {
        this.SqlFileEditorTabPage = sqlFileEditorTabPage;
        IEnumerable<Control> allControls = UiExtensions.GetDescendantControls(this.SqlFileEditorTabPage);
        // FirstOrDefault leaves BitmapCollector null when no control matches, so callers must
        // check it before use.
        this.BitmapCollector = allControls.Where(control => control.GetType().Name == StringTable.Get(15308)).Select(control => new ControlBitmapCollector(control)).FirstOrDefault();
    }

    public ControlBitmapCollector BitmapCollector
    {
        get { return this.bitmapCollector; }
        private set { this.bitmapCollector = value; }
    }

    public TabPage SqlFileEditorTabPage
    {
        get { return this.sqlFileEditorTabPage; }
        private set { this.sqlFileEditorTabPage = value; }
    }
}
