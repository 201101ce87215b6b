/*
 * Shows a collapsible summary card of one grid column's statistics: a usage bar from a
 * ResourceBudget, a detail control chosen by the data's type, and two bar charts of the most and
 * least frequent values. ShowSelection must run first, because LoadData branches on the Mode it
 * stores. LoadData turns the data's count table into key/count pairs sorted by count, descending,
 * and hands them to BuildCharts. BuildCharts fills both chart panels and stores their first and
 * last counts in fields, which ShowTopValues reads when the radio buttons swap panels. The header
 * check box switches between the stored collapsed and expanded sizes, and the expanded size grows
 * when some detail controls are taller than their host panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.GridDataOperations;
using SSMSToolsPackFeatures.Properties;

public class TopNSettingsControl : UserControl
{
    /// <summary>
    /// Zero initial and reshow delays make bar tooltips appear as soon as the pointer enters a bar.
    /// </summary>
    private ToolTip toolTip;

    /// <summary>
    /// Captured from the designer size before the control shrinks, then adjusted by the Show*
    /// detail methods; the header check box applies it.
    /// </summary>
    private Size expandedSize;
    private Size collapsedSize;
    /// <summary>
    /// The first value is the largest count in the top chart, and the last is the count of the
    /// final top bar drawn; ShowTopValues reads these and the three fields below.
    /// </summary>
    private long topFirstValue;
    private long topLastValue;
    private long bottomFirstValue;
    private long bottomLastValue;
    /// <summary>
    /// Filled by LoadData; the copy button stays hidden until then.
    /// </summary>
    private string clipboardText;

    private bool isExpanded;
    private Ring mode;
    private int pageSize;

    private IContainer components;
    private Label capacityLabel;
    private Label percentLabel;
    private Label detailsLabel;
    private Panel usageBarPanel;
    private Panel usageFillPanel;
    private Panel topValuesPanel;
    private Panel detailsPanel;
    private RadioButton bottomValuesRadioButton;
    private RadioButton topValuesRadioButton;
    private Panel chartPanel;
    private Panel summaryPanel;
    private Panel bottomValuesPanel;
    private Label firstValueLabel;
    private Label lastValueLabel;
    private Label valueCountLabel;
    private CheckBox headerCheckBox;
    private TextBox valueTextBox;
    private Label countLabel;
    private Label positionLabel;
    private Panel lowerLinePanel;
    private Panel upperLinePanel;
    private Panel colorPanel;
    private Button copyButton;

    public TopNSettingsControl()
    {
        clipboardText = string.Empty;

        // Must run before any child control is touched below.
        InitializeComponent();

        toolTip = new ToolTip();
        toolTip.InitialDelay = 0;
        toolTip.ReshowDelay = 0;
        toolTip.AutoPopDelay = ConstantLookup.GetInt(393);

        copyButton.Visible = false;
        toolTip.SetToolTip(copyButton, StringTable.fi(49395));

        C12GridDataOperationsSettings settings = C12GridDataOperationsSettings.Default();

        topValuesRadioButton.Text = string.Format(StringTable.fi(49350), settings.TopNValues);
        // Tag holds the number of bars in this chart; it starts at 0 so ShowTopValues can call
        // ToString on it before any data arrives.
        topValuesRadioButton.Tag = 0;

        bottomValuesRadioButton.Text = string.Format(StringTable.fi(49369), settings.TopNValues);
        bottomValuesRadioButton.Tag = 0;
        // Checking raises CheckedChanged, which calls ShowTopValues; that call reads both radio
        // button Tags, so they have to be set above first.
        topValuesRadioButton.Checked = true;

        collapsedSize = new Size(ConstantLookup.GetInt(216), ConstantLookup.GetInt(84));
        // Taken before Size is reduced, so it keeps the designer's full height.
        expandedSize = new Size(Width, Height);
        Size = collapsedSize;

        valueTextBox.Text = string.Empty;
    }

    public event EventHandler SettingsChanged;

    public bool IsExpanded
    {
        get { return isExpanded; }
        private set { isExpanded = value; }
    }

    public Ring Mode
    {
        get { return mode; }
        private set { mode = value; }
    }

    public int PageSize
    {
        get { return pageSize; }
        private set { pageSize = value; }
    }

    /// <summary>
    /// Stores the page size and mode for LoadData and builds the header text from the column and
    /// type names.
    /// </summary>
    public void ShowSelection(string columnName, string typeName, int pageSize, Ring mode)
    {
        PageSize = pageSize;
        Mode = mode;
        headerCheckBox.Text = string.Concat(columnName, StringTable.fi(49306), typeName, StringTable.fi(49319));
        colorPanel.BackColor = Color.FromArgb((int)mode.c);
    }

    public void LoadData(ResourceBudget data)
    {
        IsExpanded = true;
        ShowBudget(data);
        List<KeyValuePair<string, long>> values = null;
        Metrics metrics = data as Metrics;
        // The mode's code is compared with lookup constants; if no branch matches, values stays
        // null and BuildCharts only clears the charts.
        int currentMode = (int)Mode.c;

        if (currentMode == ConstantLookup.GetInt(494))
        {
            // Keys are formatted with a format string so that they can be shown as text.
            values = ((CountTable<double>)metrics).Counts
                .Select(pair => new KeyValuePair<string, long>(pair.Key.ToString(StringTable.fi(49700)), pair.Value))
                .OrderByDescending(pair => pair.Value)
                .ToList();
            ShowMetrics(metrics);
        }
        else if (currentMode == ConstantLookup.GetInt(495))
        {
            RangeSnapshot snapshot = data as RangeSnapshot;
            values = snapshot.Counts
                .OrderByDescending(pair => pair.Value)
                .ToList();
            ShowSnapshot(snapshot);
        }
        else if (currentMode == ConstantLookup.GetInt(496))
        {
            FormattedRange<DateTime> dates = data as FormattedRange<DateTime>;
            // Three FormattedRange element types are tried in turn; if none matches, values stays
            // null and the detail panel keeps its old content.
            if (dates != null)
            {
                values = dates.Counts
                    .Select(pair => new KeyValuePair<string, long>(dates.KeyToString(pair.Key), pair.Value))
                    .OrderByDescending(pair => pair.Value)
                    .ToList();
                ShowFormattedRange(dates);
            }
            else
            {
                FormattedRange<TimeSpan> timeSpans = data as FormattedRange<TimeSpan>;
                if (timeSpans != null)
                {
                    values = timeSpans.Counts
                        .Select(pair => new KeyValuePair<string, long>(timeSpans.KeyToString(pair.Key), pair.Value))
                        .OrderByDescending(pair => pair.Value)
                        .ToList();
                    ShowFormattedRange(timeSpans);
                }
                else
                {
                    FormattedRange<DateTimeOffset> offsets = data as FormattedRange<DateTimeOffset>;
                    if (offsets != null)
                    {
                        values = offsets.Counts
                            .Select(pair => new KeyValuePair<string, long>(offsets.KeyToString(pair.Key), pair.Value))
                            .OrderByDescending(pair => pair.Value)
                            .ToList();
                        ShowFormattedRange(offsets);
                    }
                }
            }
        }
        else if (currentMode == ConstantLookup.GetInt(497))
        {
            RangeRecord record = data as RangeRecord;
            values = ((CountTable<string>)record).Counts
                .Select(pair => new KeyValuePair<string, long>(pair.Key, pair.Value))
                .OrderByDescending(pair => pair.Value)
                .ToList();
            ShowRangeRecord(record);
        }
        else if (currentMode == ConstantLookup.GetInt(498))
        {
            ObjectAccumulator accumulator = data as ObjectAccumulator;
            values = accumulator.Counts
                .Select(pair => new KeyValuePair<string, long>(pair.Key.ToString(), pair.Value))
                .OrderByDescending(pair => pair.Value)
                .ToList();
            ShowObjectValues(accumulator);
        }

        BuildCharts(values);
        copyButton.Visible = true;
        // The header text comes first, so the copied text names the column.
        clipboardText = string.Concat(headerCheckBox.Text, Environment.NewLine, data.Describe());
    }

    /// <summary>
    /// Swaps in a new detail control and resizes the host panel to fit it. The same height change
    /// is added to expandedSize, e.g. a 145-pixel panel given a 200-pixel control adds 55.
    /// </summary>
    private void ShowMetrics(Metrics metrics)
    {
        detailsPanel.Controls.Clear();
        RangeBarControl control = new RangeBarControl();
        control.UpdateRange(metrics);
        detailsPanel.Controls.Add(control);
        int heightDifference = control.Height - detailsPanel.Height;
        detailsPanel.Height = control.Height;
        expandedSize.Height += heightDifference;
    }

    private void ShowSnapshot(RangeSnapshot snapshot)
    {
        detailsPanel.Controls.Clear();
        ProgressSummaryView control = new ProgressSummaryView();
        control.UpdateDisplay(snapshot);
        detailsPanel.Controls.Add(control);
        int heightDifference = control.Height - detailsPanel.Height;
        detailsPanel.Height = control.Height;
        expandedSize.Height += heightDifference;
    }

    /// <summary>
    /// Unlike the other branches, the host panel keeps its height and expandedSize is left as it
    /// is.
    /// </summary>
    private void ShowFormattedRange<T>(FormattedRange<T> range)
    {
        detailsPanel.Controls.Clear();
        StatusBanner control = new StatusBanner();
        control.UpdateLabels<T>(range);
        detailsPanel.Controls.Add(control);
    }

    private void ShowRangeRecord(RangeRecord record)
    {
        detailsPanel.Controls.Clear();
        ProgressGauge control = new ProgressGauge();
        control.ShowProgress(record);
        detailsPanel.Controls.Add(control);
        int heightDifference = control.Height - detailsPanel.Height;
        detailsPanel.Height = control.Height;
        expandedSize.Height += heightDifference;
    }

    private void ShowObjectValues(ObjectAccumulator accumulator)
    {
        detailsPanel.Controls.Clear();
        ValueInfoControl control = new ValueInfoControl();
        control.UpdateValue(accumulator);
        detailsPanel.Controls.Add(control);
    }

    /// <summary>
    /// Sets the fill width to the bar width times the ratio of available to capacity, scaled by a
    /// lookup constant. The fill panel is docked right, so it grows from the right edge.
    /// </summary>
    private void ShowBudget(ResourceBudget budget)
    {
        long available = budget.Available;
        if (budget.Capacity > 0)
        {
            double ratio = available / (budget.Capacity * ConstantLookup.GetDouble(7));
            usageFillPanel.Width = Convert.ToInt32(usageBarPanel.Width * ratio);
            percentLabel.Text = string.Format(StringTable.fi(49313), available, (ratio * ConstantLookup.GetDouble(8)).ToString(StringTable.fi(49331)));
        }
        else
        {
            usageFillPanel.Width = 0;
            percentLabel.Text = StringTable.fi(49342);
        }
        detailsLabel.Text = string.Concat(StringTable.fi(49228), budget.Used.ToString(), StringTable.fi(49232), budget.Reserved.ToString(), StringTable.fi(49255));
        // Keeps the percent label 3 pixels from the right edge and centres the capacity label.
        percentLabel.Left = summaryPanel.Width - percentLabel.Width - 3;
        capacityLabel.Left = (int)((summaryPanel.Width / ConstantLookup.GetDouble(18)) - (capacityLabel.Width / ConstantLookup.GetDouble(18)));
        capacityLabel.Text = StringTable.fi(49249) + budget.Capacity.ToString();
    }

    /// <summary>
    /// Rebuilds both charts from count-sorted pairs. On null or empty input it returns after
    /// clearing, so the stored first and last values and the radio button Tags keep their earlier
    /// contents.
    /// </summary>
    private void BuildCharts(List<KeyValuePair<string, long>> values)
    {
        topValuesPanel.Controls.Clear();
        bottomValuesPanel.Controls.Clear();
        if (values == null || values.Count == 0)
        {
            return;
        }

        int topNValues = C12GridDataOperationsSettings.Default().TopNValues;
        int barWidth = ConstantLookup.GetInt(42);
        int spacerWidth = 2;
        topFirstValue = values.First().Value;
        // The largest count sets the scale, so the first bar is full height and the others shrink
        // in proportion.
        double scale = topFirstValue * ConstantLookup.GetDouble(7);
        // Bars are numbered from barCount down to 1 in the order they are added; with 3 bars, the
        // largest count gets 3.
        int barCount = Math.Min(values.Count, topNValues);
        for (int i = 0; i < values.Count; i++)
        {
            if (i >= topNValues)
            {
                break;
            }
            // Each pass copies the pair to its own local, so each hover handler shows its own
            // bar's key and count.
            KeyValuePair<string, long> entry = values[i];

            Panel barPanel = new Panel();
            barPanel.BackColor = Color.White;
            barPanel.Dock = DockStyle.Left;
            barPanel.Width = barWidth;
            barPanel.Tag = barCount - i;
            barPanel.MouseEnter += delegate(object sender, EventArgs e)
            {
                Control control = sender as Control;
                control.BackColor = Color.Gainsboro;
                countLabel.Text = entry.Value.ToString();
                positionLabel.Text = control.Tag.ToString() + StringTable.fi(49699);
                valueTextBox.Text = entry.Key;
            };
            barPanel.MouseLeave += delegate(object sender, EventArgs e)
            {
                (sender as Control).BackColor = Color.White;
            };
            topValuesPanel.Controls.Add(barPanel);

            Panel bar = new Panel();
            bar.Width = barWidth;
            bar.Height = Convert.ToInt32(barPanel.Height * (entry.Value / scale));
            bar.BackColor = Color.Teal;
            bar.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
            // Placing the top at panel height minus bar height makes bars rise from the bottom
            // edge.
            bar.Top = topValuesPanel.Height - bar.Height;
            bar.MouseEnter += delegate(object sender, EventArgs e)
            {
                Control control = sender as Control;
                control.Parent.BackColor = Color.Gainsboro;
                positionLabel.Text = control.Parent.Tag.ToString() + StringTable.fi(49709);
                valueTextBox.Text = entry.Key;
                countLabel.Text = entry.Value.ToString();
            };
            bar.MouseLeave += delegate(object sender, EventArgs e)
            {
                (sender as Control).Parent.BackColor = Color.White;
            };
            barPanel.Controls.Add(bar);

            Panel spacer = new Panel();
            spacer.Width = spacerWidth;
            spacer.Dock = DockStyle.Left;
            topValuesPanel.Controls.Add(spacer);

            string toolTipText = string.Format(StringTable.fi(49269), entry.Key, entry.Value);
            toolTip.SetToolTip(barPanel, toolTipText);
            toolTip.SetToolTip(bar, toolTipText);
            topLastValue = entry.Value;
            // After the loop this Tag holds the number of top bars drawn.
            topValuesRadioButton.Tag = i + 1;
        }

        object topTag = topValuesRadioButton.Tag;
        valueCountLabel.Text = string.Concat(StringTable.fi(49154), (topTag == null) ? null : topTag.ToString());

        List<KeyValuePair<string, long>> bottomValues = new List<KeyValuePair<string, long>>();
        // Walks back from the end and stops at index Count minus N, which takes the last min(N,
        // Count) entries. With Count 10 and N 3 it takes indexes 9, 8 and 7. With Count 2 and N 3
        // it takes both entries.
        for (int j = values.Count - 1; j >= 0; j--)
        {
            bottomValues.Add(values[j]);
            if (j <= values.Count - topNValues)
            {
                break;
            }
        }
        // Reversal restores descending order, so the first bottom value is the largest of the
        // smallest counts.
        bottomValues.Reverse();

        bottomFirstValue = bottomValues.First().Value;
        scale = bottomFirstValue * ConstantLookup.GetDouble(7);
        // Bottom bars are numbered downward from the count taken, matching the top chart's scheme.
        int position = bottomValues.Count;
        foreach (KeyValuePair<string, long> bottomValue in bottomValues)
        {
            KeyValuePair<string, long> entry = bottomValue;

            Panel barPanel = new Panel();
            barPanel.BackColor = Color.White;
            barPanel.Dock = DockStyle.Left;
            barPanel.Width = barWidth;
            barPanel.Tag = position;
            barPanel.MouseEnter += delegate(object sender, EventArgs e)
            {
                Control control = sender as Control;
                control.BackColor = Color.Gainsboro;
                positionLabel.Text = control.Tag.ToString() + StringTable.fi(49711);
                valueTextBox.Text = entry.Key;
                countLabel.Text = entry.Value.ToString();
            };
            barPanel.MouseLeave += delegate(object sender, EventArgs e)
            {
                (sender as Control).BackColor = Color.White;
            };
            bottomValuesPanel.Controls.Add(barPanel);

            Panel bar = new Panel();
            bar.Width = barWidth;
            bar.Height = Convert.ToInt32(barPanel.Height * (entry.Value / scale));
            bar.BackColor = Color.Teal;
            bar.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
            bar.Top = topValuesPanel.Height - bar.Height;
            bar.MouseEnter += delegate(object sender, EventArgs e)
            {
                Control control = sender as Control;
                valueTextBox.Text = entry.Key;
                control.Parent.BackColor = Color.Gainsboro;
                countLabel.Text = entry.Value.ToString();
                positionLabel.Text = control.Parent.Tag.ToString() + StringTable.fi(49705);
            };
            bar.MouseLeave += delegate(object sender, EventArgs e)
            {
                (sender as Control).Parent.BackColor = Color.White;
            };

            Panel spacer = new Panel();
            spacer.Width = spacerWidth;
            spacer.Dock = DockStyle.Left;
            bottomValuesPanel.Controls.Add(spacer);

            string toolTipText = string.Format(StringTable.fi(49269), entry.Key, entry.Value);
            toolTip.SetToolTip(barPanel, toolTipText);
            toolTip.SetToolTip(bar, toolTipText);
            barPanel.Controls.Add(bar);
            bottomLastValue = entry.Value;
            position -= 1;
        }

        bottomValuesRadioButton.Tag = bottomValues.Count;
        // The labels start with the top chart's figures, whichever chart is visible.
        firstValueLabel.Text = topFirstValue.ToString();
        lastValueLabel.Text = topLastValue.ToString();
    }

    /// <summary>
    /// Shows one chart panel and hides the other, then shows that chart's first and last counts and
    /// bar count. It also clears the hover readouts, which could otherwise still describe a bar in
    /// the now-hidden panel.
    /// </summary>
    private void ShowTopValues(bool showTop)
    {
        topValuesPanel.Visible = showTop;
        bottomValuesPanel.Visible = !showTop;
        firstValueLabel.Text = showTop ? topFirstValue.ToString() : bottomFirstValue.ToString();
        lastValueLabel.Text = showTop ? topLastValue.ToString() : bottomLastValue.ToString();
        valueCountLabel.Text = string.Concat(StringTable.fi(49173), showTop ? topValuesRadioButton.Tag.ToString() : bottomValuesRadioButton.Tag.ToString());
        countLabel.Text = string.Empty;
        positionLabel.Text = string.Empty;
        valueTextBox.Text = string.Empty;
    }

    private void topValuesRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        ShowTopValues(true);
    }

    private void bottomValuesRadioButton_CheckedChanged(object sender, EventArgs e)
    {
        ShowTopValues(false);
    }

    /// <summary>
    /// Raises SettingsChanged before resizing, then expands when checked and collapses when
    /// cleared.
    /// </summary>
    private void headerCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        SettingsChanged.Invoke(this, e);
        Size = (sender as CheckBox).Checked ? expandedSize : collapsedSize;
    }

    private void copyButton_Click(object sender, EventArgs e)
    {
        Clipboard.SetText(clipboardText);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the child controls with layout suspended while properties are set. topValuesPanel
    /// and bottomValuesPanel share one location and size, so ShowTopValues can swap them by
    /// visibility alone.
    /// </summary>
    private void InitializeComponent()
    {
        capacityLabel = new Label();
        percentLabel = new Label();
        detailsLabel = new Label();
        usageBarPanel = new Panel();
        usageFillPanel = new Panel();
        topValuesPanel = new Panel();
        detailsPanel = new Panel();
        bottomValuesRadioButton = new RadioButton();
        topValuesRadioButton = new RadioButton();
        chartPanel = new Panel();
        lowerLinePanel = new Panel();
        upperLinePanel = new Panel();
        positionLabel = new Label();
        valueTextBox = new TextBox();
        countLabel = new Label();
        bottomValuesPanel = new Panel();
        valueCountLabel = new Label();
        lastValueLabel = new Label();
        firstValueLabel = new Label();
        summaryPanel = new Panel();
        headerCheckBox = new CheckBox();
        colorPanel = new Panel();
        copyButton = new Button();
        usageBarPanel.SuspendLayout();
        chartPanel.SuspendLayout();
        summaryPanel.SuspendLayout();
        SuspendLayout();
        //
        // capacityLabel
        //
        capacityLabel.Anchor = AnchorStyles.Top;
        capacityLabel.AutoSize = true;
        capacityLabel.Location = new Point(ConstantLookup.GetInt(245), 2);
        capacityLabel.Name = StringTable.fi(49180);
        capacityLabel.Size = new Size(ConstantLookup.GetInt(382), ConstantLookup.GetInt(28));
        capacityLabel.TabIndex = ConstantLookup.GetInt(32);
        capacityLabel.Text = StringTable.fi(49184);
        //
        // percentLabel
        //
        percentLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        percentLabel.AutoSize = true;
        percentLabel.Location = new Point(ConstantLookup.GetInt(499), ConstantLookup.GetInt(60));
        percentLabel.Name = StringTable.fi(49207);
        percentLabel.Size = new Size(ConstantLookup.GetInt(51), ConstantLookup.GetInt(28));
        percentLabel.TabIndex = ConstantLookup.GetInt(77);
        percentLabel.Text = StringTable.fi(49210);
        //
        // detailsLabel
        //
        detailsLabel.AutoSize = true;
        detailsLabel.Location = new Point(2, ConstantLookup.GetInt(60));
        detailsLabel.Name = StringTable.fi(49613);
        detailsLabel.Size = new Size(ConstantLookup.GetInt(451), ConstantLookup.GetInt(28));
        detailsLabel.TabIndex = ConstantLookup.GetInt(44);
        detailsLabel.Text = StringTable.fi(49629);
        //
        // usageBarPanel
        //
        usageBarPanel.BackColor = Color.Teal;
        usageBarPanel.BorderStyle = BorderStyle.FixedSingle;
        usageBarPanel.Controls.Add(usageFillPanel);
        usageBarPanel.Location = new Point(ConstantLookup.GetInt(41), ConstantLookup.GetInt(73));
        usageBarPanel.Name = StringTable.fi(49654);
        usageBarPanel.Size = new Size(ConstantLookup.GetInt(417), 4);
        usageBarPanel.TabIndex = 2;
        //
        // usageFillPanel
        //
        usageFillPanel.BackColor = Color.PaleTurquoise;
        usageFillPanel.Dock = DockStyle.Right;
        usageFillPanel.Location = new Point(ConstantLookup.GetInt(427), 0);
        usageFillPanel.Name = StringTable.fi(49542);
        usageFillPanel.Size = new Size(ConstantLookup.GetInt(253), 2);
        usageFillPanel.TabIndex = 0;
        //
        // topValuesPanel
        //
        topValuesPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        topValuesPanel.BackColor = SystemColors.Control;
        topValuesPanel.BorderStyle = BorderStyle.FixedSingle;
        topValuesPanel.Location = new Point(5, ConstantLookup.GetInt(84));
        topValuesPanel.Name = StringTable.fi(49557);
        topValuesPanel.Size = new Size(ConstantLookup.GetInt(500), ConstantLookup.GetInt(170));
        topValuesPanel.TabIndex = ConstantLookup.GetInt(115);
        //
        // detailsPanel
        //
        detailsPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        detailsPanel.BackColor = SystemColors.Control;
        detailsPanel.Location = new Point(ConstantLookup.GetInt(30), ConstantLookup.GetInt(117));
        detailsPanel.Name = StringTable.fi(49573);
        detailsPanel.Size = new Size(ConstantLookup.GetInt(330), ConstantLookup.GetInt(145));
        detailsPanel.TabIndex = ConstantLookup.GetInt(501);
        //
        // bottomValuesRadioButton
        //
        bottomValuesRadioButton.AutoSize = true;
        bottomValuesRadioButton.Location = new Point(ConstantLookup.GetInt(283), 3);
        bottomValuesRadioButton.Name = StringTable.fi(49580);
        bottomValuesRadioButton.Size = new Size(ConstantLookup.GetInt(449), ConstantLookup.GetInt(73));
        bottomValuesRadioButton.TabIndex = ConstantLookup.GetInt(217);
        bottomValuesRadioButton.TabStop = true;
        bottomValuesRadioButton.Text = StringTable.fi(49596);
        bottomValuesRadioButton.UseVisualStyleBackColor = true;
        bottomValuesRadioButton.CheckedChanged += new EventHandler(bottomValuesRadioButton_CheckedChanged);
        //
        // topValuesRadioButton
        //
        topValuesRadioButton.AutoSize = true;
        topValuesRadioButton.Location = new Point(ConstantLookup.GetInt(30), 3);
        topValuesRadioButton.Name = StringTable.fi(49495);
        topValuesRadioButton.Size = new Size(ConstantLookup.GetInt(449), ConstantLookup.GetInt(73));
        topValuesRadioButton.TabIndex = ConstantLookup.GetInt(376);
        topValuesRadioButton.TabStop = true;
        topValuesRadioButton.Text = StringTable.fi(49508);
        topValuesRadioButton.UseVisualStyleBackColor = true;
        topValuesRadioButton.CheckedChanged += new EventHandler(topValuesRadioButton_CheckedChanged);
        //
        // chartPanel
        //
        chartPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        chartPanel.BackColor = SystemColors.Control;
        chartPanel.BorderStyle = BorderStyle.FixedSingle;
        chartPanel.Controls.Add(lowerLinePanel);
        chartPanel.Controls.Add(upperLinePanel);
        chartPanel.Controls.Add(positionLabel);
        chartPanel.Controls.Add(valueTextBox);
        chartPanel.Controls.Add(countLabel);
        chartPanel.Controls.Add(topValuesPanel);
        chartPanel.Controls.Add(bottomValuesPanel);
        chartPanel.Controls.Add(valueCountLabel);
        chartPanel.Controls.Add(topValuesRadioButton);
        chartPanel.Controls.Add(lastValueLabel);
        chartPanel.Controls.Add(bottomValuesRadioButton);
        chartPanel.Controls.Add(firstValueLabel);
        chartPanel.Location = new Point(ConstantLookup.GetInt(30), ConstantLookup.GetInt(267));
        chartPanel.Name = StringTable.fi(49532);
        chartPanel.Size = new Size(ConstantLookup.GetInt(330), ConstantLookup.GetInt(201));
        chartPanel.TabIndex = ConstantLookup.GetInt(501);
        //
        // lowerLinePanel
        //
        lowerLinePanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        lowerLinePanel.BorderStyle = BorderStyle.FixedSingle;
        lowerLinePanel.Location = new Point(ConstantLookup.GetInt(499), ConstantLookup.GetInt(205));
        lowerLinePanel.Name = StringTable.fi(49420);
        lowerLinePanel.RightToLeft = RightToLeft.No;
        lowerLinePanel.Size = new Size(ConstantLookup.GetInt(54), 1);
        lowerLinePanel.TabIndex = ConstantLookup.GetInt(275);
        //
        // upperLinePanel
        //
        upperLinePanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        upperLinePanel.BorderStyle = BorderStyle.FixedSingle;
        upperLinePanel.Location = new Point(ConstantLookup.GetInt(499), ConstantLookup.GetInt(84));
        upperLinePanel.Name = StringTable.fi(49427);
        upperLinePanel.Size = new Size(ConstantLookup.GetInt(54), 1);
        upperLinePanel.TabIndex = ConstantLookup.GetInt(190);
        //
        // positionLabel
        //
        positionLabel.Location = new Point(ConstantLookup.GetInt(41), ConstantLookup.GetInt(175));
        positionLabel.Name = StringTable.fi(49446);
        positionLabel.Size = new Size(ConstantLookup.GetInt(39), ConstantLookup.GetInt(28));
        positionLabel.TabIndex = ConstantLookup.GetInt(238);
        positionLabel.TextAlign = (ContentAlignment)ConstantLookup.GetInt(27);
        //
        // valueTextBox
        //
        valueTextBox.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        valueTextBox.BorderStyle = BorderStyle.None;
        valueTextBox.Location = new Point(ConstantLookup.GetInt(174), ConstantLookup.GetInt(175));
        valueTextBox.Name = StringTable.fi(49462);
        valueTextBox.ReadOnly = true;
        valueTextBox.Size = new Size(ConstantLookup.GetInt(107), ConstantLookup.GetInt(28));
        valueTextBox.TabIndex = 0;
        valueTextBox.TextAlign = HorizontalAlignment.Center;
        //
        // countLabel
        //
        countLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        countLabel.BackColor = Color.White;
        countLabel.BorderStyle = BorderStyle.FixedSingle;
        countLabel.Location = new Point(ConstantLookup.GetInt(502), ConstantLookup.GetInt(205));
        countLabel.Name = StringTable.fi(49862);
        countLabel.Padding = new Padding(3, 0, 0, 0);
        countLabel.Size = new Size(ConstantLookup.GetInt(282), ConstantLookup.GetInt(89));
        countLabel.TabIndex = ConstantLookup.GetInt(117);
        countLabel.TextAlign = (ContentAlignment)ConstantLookup.GetInt(27);
        //
        // bottomValuesPanel
        //
        bottomValuesPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        bottomValuesPanel.BackColor = SystemColors.Control;
        bottomValuesPanel.BorderStyle = BorderStyle.FixedSingle;
        bottomValuesPanel.Location = new Point(5, ConstantLookup.GetInt(84));
        bottomValuesPanel.Name = StringTable.fi(49878);
        bottomValuesPanel.Size = new Size(ConstantLookup.GetInt(500), ConstantLookup.GetInt(170));
        bottomValuesPanel.TabIndex = ConstantLookup.GetInt(501);
        //
        // valueCountLabel
        //
        valueCountLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        valueCountLabel.Location = new Point(ConstantLookup.GetInt(503), 5);
        valueCountLabel.Name = StringTable.fi(49889);
        valueCountLabel.Size = new Size(ConstantLookup.GetInt(55), ConstantLookup.GetInt(28));
        valueCountLabel.TabIndex = ConstantLookup.GetInt(113);
        valueCountLabel.Text = StringTable.fi(49909);
        valueCountLabel.TextAlign = (ContentAlignment)ConstantLookup.GetInt(43);
        //
        // lastValueLabel
        //
        lastValueLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        lastValueLabel.AutoSize = true;
        lastValueLabel.Location = new Point(ConstantLookup.GetInt(346), ConstantLookup.GetInt(66));
        lastValueLabel.Name = StringTable.fi(49919);
        lastValueLabel.Size = new Size(ConstantLookup.GetInt(46), ConstantLookup.GetInt(28));
        lastValueLabel.TabIndex = ConstantLookup.GetInt(340);
        lastValueLabel.Text = StringTable.fi(49800);
        //
        // firstValueLabel
        //
        firstValueLabel.Anchor = (AnchorStyles)ConstantLookup.GetInt(49);
        firstValueLabel.AutoSize = true;
        firstValueLabel.Location = new Point(ConstantLookup.GetInt(346), ConstantLookup.GetInt(110));
        firstValueLabel.Name = StringTable.fi(49811);
        firstValueLabel.Size = new Size(ConstantLookup.GetInt(290), ConstantLookup.GetInt(28));
        firstValueLabel.TabIndex = ConstantLookup.GetInt(37);
        firstValueLabel.Text = StringTable.fi(49836);
        //
        // summaryPanel
        //
        summaryPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        summaryPanel.BackColor = SystemColors.Control;
        summaryPanel.BorderStyle = BorderStyle.FixedSingle;
        summaryPanel.Controls.Add(usageBarPanel);
        summaryPanel.Controls.Add(detailsLabel);
        summaryPanel.Controls.Add(percentLabel);
        summaryPanel.Controls.Add(capacityLabel);
        summaryPanel.Location = new Point(ConstantLookup.GetInt(30), ConstantLookup.GetInt(110));
        summaryPanel.Name = StringTable.fi(49847);
        summaryPanel.Size = new Size(ConstantLookup.GetInt(330), ConstantLookup.GetInt(122));
        summaryPanel.TabIndex = ConstantLookup.GetInt(501);
        //
        // headerCheckBox
        //
        headerCheckBox.Anchor = (AnchorStyles)ConstantLookup.GetInt(28);
        headerCheckBox.AutoEllipsis = true;
        headerCheckBox.BackColor = Color.Gainsboro;
        headerCheckBox.Font = new Font(StringTable.fi(49849), ConstantLookup.GetFloat(15), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        headerCheckBox.ForeColor = Color.Black;
        headerCheckBox.Location = new Point(5, 0);
        headerCheckBox.Name = StringTable.fi(49748);
        headerCheckBox.Padding = new Padding(3, 0, 0, 0);
        headerCheckBox.Size = new Size(ConstantLookup.GetInt(398), ConstantLookup.GetInt(39));
        headerCheckBox.TabIndex = 0;
        headerCheckBox.Text = StringTable.fi(49753);
        headerCheckBox.UseVisualStyleBackColor = false;
        headerCheckBox.CheckedChanged += new EventHandler(headerCheckBox_CheckedChanged);
        //
        // colorPanel
        //
        colorPanel.BackColor = Color.White;
        colorPanel.Location = new Point(0, 0);
        colorPanel.Name = StringTable.fi(49770);
        colorPanel.Size = new Size(4, ConstantLookup.GetInt(53));
        colorPanel.TabIndex = ConstantLookup.GetInt(125);
        //
        // copyButton
        //
        copyButton.BackgroundImage = Resources.GetBitmap04();
        copyButton.FlatAppearance.BorderSize = 0;
        copyButton.FlatStyle = FlatStyle.Flat;
        copyButton.Location = new Point(ConstantLookup.GetInt(180), 4);
        copyButton.Name = StringTable.fi(49784);
        copyButton.Size = new Size(ConstantLookup.GetInt(27), ConstantLookup.GetInt(27));
        copyButton.TabIndex = ConstantLookup.GetInt(491);
        copyButton.UseVisualStyleBackColor = true;
        copyButton.Click += new EventHandler(copyButton_Click);
        //
        // TopNSettingsControl
        //
        BackColor = Color.Gainsboro;
        BorderStyle = BorderStyle.FixedSingle;
        Controls.Add(copyButton);
        Controls.Add(colorPanel);
        Controls.Add(summaryPanel);
        Controls.Add(headerCheckBox);
        Controls.Add(chartPanel);
        Controls.Add(detailsPanel);
        Margin = new Padding(ConstantLookup.GetInt(42), ConstantLookup.GetInt(42), 0, ConstantLookup.GetInt(42));
        Name = StringTable.fi(49664);
        Size = new Size(ConstantLookup.GetInt(504), ConstantLookup.GetInt(470));
        usageBarPanel.ResumeLayout(false);
        chartPanel.ResumeLayout(false);
        chartPanel.PerformLayout();
        summaryPanel.ResumeLayout(false);
        summaryPanel.PerformLayout();
        ResumeLayout(false);
    }
}
