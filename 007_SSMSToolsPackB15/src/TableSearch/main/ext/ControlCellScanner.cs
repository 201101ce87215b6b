/*
 * Collects every descendant of a host control whose runtime type name is GridControl and wraps
 * each one in a PlanGraphHost. Searches and image captures then run over that list. FindMatches
 * asks each wrapper for its ordered matches and gathers them into a dictionary keyed by the
 * wrapper.
 */
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Drawing;

public class ControlCellScanner {
	private List<PlanGraphHost> cells;

	private Control host;

	public ControlCellScanner(Control host) {
		var controls = UiExtensions.GetDescendantControls(host);
		// The list is built once here and the setter is private, so grids added to the host later
		// are never scanned.
		this.Cells = controls.Where(control => control.GetType().Name == "GridControl").Select(control => new PlanGraphHost(control)).ToList();
		this.Host = host;
	}

	public List<PlanGraphHost> Cells {
		get {
			return this.cells;
		}
		private set {
			this.cells = value;
		}
	}

	public Control Host {
		get {
			return this.host;
		}
		private set {
			this.host = value;
		}
	}

	public virtual IDictionary<PlanGraphHost, IEnumerable<NamedCell>> FindMatches(string searchText) {
		return FindMatches(searchText, MatchMode.Contains);
	}
	public virtual IDictionary<PlanGraphHost, IEnumerable<NamedCell>> FindMatches(string searchText, MatchMode mode) {
		var allCells = this.Cells;
		// Select is lazy, so each wrapper's FindMatchesOrdered runs only when the foreach below
		// enumerates it.
		IEnumerable<KeyValuePair<PlanGraphHost, IEnumerable<NamedCell>>> matches = allCells.Select(cell => new KeyValuePair<PlanGraphHost, IEnumerable<NamedCell>>(cell, cell.FindMatchesOrdered(searchText, mode)));
		IDictionary<PlanGraphHost, IEnumerable<NamedCell>> result = new Dictionary<PlanGraphHost, IEnumerable<NamedCell>>();
		foreach (var match in matches)
		{
			result.Add(match.Key, match.Value);
		}
		return result;
	}

	public Bitmap GetFocusedBitmap() {
		// Only the first wrapper whose panel or plan graph has focus is captured; the result is
		// null when none has focus.
		var bitmap = this.Cells.Where(cell => cell.HostPanel.Focused || cell.PlanGraph.Focused).Select(cell => cell.CaptureGraphImage()).FirstOrDefault();
		return bitmap;
	}

	public IEnumerable<Bitmap> GetBitmaps() {
		// The captures are deferred, so every enumeration of the result calls CaptureGraphImage
		// again.
		var bitmaps = this.Cells.Select(cell => cell.CaptureGraphImage()).AsEnumerable();
		return bitmaps;
	}
}
