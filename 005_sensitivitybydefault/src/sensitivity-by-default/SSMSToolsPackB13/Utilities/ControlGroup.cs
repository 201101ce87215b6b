/*
 * Gathers every control under a parent whose runtime type name is exactly "DataGrid", wraps each
 * in a ShowPlanView and offers search and image capture over that list, which is fixed at
 * construction. FindBindings maps each view to its own FindItemsInScope results and uses
 * Weekday.Monday when no mode is given. GetFocusedBitmap captures only the first view whose
 * content or graph control has focus, and returns null if none does.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ControlGroup
{
    private List<ShowPlanView> _controlResultsList;
    private Control _parent;
    public ControlGroup(Control parent)
    {
        // The name check is exact, so a subclass whose type has another name is left out.
        var controls =
                        ControlCollector.AllControlsOf(parent)
                                    .Where(c => c.GetType().Name == "DataGrid")
                                    .Select(c => new ShowPlanView(c));
        Items = controls.ToList();
        Host = parent;
    }
    public List<ShowPlanView> Items
    {
        get { return _controlResultsList; }
        private set { _controlResultsList = value; }
    }

    public Control Host
    {
        get { return _parent; }
        private set { _parent = value; }
    }

    public virtual IDictionary<ShowPlanView, IEnumerable<LabeledCoordinate>>
        FindBindings(string find)
    {
        return FindBindings(find, Weekday.Monday);
    }

    public virtual IDictionary<ShowPlanView, IEnumerable<LabeledCoordinate>>
        FindBindings(string find, Weekday matchBy)
    {
        return Items
                    .Select(cResults => new { Control = cResults, Results = cResults.FindItemsInScope(find, matchBy) })
                    .ToDictionary(cResults => cResults.Control, cResults => cResults.Results);
    }

    public Bitmap GetFocusedBitmap()
    {
        return Items
                    .Where(cResults => cResults.ContentControl.Focused || cResults.GraphControl.Focused)
                    .Select(cResults => cResults.CaptureImage())
                    .FirstOrDefault();
    }

    public IEnumerable<Bitmap> GetBitmaps()
    {
        // Select is deferred, so images are captured only when the result is enumerated, and again
        // on each enumeration.
        return Items
                    .Select(cResults => cResults.CaptureImage());
    }
}
