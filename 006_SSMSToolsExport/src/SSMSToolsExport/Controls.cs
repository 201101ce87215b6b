/*
 * Finds the descendant controls of a window whose runtime type name is "BaseFormerControl" and
 * wraps each one in a PlanGraphHost. Name searches ask each host for matching items and return the
 * results keyed by host. Images are captured either from the focused host or from every host.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ControlBitmapCollector
{
	private List<PlanGraphHost> p_controls;

	private Control p_formerControl;

	public ControlBitmapCollector(Control p_window)
	{
		// The match uses only the short type name, so a type with that name from any namespace is
		// included. The list is built once here, so controls added to the window later are never
		// seen.
		p_controls = UiExtensions.GetDescendantControls(p_window).Where(c => c.GetType().Name == "BaseFormerControl").Select(c => new PlanGraphHost(c)).ToList();
		p_formerControl = p_window;
	}

	public List<PlanGraphHost> Entries
	{
		get => p_controls;
		private set => p_controls = value;
	}

	public Control Root
	{
		get => p_formerControl;
		private set => p_formerControl = value;
	}

	public virtual IDictionary<PlanGraphHost, IEnumerable<LabeledMeasurement>> FindByName(string p_toSearch)
	{
		// Defaults to a Contains match.
		return FindByName(p_toSearch, MatchMode.Contains);
	}

	public virtual IDictionary<PlanGraphHost, IEnumerable<LabeledMeasurement>> FindByName(string p_toSearch, MatchMode p_searchOption)
	{
		var foundItems = Entries.
			Select(c => new Pair<PlanGraphHost, IEnumerable<LabeledMeasurement>>(c, c.FindItemsWithScope(p_toSearch, p_searchOption))).
			ToDictionary(t => t.First(), t => t.Second());
		return foundItems;
	}

	public Bitmap FocusedBitmap()
	{
		// Returns null when neither the panel nor the graph of any host has focus.
		return Entries.Where(c => c.PanelControl.Focused || c.GraphControl.Focused).Select(c => c.CaptureGraphImage()).FirstOrDefault();
	}

	public IEnumerable<Bitmap> Bitmaps()
	{
		// The result is lazy, so each enumeration captures fresh images.
		return Entries.Select(c => c.CaptureGraphImage());
	}
}
