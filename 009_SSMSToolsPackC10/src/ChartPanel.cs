/*
 * Shows one collapsible chart panel with a usage bar, a bar chart of value counts and a details
 * control that depends on the mode. Configure must run first: it sets the title, the colour and
 * the Mode that LoadData branches on. LoadData then fills the usage bar, reads the data's counts
 * as key/count pairs sorted by count descending, builds the details control and draws two bar
 * sets, one of the highest counts and one of the lowest. The min/max values and bar counts from
 * drawing are cached, so the top/bottom radio buttons can swap bar sets without redrawing. The
 * title check box switches between an expanded size, which grows with the details control, and a
 * fixed collapsed size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public partial class ChartPanel : UserControl
{
    private ToolTip toolTip;
    /// <summary>
    /// Starts as the designer's full size and is changed by every details view that resizes
    /// detailsPanel; it is only applied when the title check box is next toggled.
    /// </summary>
    private Size expandedSize;
    private Size collapsedSize;
    /// <summary>
    /// The four bounds are recorded while drawing so ShowTopValues can restore the max/min labels
    /// for either bar set.
    /// </summary>
    private long topMaxValue;
    private long topMinValue;
    private long bottomMaxValue;
    private long bottomMinValue;
    /// <summary>
    /// Empty until LoadData runs, which is why the copy button stays hidden until then.
    /// </summary>
    private string clipboardText = "";

    public event EventHandler SizeToggled;

    public ChartPanel()
    {
        InitializeComponent();
        this.expandedSize = new Size(this.Width, this.Height);
        this.collapsedSize = new Size(ResourceTables.IntAt(190), ResourceTables.IntAt(211));
        // The tags must be set before Checked is set to true, because that raises
        // topValuesRadio_CheckedChanged, and ShowTopValues calls Tag.ToString() on the radio tags.
        this.topValuesRadio.Tag = 0;
        this.bottomValuesRadio.Tag = 0;
        this.topValuesRadio.Checked = true;
        this.keyTextBox.Text = "";
        this.copyButton.Visible = false;
        this.toolTip = new ToolTip();
        this.toolTip.InitialDelay = 0;
        this.toolTip.ReshowDelay = 0;
        this.toolTip.AutoPopDelay = ResourceTables.IntAt(369);
        this.toolTip.SetToolTip(this.copyButton, StringLookup.fg(51207));
        // The panel opens collapsed; expandedSize was captured earlier so it can be restored
        // later.
        this.Size = this.collapsedSize;
    }

    public bool DetailsVisible { get; private set; }

    public Bond Mode { get; private set; }

    public int ItemWidth { get; private set; }

    public void Configure(string title, string detail, int itemWidth, Bond mode)
    {
        this.ItemWidth = itemWidth;
        this.Mode = mode;
        this.titleCheckBox.Text = string.Concat(title, StringLookup.fg(51310), detail, StringLookup.fg(51283));
        // The mode's c value is read as a packed ARGB integer for the colour strip.
        this.colorPanel.BackColor = Color.FromArgb((int)mode.c);
    }

    /// <summary>
    /// Mode decides which subtype data is read as, so data must be the type that matches the
    /// current mode. If no branch matches, values stays null and DrawChart only clears the bar
    /// panels.
    /// </summary>
    public void LoadData(MemoryUsage data)
    {
        this.DetailsVisible = true;
        this.ShowUsage(data);
        List<KeyValuePair<string, long>> values = null;
        if ((int)this.Mode.c == ResourceTables.IntAt(431))
        {
            MeasuredValue measured = data as MeasuredValue;
            // Counts are turned into string keys and sorted by count, highest first; DrawChart
            // relies on this order and takes its maxima from the first entry.
            values = ((Tally<double>)measured).Counts
                .Select(x => new KeyValuePair<string, long>(x.Key.ToString(StringLookup.fg(51920)), x.Value))
                .OrderByDescending(x => x.Value)
                .ToList();
            this.ShowMeasuredValue(measured);
        }
        else if ((int)this.Mode.c == ResourceTables.IntAt(432))
        {
            RangeSettings range = data as RangeSettings;
            values = range.Counts
                .OrderByDescending(x => x.Value)
                .ToList();
            this.ShowRange(range);
        }
        else if ((int)this.Mode.c == ResourceTables.IntAt(433))
        {
            // This mode accepts two data types, told apart at run time; any other type leaves
            // values null.
            if (data is DateSummary)
            {
                DateSummary dates = data as DateSummary;
                values = dates.Counts
                    .Select(x => new KeyValuePair<string, long>(x.Key.ToString(StringLookup.fg(51927)), x.Value))
                    .OrderByDescending(x => x.Value)
                    .ToList();
                this.ShowDates(dates);
            }
            else if (data is TimeSpanStats)
            {
                TimeSpanStats durations = data as TimeSpanStats;
                values = durations.Counts
                    .Select(x => new KeyValuePair<string, long>(x.Key.ToString(), x.Value))
                    .OrderByDescending(x => x.Value)
                    .ToList();
                this.ShowDurations(durations);
            }
        }
        else if ((int)this.Mode.c == ResourceTables.IntAt(434))
        {
            Report report = data as Report;
            values = ((Tally<string>)report).Counts
                .Select(x => new KeyValuePair<string, long>(x.Key, x.Value))
                .OrderByDescending(x => x.Value)
                .ToList();
            this.ShowReport(report);
        }
        else if ((int)this.Mode.c == ResourceTables.IntAt(435))
        {
            ObjectSummary objects = data as ObjectSummary;
            values = objects.Counts
                .Select(x => new KeyValuePair<string, long>(x.Key.ToString(), x.Value))
                .OrderByDescending(x => x.Value)
                .ToList();
            this.ShowObjects(objects);
        }
        this.DrawChart(values);
        // Built after the details and chart are shown, from the title text set by Configure plus
        // the data's own description.
        this.clipboardText = string.Concat(this.titleCheckBox.Text, Environment.NewLine, data.Describe());
        this.copyButton.Visible = true;
    }

    private void ShowMeasuredValue(MeasuredValue data)
    {
        this.detailsPanel.Controls.Clear();
        GaugeControl gauge = new GaugeControl();
        gauge.UpdateGauge(data);
        // A positive change grows the expanded size and a negative one shrinks it. Example: panel
        // height 100 and gauge height 140 give +40 to expandedSize.Height.
        int heightChange = gauge.Height - this.detailsPanel.Height;
        this.detailsPanel.Height = gauge.Height;
        this.expandedSize.Height += heightChange;
        this.detailsPanel.Controls.Add(gauge);
    }

    private void ShowRange(RangeSettings data)
    {
        this.detailsPanel.Controls.Clear();
        RangeIndicator indicator = new RangeIndicator();
        indicator.ShowSnapshot(data);
        int heightChange = indicator.Height - this.detailsPanel.Height;
        this.detailsPanel.Height = indicator.Height;
        this.expandedSize.Height += heightChange;
        this.detailsPanel.Controls.Add(indicator);
    }

    /// <summary>
    /// Unlike the gauge, range and stats views, this and the other footer and legend views leave
    /// detailsPanel's height and expandedSize unchanged.
    /// </summary>
    private void ShowDates(DateSummary data)
    {
        this.detailsPanel.Controls.Clear();
        TimestampFooter footer = new TimestampFooter();
        footer.ShowTimestamps(data);
        this.detailsPanel.Controls.Add(footer);
    }

    private void ShowDurations(TimeSpanStats data)
    {
        this.detailsPanel.Controls.Clear();
        TimestampFooter footer = new TimestampFooter();
        footer.ShowDuration(data);
        this.detailsPanel.Controls.Add(footer);
    }

    private void ShowReport(Report data)
    {
        this.detailsPanel.Controls.Clear();
        StatsBarPanel statsBar = new StatsBarPanel();
        statsBar.ApplyStats(data);
        int heightChange = statsBar.Height - this.detailsPanel.Height;
        this.detailsPanel.Height = statsBar.Height;
        this.expandedSize.Height += heightChange;
        this.detailsPanel.Controls.Add(statsBar);
    }

    private void ShowObjects(ObjectSummary data)
    {
        this.detailsPanel.Controls.Clear();
        GaugeLegendControl legend = new GaugeLegendControl();
        legend.UpdateLabels(data);
        this.detailsPanel.Controls.Add(legend);
    }

    /// <summary>
    /// With a positive capacity, the fill width is the bar width times the available/capacity
    /// ratio, rounded by Convert.ToInt32. A capacity of zero or less skips the division and shows
    /// an empty fill with fallback text.
    /// </summary>
    private void ShowUsage(MemoryUsage data)
    {
        long available = data.Available;
        if (data.Capacity > 0)
        {
            double ratio = available / (data.Capacity * ResourceTables.DoubleAt(6));
            // usageFill is docked right, so the filled part grows from the right edge of the bar.
            this.usageFill.Width = Convert.ToInt32(this.usageBar.Width * ratio);
            this.availableLabel.Text = string.Format(StringLookup.fg(51285), available, (ratio * ResourceTables.DoubleAt(7)).ToString(StringLookup.fg(51271)));
        }
        else
        {
            this.usageFill.Width = 0;
            this.availableLabel.Text = StringLookup.fg(51274);
        }
        // Set after Text, because AutoSize has then updated the width; this keeps the label 3
        // pixels from the panel's right edge.
        this.availableLabel.Left = this.usagePanel.Width - this.availableLabel.Width - 3;
        this.capacityLabel.Text = StringLookup.fg(51384) + data.Capacity.ToString();
        this.usageLabel.Text = string.Concat(StringLookup.fg(51364), data.Used.ToString(), StringLookup.fg(51344), data.Reserved.ToString(), StringLookup.fg(51359));
        // Also computed after setting Text, so it uses the label's new auto-sized width.
        this.capacityLabel.Left = (int)(this.usagePanel.Width / ResourceTables.DoubleAt(17) - this.capacityLabel.Width / ResourceTables.DoubleAt(17));
    }

    // draws the most frequent values in the top panel and the least frequent ones in the bottom panel
    private void DrawChart(List<KeyValuePair<string, long>> values)
    {
        this.topValuesPanel.Controls.Clear();
        this.bottomValuesPanel.Controls.Clear();
        if (values == null || values.Count == 0)
        {
            return;
        }
        int maxBars = ResourceTables.IntAt(62);
        int barWidth = ResourceTables.IntAt(34);
        int spacerWidth = 2;
        this.topMaxValue = values.First().Value;
        // values is sorted descending, so its first entry is the largest count; every top bar's
        // fill is scaled against it.
        double scale = this.topMaxValue * ResourceTables.DoubleAt(6);
        int barCount = Math.Min(values.Count, maxBars);
        for (int i = 0; i < values.Count; i++)
        {
            if (i >= maxBars)
            {
                break;
            }
            KeyValuePair<string, long> entry = values[i];
            Panel bar = new Panel();
            bar.BackColor = Color.White;
            bar.Dock = DockStyle.Left;
            bar.Width = barWidth;
            // Tags count down from barCount, so the first (largest) bar gets the highest position.
            // Example: 5 bars give tags 5, 4, 3, 2, 1.
            bar.Tag = barCount - i;
            // entry is declared inside the loop body, so each handler captures its own entry and
            // not the last one.
            bar.MouseEnter += (sender, e) => this.ShowEntry(sender as Control, (sender as Control).Tag, StringLookup.fg(51919), entry);
            bar.MouseLeave += (sender, e) => (sender as Control).BackColor = Color.White;
            this.topValuesPanel.Controls.Add(bar);
            Panel fill = new Panel();
            fill.Width = barWidth;
            fill.Height = Convert.ToInt32(bar.Height * (entry.Value / scale));
            fill.BackColor = Color.Teal;
            fill.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
            // Placing the fill at panel height minus its height puts it on the bottom edge, with
            // its height set by its share of the scale.
            fill.Top = this.topValuesPanel.Height - fill.Height;
            // Hovering the fill highlights and reports its parent bar, so the bar and its fill act
            // as one target.
            fill.MouseEnter += (sender, e) => this.ShowEntry((sender as Control).Parent, (sender as Control).Parent.Tag, StringLookup.fg(52017), entry);
            fill.MouseLeave += (sender, e) => (sender as Control).Parent.BackColor = Color.White;
            bar.Controls.Add(fill);
            string toolTipText = string.Format(StringLookup.fg(51329), entry.Key, entry.Value);
            this.toolTip.SetToolTip(bar, toolTipText);
            this.toolTip.SetToolTip(fill, toolTipText);
            Panel spacer = new Panel();
            spacer.Dock = DockStyle.Left;
            spacer.Width = spacerWidth;
            this.topValuesPanel.Controls.Add(spacer);
            // Overwritten on every pass, so it ends as the smallest count among the bars drawn.
            this.topMinValue = entry.Value;
            // Ends as the number of top bars drawn; ShowTopValues reads it back for the count
            // label.
            this.topValuesRadio.Tag = i + 1;
        }
        object shownCount = this.topValuesRadio.Tag;
        this.shownCountLabel.Text = StringLookup.fg(51446) + (shownCount == null ? null : shownCount.ToString());

        List<KeyValuePair<string, long>> lowestValues = new List<KeyValuePair<string, long>>();
        // Collects from the end until maxBars entries are taken, or all of them if there are
        // fewer. Example: 10 values and maxBars 4 add indexes 9, 8, 7, 6 and stop at 6 because 6
        // <= 10 - 4. With 3 values the loop simply ends at index 0.
        for (int i = values.Count - 1; i >= 0; i--)
        {
            lowestValues.Add(values[i]);
            if (i <= values.Count - maxBars)
            {
                break;
            }
        }
        // Reversing restores descending order, so First is the largest of the lowest counts and
        // the last entry is the overall minimum.
        lowestValues.Reverse();
        this.bottomMaxValue = lowestValues.First().Value;
        scale = this.bottomMaxValue * ResourceTables.DoubleAt(6);
        barCount = lowestValues.Count;
        foreach (KeyValuePair<string, long> entry in lowestValues)
        {
            Panel bar = new Panel();
            bar.BackColor = Color.White;
            bar.Dock = DockStyle.Left;
            bar.Width = barWidth;
            // Counts down from the number of lowest values to 1 through barCount -= 1 at the end
            // of each pass.
            bar.Tag = barCount;
            bar.MouseEnter += (sender, e) => this.ShowEntry(sender as Control, (sender as Control).Tag, StringLookup.fg(52019), entry);
            bar.MouseLeave += (sender, e) => (sender as Control).BackColor = Color.White;
            this.bottomValuesPanel.Controls.Add(bar);
            Panel fill = new Panel();
            fill.Width = barWidth;
            fill.Height = Convert.ToInt32(bar.Height * (entry.Value / scale));
            fill.BackColor = Color.Teal;
            fill.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
            fill.Top = this.topValuesPanel.Height - fill.Height;
            fill.MouseEnter += (sender, e) => this.ShowEntry((sender as Control).Parent, (sender as Control).Parent.Tag, StringLookup.fg(52021), entry);
            fill.MouseLeave += (sender, e) => (sender as Control).Parent.BackColor = Color.White;
            bar.Controls.Add(fill);
            string toolTipText = string.Format(StringLookup.fg(51329), entry.Key, entry.Value);
            this.toolTip.SetToolTip(bar, toolTipText);
            this.toolTip.SetToolTip(fill, toolTipText);
            Panel spacer = new Panel();
            spacer.Dock = DockStyle.Left;
            spacer.Width = spacerWidth;
            this.bottomValuesPanel.Controls.Add(spacer);
            this.bottomMinValue = entry.Value;
            barCount -= 1;
        }
        this.bottomValuesRadio.Tag = lowestValues.Count;
        // The labels start with the top set's bounds; ShowTopValues switches them when the bottom
        // set is chosen.
        this.maxValueLabel.Text = this.topMaxValue.ToString();
        this.minValueLabel.Text = this.topMinValue.ToString();
    }

    // fired when the mouse hovers over a bar
    private void ShowEntry(Control highlighted, object position, string positionSuffix, KeyValuePair<string, long> entry)
    {
        // The highlight lasts until the MouseLeave handlers set the bar back to white.
        highlighted.BackColor = Color.Gainsboro;
        this.keyTextBox.Text = entry.Key;
        this.valueLabel.Text = entry.Value.ToString();
        this.positionLabel.Text = position.ToString() + positionSuffix;
    }

    /// <summary>
    /// Only toggles visibility and reloads the cached bounds and counts, so no bars are rebuilt.
    /// Hover details are cleared because they may belong to the set being hidden.
    /// </summary>
    private void ShowTopValues(bool showTop)
    {
        this.topValuesPanel.Visible = showTop;
        this.bottomValuesPanel.Visible = !showTop;
        this.maxValueLabel.Text = showTop ? this.topMaxValue.ToString() : this.bottomMaxValue.ToString();
        this.minValueLabel.Text = showTop ? this.topMinValue.ToString() : this.bottomMinValue.ToString();
        this.shownCountLabel.Text = string.Concat(StringLookup.fg(51425), showTop ? this.topValuesRadio.Tag.ToString() : this.bottomValuesRadio.Tag.ToString());
        this.keyTextBox.Text = "";
        this.valueLabel.Text = "";
        this.positionLabel.Text = "";
    }

    private void topValuesRadio_CheckedChanged(object sender, EventArgs e)
    {
        // Each radio's handler passes a fixed flag rather than reading its own Checked state.
        this.ShowTopValues(true);
    }

    private void bottomValuesRadio_CheckedChanged(object sender, EventArgs e)
    {
        this.ShowTopValues(false);
    }

    private void titleCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Listeners are notified before the size changes, so they still see the old size.
        this.SizeToggled(this, e);
        // Checked selects the expanded size, including any height added by the details views.
        this.Size = (sender as CheckBox).Checked ? this.expandedSize : this.collapsedSize;
    }

    private void copyButton_Click(object sender, EventArgs e)
    {
        // Copies the text prepared by the last LoadData call.
        Clipboard.SetText(this.clipboardText);
    }
}
