/*
 * Holds one panel's display settings and derives two upper-cased words from its title. The
 * constructor splits the title on a separator string fetched by lookup and keeps two of the
 * pieces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class PanelLayout
{
    public string FirstWord;
    public string SecondWord;
    public bool IsEnabled;
    public DockStyle Dock;
    public Color BackColor;
    public bool IsVisible;
    public string Title;
    public string Label;
    public Color BorderColor;

    public PanelLayout(string title, bool visible, bool enabled, int dock, Color backColor, string label, Color borderColor)
    {
        this.Title = title;

        string[] separators = new string[ResourceTables.IntAt(1)];
        separators[ResourceTables.IntAt(0)] = StringLookup.fg(29019);
        // The array's length, the separator's slot and the split options all come from the
        // resource table.
        string[] words = title.Split(separators, (StringSplitOptions)ResourceTables.IntAt(0));

        this.FirstWord = words[ResourceTables.IntAt(0)].ToUpper();
        // Falls back to an empty string when the split yields too few pieces.
        this.SecondWord = (words.Length > ResourceTables.IntAt(1) ? words[ResourceTables.IntAt(1)] : "").ToUpper();
        this.IsEnabled = enabled;
        this.BorderColor = borderColor;
        this.Label = label;
        this.BackColor = backColor;
        this.IsVisible = visible;
        this.Dock = (DockStyle)dock;
    }
}
