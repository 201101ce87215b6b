/// <summary>
/// Stores a ScoreBadge, a double scale and a string label in private fields; each is read and
/// replaced through its own getter and setter, with no checks.
/// </summary>
sealed class CacheSlot {
	private ScoreBadge item;
	private double scale;
	private string label;

	internal ScoreBadge GetItem() {
		return item;
	}

	internal void SetItem(ScoreBadge value) {
		item = value;
	}

	internal double GetScale() {
		return scale;
	}

	internal void SetScale(double value) {
		scale = value;
	}

	internal string GetLabel() {
		return label;
	}

	internal void SetLabel(string value) {
		label = value;
	}
}
