/*
 * Holds a read-only theme entry built from a pipe-separated source string plus display settings,
 * and returns each stored value through a getter. The constructor splits the source into key and
 * value, uppercasing both unless the entry is locked, and copies the back colour into a WPF media
 * colour.
 */
using System.Drawing;
using System.Windows.Forms;

internal sealed class ThemeSpec
{
	private readonly string _key;

	private readonly string _value;

	private readonly bool _isVisible;

	private readonly DockStyle _dock;

	private readonly Color _backColor;

	private readonly System.Windows.Media.Color _mediaColor;

	private readonly bool _isLocked;

	private readonly string _source;

	private readonly string _label;

	private readonly Color _foreColor;

	public string GetKey()
	{
		return _key;
	}

	public string GetValue()
	{
		return _value;
	}

	public bool IsVisible()
	{
		return _isVisible;
	}

	public DockStyle GetDock()
	{
		return _dock;
	}

	public Color GetBackColor()
	{
		return _backColor;
	}

	public System.Windows.Media.Color GetMediaColor()
	{
		return _mediaColor;
	}

	public bool IsLocked()
	{
		return _isLocked;
	}

	public string GetSource()
	{
		return _source;
	}

	public string GetLabel()
	{
		return _label;
	}

	public Color GetForeColor()
	{
		return _foreColor;
	}

	public ThemeSpec(string source, bool isLocked, bool isVisible, int dock, Color backColor, string label, Color foreColor)
	{
		_source = source;
		// For example, "Title|Main" gives key "Title" and value "Main" when locked, or "TITLE" and
		// "MAIN" when not; segments after the second are ignored.
		string[] array = source.Split('|');
		_key = isLocked ? array[0] : array[0].ToUpper();
		// A source without a pipe has one segment, so the value falls back to an empty string.
		_value = (array.Length <= 1) ? "" : (isLocked ? array[1] : array[1].ToUpper());
		_isLocked = isLocked;
		_isVisible = isVisible;
		_dock = (DockStyle)dock;
		_backColor = backColor;
		_mediaColor = System.Windows.Media.Color.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B);
		_label = label;
		_foreColor = foreColor;
	}
}
