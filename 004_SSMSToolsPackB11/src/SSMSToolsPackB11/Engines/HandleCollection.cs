/*
 * Wraps each control whose type is named GridCell, among those ControlTree2.a returns for a
 * parent, in a PlanGraphView, then searches the views by text and captures their images. The item
 * list is built once, in the constructor. MatchByText asks each view for its rows matching the
 * search and keys the results by view.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ControlTree
{
    public ControlTree(Control parentControl)
    {
        // Compares only the runtime type's short name, so a GridCell type from any namespace
        // qualifies.
        this.Items = (from x in ControlTree2.a(parentControl) where x.GetType().Name == "GridCell" select new PlanGraphView(x)).ToList<PlanGraphView>();
        this.Owner = parentControl;
    }

    public List<PlanGraphView> Items { get; private set; }

    public Control Owner { get; private set; }

    public virtual IDictionary<PlanGraphView, IEnumerable<LabeledValue>> MatchByText(string searchString)
    {
        // The one-argument overload always searches with Ordinal.One.
        return this.MatchByText(searchString, Ordinal.One);
    }

    public virtual IDictionary<PlanGraphView, IEnumerable<LabeledValue>> MatchByText(string searchString, Ordinal searchOption)
    {
        IDictionary<PlanGraphView, IEnumerable<LabeledValue>> dictionary = new Dictionary<PlanGraphView, IEnumerable<LabeledValue>>();
        foreach (Pair<PlanGraphView, IEnumerable<LabeledValue>> pair in from x in this.Items select new Pair<PlanGraphView, IEnumerable<LabeledValue>>(x, x.FindRowsByMode(searchString, searchOption)))
        {
            // Dictionary.Add throws on a duplicate key, so each view may appear in Items only
            // once.
            dictionary.Add(pair.First(), pair.Second());
        }
        return dictionary;
    }

    public Bitmap GetFocusedBitmap()
    {
        // Yields the image of the first view whose host or graph has focus, or null when none is
        // focused.
        return (from x in this.Items
            where x.GraphHost.Focused || x.Graph.Focused
            select x.CaptureImage()).FirstOrDefault<Bitmap>();
    }

    public IEnumerable<Bitmap> GetBitmaps()
    {
        // Deferred: images are captured again each time the sequence is enumerated.
        return (from a in this.Items select a.CaptureImage());
    }
}
