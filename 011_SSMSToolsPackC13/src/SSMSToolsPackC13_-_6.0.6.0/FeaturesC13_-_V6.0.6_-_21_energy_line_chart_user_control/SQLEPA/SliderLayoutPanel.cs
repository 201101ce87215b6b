/*
 * Lays out a vertical stack of thumbnail tiles in a scrolling panel, showing only tiles whose
 * heaviest sample reaches a threshold, costliest first, below an optional header for the overall
 * entry. The embedded viewer drives it: its ViewChanged event routes by step to ratio, step or
 * threshold handlers. The threshold path rebuilds the stack from the dictionary last shown, which
 * starts empty until LoadGroups supplies data. After each change the count label shows placed
 * tiles against the total, and the control widens by a scrollbar width when the stack overflows
 * its height.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed partial class C13SliderLayoutPanel : UserControl
{
    /// <summary>
    /// Every tile passed to the constructor; rebuilds hide tiles or add them back to the panel, but
    /// this list itself never changes.
    /// </summary>
    private readonly List<PageThumbnail> tiles;
    private ToggleImageControl header;
    /// <summary>
    /// Samples keyed by tile position, with key -1 holding the overall samples for the header;
    /// replaced on each ShowTiles call so later threshold changes re-filter the same data.
    /// </summary>
    private IDictionary<long, IList<LabeledSample>> groups;
    /// <summary>
    /// Width captured right after layout setup; UpdateWidth always sets width relative to it, so
    /// repeated widening never accumulates.
    /// </summary>
    private int originalWidth;

    /// <summary>
    /// Bottom edge of the last control ShowTiles placed, read by UpdateWidth to detect overflow.
    /// </summary>
    private int lastBottom;

    /// <summary>
    /// Total fixed at construction, shown as the denominator of the count label.
    /// </summary>
    private int tileCount;

    private double sliderRatio;
    private IContainer components;
    private Panel tilePanel;
    private ToolTip toolTip;
    private ImageViewer imageViewer;
    private Label countLabel;

    internal C13SliderLayoutPanel(IEnumerable<PageThumbnail> tiles)
    {
        InitializeComponent();
        originalWidth = Width;
        this.tiles = tiles.ToList();
        tileCount = this.tiles.Count;
        header = new ToggleImageControl();
        header.Location = new Point(3, 3);
        // The configured starting percentage is divided by a table constant; ApplyRatio later
        // overwrites this value.
        sliderRatio = EPACustomSettings.Instance().SliderStartingPercentage / TableAccessor.DoubleAt(8);
        imageViewer.ViewChanged += OnViewChanged;
        groups = new Dictionary<long, IList<LabeledSample>>();
        Dock = DockStyle.Left;
    }

    /// <summary>
    ///     Handles a change of the viewer based on its step.
    /// </summary>
    /// <param name="e">step and zoom of the change.</param>
    private void OnViewChanged(object sender, ZoomChangedArgs e)
    {
        // Steps other than 1, 2 and 3 change nothing, yet the count label is still refreshed.
        if (e.Step == 2)
            ApplyStep(e.Zoom);
        else if (e.Step == 1)
            ApplyRatio(e.Zoom);
        else if (e.Step == 3)
            ApplyThreshold(e.Zoom);

        UpdateCountLabel();
    }

    private void UpdateCountLabel()
    {
        // Counts thumbnails currently in the panel, which ShowTiles fills only with tiles meeting
        // the threshold, so this is the shown count rather than the total.
        var visibleCount = tilePanel.Controls.OfType<PageThumbnail>().Count();
        toolTip.SetToolTip(countLabel, string.Concat(
            StringTable.fh(10441), visibleCount.ToString(),
            StringTable.fh(10448), tileCount.ToString(),
            StringTable.fh(10455)));
        countLabel.Text = string.Concat(visibleCount.ToString(), StringTable.fh(10476), tileCount.ToString());
    }

    /// <summary>
    ///     Resets the tiles and shows the given groups.
    /// </summary>
    /// <param name="data">dictionary containing the samples per tile position.</param>
    internal void LoadGroups(IDictionary<long, IList<LabeledSample>> data)
    {
        // Edge colors are reset before rebuilding, and the given data becomes the stored groups
        // that later threshold changes reuse.
        ResetTiles();
        ShowTiles(TableAccessor.DoubleAt(2), data);
        UpdateCountLabel();
    }

    /// <summary>
    ///     Resets the edge color of every tile.
    /// </summary>
    internal void ResetTiles()
    {
        tiles.ForEach(t => t.ResetEdgeColor());
    }

    /// <summary>
    ///     Updates the edge color of a tile.
    /// </summary>
    /// <param name="tile">specified tile</param>
    internal void ResetTile(PageThumbnail tile)
    {
        tile.UpdateEdgeColor();
    }

    private void ApplyRatio(double ratio)
    {
        sliderRatio = ratio;
        i(ratio, akc);
    }

    private void ApplyStep(double value)
    {
        k(value, akb);
    }


    private string Truncate(string text)
    {
        // Text within the length limit is returned unchanged; longer text is cut to a prefix and
        // given an ellipsis.
        return text.Length <= TableAccessor.IntAt(58)
            ? text
            : text.Substring(0, TableAccessor.IntAt(262)) + "...";
    }

    private void ApplyThreshold(double threshold)
    {
        ShowTiles(threshold, groups);
    }

    /// <summary>
    ///     Shows the tiles whose cost reaches the threshold, costliest first.
    /// </summary>
    /// <param name="threshold">the value below which tiles stay hidden.</param>
    /// <param name="data">dictionary containing the samples per tile position.</param>
    private void ShowTiles(double threshold, IDictionary<long, IList<LabeledSample>> data)
    {
        if (data == null)
            throw new ArgumentNullException(nameof(data), "Percentage Per Line Dictionary cannot be null.");

        // Keeps tiles whose position has an entry in data and ranks them by heaviest sample,
        // descending; the query is deferred, so Count and the loop below each evaluate it.
        var ordered = tiles
            .Where(t => data.ContainsKey(t.GetPosition()))
            .Select(t => new Pair<PageThumbnail, IList<LabeledSample>>(t, data[t.GetPosition()]))
            .OrderByDescending(g => g.Second().Max(s => s.GetWeight()));

        var count = ordered.Count();

        // Hiding every tile first means tiles without data or below the threshold stay hidden
        // after the rebuild.
        tiles.ForEach(t => t.Visible = false);

        groups = data;
        imageViewer.SetViewMode(3);
        imageViewer.ApplyZoom(threshold);
        tilePanel.Controls.Clear();
        header.Visible = false;

        // With no data or no matching tile, only the header is shown, its icon inactive and a
        // fixed tooltip set.
        if (data.Count == 0 || count == 0)
        {
            header.SetIconActive(false);
            header.Visible = true;
            header.SetToolTipText(StringTable.fh(11167));
            tilePanel.Controls.Add(header);
            return;
        }

        var location = new Point(3, 3);

        // Once any tile matched, key -1 must exist because the indexer reads it directly; if it
        // holds samples, the header goes on top and tiles start 7 pixels below it.
        var overall = data[-1L];
        if (overall.Count > 0)
        {
            header.SetIconActive(true);
            header.SetToolTipText("List of costliest operators" + Environment.NewLine + Environment.NewLine + BuildTooltip(overall));
            header.ApplyZoomLevel(overall.Max(s => s.GetWeight()));
            header.Visible = true;
            tilePanel.Controls.Add(header);
            lastBottom = header.Bottom;
            location = new Point(3, header.Bottom + 7);
        }

        foreach (var entry in ordered)
        {
            entry.First().SetZoomAndPage(entry.Second().Max(s => s.GetWeight()), 3);

            // A tile is placed only when its zoom, just set from its heaviest sample, reaches the
            // threshold; with threshold 0.5, a zoom of 0.4 stays hidden while 0.6 is placed and
            // the next tile goes 3 pixels below it.
            if (entry.First().GetZoom() >= threshold)
            {
                entry.First().UpdateToolTips(string.Concat(ScaledFormatter.FormatScaled(entry.First().GetZoom()), " of my Worst Queries..."));
                entry.First().Items = entry.Second();
                entry.First().Visible = true;
                entry.First().Location = location;
                tilePanel.Controls.Add(entry.First());
                // any new controls will be appended below.
                location.Y = entry.First().Bottom + 3;

                lastBottom = entry.First().Bottom;
            }
        }

        // reserves room for the scrollbar if needed.
        UpdateWidth();

        Refresh();
    }

    private string BuildTooltip(IList<LabeledSample> samples)
    {
        var format = StringTable.fh(11085)
                     + Environment.NewLine + StringTable.fh(11101)
                     + Environment.NewLine + StringTable.fh(11108)
                     + Environment.NewLine + StringTable.fh(11113)
                     + Environment.NewLine + StringTable.fh(11122)
                     + Environment.NewLine;

        var lines = new List<string>(samples.Count);
        // One formatted block per sample, heaviest first; the weight is scaled by the same table
        // constant as the starting ratio and given a percent sign, and blocks are joined by
        // newlines.
        foreach (var sample in samples.OrderByDescending(c => c.GetWeight()))
            lines.Add(string.Format(format, (sample.GetWeight() * TableAccessor.DoubleAt(8)).ToString() + "%",
                sample.GetLabel(),
                sample.GetCode())
            );
        return string.Join(Environment.NewLine, lines.ToArray());
    }

    private void OnSizeChanged(object sender, EventArgs e)
    {
        UpdateWidth();
    }

    private void UpdateWidth()
    {
        var anyVisible = tilePanel.Controls.OfType<PageThumbnail>().Any(t => t.Visible);
        // Widens only when some tile is shown and the last bottom plus a margin exceeds the
        // control height; otherwise the original width is restored.
        if (lastBottom + TableAccessor.IntAt(47) > Height && anyVisible)
        {
            Width = originalWidth + SystemInformation.VerticalScrollBarWidth;
            return;
        }

        Width = originalWidth;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            if (components != null)
                components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the viewer, scrolling tile panel, tooltip and count label with sizes and fonts from
    /// the lookup tables, and hooks SizeChanged so the width is rechecked on every resize.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        imageViewer = new ImageViewer();
        tilePanel = new Panel();
        toolTip = new ToolTip(components);
        countLabel = new Label();
        SuspendLayout();
        imageViewer.BackColor = Color.White;
        imageViewer.Location = new Point(2, 2);
        imageViewer.Name = StringTable.fh(10926);
        imageViewer.Size = new Size(TableAccessor.IntAt(97), 8);
        imageViewer.TabIndex = 0;
        tilePanel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
        tilePanel.AutoScroll = true;
        tilePanel.BackColor = Color.Gainsboro;
        tilePanel.Location = new Point(2, TableAccessor.IntAt(84));
        tilePanel.Name = StringTable.fh(10907);
        tilePanel.Size = new Size(TableAccessor.IntAt(97), TableAccessor.IntAt(177));
        tilePanel.TabIndex = 0;
        toolTip.AutoPopDelay = TableAccessor.IntAt(338);
        toolTip.InitialDelay = TableAccessor.IntAt(63);
        toolTip.ReshowDelay = TableAccessor.IntAt(63);
        countLabel.BackColor = Color.Gainsboro;
        countLabel.FlatStyle = FlatStyle.Flat;
        countLabel.Font = new Font(StringTable.fh(10895), TableAccessor.SingleAt(7), FontStyle.Bold, GraphicsUnit.Point, (byte)TableAccessor.IntAt(57));
        countLabel.ForeColor = SystemColors.ControlText;
        countLabel.Location = new Point(2, TableAccessor.IntAt(28));
        countLabel.Name = StringTable.fh(10915);
        countLabel.Size = new Size(TableAccessor.IntAt(97), TableAccessor.IntAt(44));
        countLabel.TabIndex = 1;
        countLabel.Text = StringTable.fh(10947);
        countLabel.TextAlign = (ContentAlignment)TableAccessor.IntAt(40);
        AutoScaleMode = AutoScaleMode.None;
        BackColor = Color.White;
        Controls.Add(imageViewer);
        Controls.Add(tilePanel);
        Controls.Add(countLabel);
        DoubleBuffered = true;
        Name = StringTable.fh(11128);
        Size = new Size(TableAccessor.IntAt(236), TableAccessor.IntAt(342));
        SizeChanged += OnSizeChanged;
        ResumeLayout(false);
    }
}
