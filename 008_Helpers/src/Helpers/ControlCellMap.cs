/*
 * Gathers the controls that ControlTree.a yields for a source control and keeps those whose
 * runtime type name is TSqlResultsPanelHost, each wrapped in a ShowPlanViewer. It then runs text
 * searches and graph image captures across those wrappers. The list is built once in the
 * constructor.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ControlCellMap
{
    public List<ShowPlanViewer> Cells
    {
        get => cells;
        private set => cells = value;
    }

    public Control SourceControl
    {
        get => sourceControl;
        private set => sourceControl = value;
    }

    public ControlCellMap(Control control)
    {
        IEnumerable<Control> controls = ControlTree.a(control);

        // Matching is on the exact runtime type name string, and each matching control gets its
        // own new wrapper.
        this.Cells = controls.Where(child => child.GetType().Name == "TSqlResultsPanelHost").
            Select(child => new ShowPlanViewer(child)).
            ToList();

        this.SourceControl = control;
    }

    /// <summary>
    /// Defaults the match mode to Phase.Second.
    /// </summary>
    public virtual IDictionary<ShowPlanViewer, IEnumerable<LabeledMeasurement>> FindGroups(string text)
    {
        return this.FindGroups(text, Phase.Second);
    }

    public virtual IDictionary<ShowPlanViewer, IEnumerable<LabeledMeasurement>> FindGroups(string text, Phase mode)
    {
        // Every cell gets an entry keyed by its wrapper, holding whatever GetItemsByMode returns
        // for it.
        return this.Cells.Select(cell => new Pair<ShowPlanViewer, IEnumerable<LabeledMeasurement>>(cell, cell.GetItemsByMode(text, mode))).
            ToDictionary(pair => pair.GetFirst(), pair => pair.GetSecond());
    }

    public Bitmap FirstBitmap()
    {
        // Only a cell whose content control or graph view has focus is captured, and the result is
        // null when none has focus.
        return this.Cells.Where(cell => cell.ContentControl.Focused || cell.GraphView.Focused).
            Select(cell => cell.CaptureGraphImage()).
            FirstOrDefault();
    }

    public IEnumerable<Bitmap> AllBitmaps()
    {
        // The query is lazy, so each enumeration captures the images again.
        return this.Cells.Select(cell => cell.CaptureGraphImage());
    }


    List<ShowPlanViewer> cells;
	Control sourceControl;
}
