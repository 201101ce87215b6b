/*
 * A WinForms panel that shows a fixed set of item thumbnail controls as a bar list. Each item is
 * matched to its score list by page number, sorted by its highest score in descending order, and
 * shown only if that score reaches a threshold. The dictionary last passed to UpdateBarSize is
 * kept, so a later slider change can lay out the same data again. Slider changes are routed by the
 * event's precision to a handler, and the count label is refreshed after each one. The bottom of
 * the last placed control is kept in _endHeight, and DisplayWidth uses it to decide whether to
 * widen the panel for a scroll bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

#region Controls

/// <summary>
/// bar graph panel listing the item controls ordered by their highest score
/// </summary>
internal sealed partial class BarChartPanel : UserControl
{
    #region Fields

    /// <summary>
    /// list of item controls that can be shown as bars
    /// </summary>
    private readonly List<ThumbnailControl> _epaTreeNodes;

    /// <summary>
    /// the summary control
    /// </summary>
    private StatusBadge _barGraphSummaryControl;

    /// <summary>
    /// Holds the scores dictionary from the last layout. Group-threshold slider changes lay it out
    /// again.
    /// </summary>
    private IDictionary<long, IList<Item>> _costByIdAndMetricDictionary;
    /// <summary>
    /// Base width taken right after the designer sizes the control. DisplayWidth adds the scroll
    /// bar width to it or resets the width back to it.
    /// </summary>
    private int _controlsWidth;

    /// <summary>
    /// Bottom edge of the last control placed in the bars panel. DisplayWidth compares it with the
    /// panel height.
    /// </summary>
    private int _endHeight;
    /// <summary>
    /// Total number of item controls. It is shown as the denominator in the count label, while the
    /// numerator is the number of bars shown.
    /// </summary>
    private int _statementId;

    private double _startingPercent;

    private IContainer components;
    private Panel _barsPanel;
    private ToolTip _toolTip;
    private ValueSlider _barGraphColorLegend;
    private Label _nodesCountLabel;

    #endregion

    #region Constructor

    internal BarChartPanel(IEnumerable<ThumbnailControl> epaTreeNodes)
    {
        InitializeComponent();
        // ToList takes a snapshot, so the set of item controls is fixed for the life of the panel.
        _epaTreeNodes = epaTreeNodes.ToList();
        _statementId = _epaTreeNodes.Count;
        _costByIdAndMetricDictionary = new Dictionary<long, IList<Item>>();
        _barGraphSummaryControl = new StatusBadge();
        _barGraphSummaryControl.Location = new Point(3, 3);
        // The saved setting is divided by the same looked-up constant that FormatItemsTooltip
        // multiplies scores by when it shows them.
        _startingPercent = SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().SliderStartingPercentage /
                           ConstantLookup.GetDouble(8);
        _controlsWidth = Width;
        Dock = DockStyle.Left;
        InitializeEventHandlers();
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// initializes this control's event handlers
    /// </summary>
    private void InitializeEventHandlers()
    {
        _barGraphColorLegend.AddValueChanged(new EventHandler<ToleranceChangedArgs>(CalculateCostColorEventHandler));
    }

    /// <summary>
    /// event handler for the slider's messages
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="costEventArg"></param>
    private void CalculateCostColorEventHandler(object sender, ToleranceChangedArgs costEventArg)
    {
        // Precision 2 applies the primary threshold, 1 sets the starting percent, and 3 lays out
        // the stored dictionary again. Any other value only refreshes the label.
        if (costEventArg.GetPrecision() == 2)
        {
            ApplyPrimaryThreshold(costEventArg.GetTolerance());
        }
        else if (costEventArg.GetPrecision() == 1)
        {
            SetStartingPercent(costEventArg.GetTolerance());
        }
        else if (costEventArg.GetPrecision() == 3)
        {
            ApplyGroupThreshold(costEventArg.GetTolerance());
        }
        ChangeLabelText();
    }

    /// <summary>
    /// keeps a record of the scores for each item by its page number and shows the bars
    /// </summary>
    /// <param name="statementOperatorCosts">scores by page number</param>
    internal void SetItemGroups(IDictionary<long, IList<Item>> statementOperatorCosts)
    {
        // Footer colors are reset before the layout. The layout then uses a looked-up default
        // threshold, not the slider's current value.
        HideItems();
        UpdateBarSize(ConstantLookup.GetDouble(2), statementOperatorCosts);
        ChangeLabelText();
    }

    /// <summary>
    /// resets the footer color of every item
    /// </summary>
    internal void HideItems()
    {
        _epaTreeNodes.ForEach(node => node.ResetFooterColor());
    }

    /// <summary>
    /// colors the item according to its score
    /// </summary>
    /// <param name="item">the item control</param>
    internal void ShowItem(ThumbnailControl item)
    {
        item.ApplyScoreColor();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// updates the label with the number of item controls
    /// </summary>
    private void ChangeLabelText()
    {
        // Counts only the ThumbnailControl children of the bars panel, meaning the items placed by
        // the last layout.
        var controlCount = _barsPanel.Controls.OfType<ThumbnailControl>().Count();
        _nodesCountLabel.Text = string.Concat(controlCount.ToString(), StringTable.GetString(17871),
                                              _statementId.ToString());
        _toolTip.SetToolTip(_nodesCountLabel, string.Concat(StringTable.GetString(17865), controlCount.ToString(),
                                                            StringTable.GetString(17872), _statementId.ToString(),
                                                            StringTable.GetString(17887)));
    }

    /// <summary>
    /// sets the starting percent value
    /// </summary>
    /// <param name="percent">starting percent</param>
    private void SetStartingPercent(double percent)
    {
        _startingPercent = percent;
        UpdateSecondaryBars(percent, _secondaryGroups);
    }

    private void ApplyPrimaryThreshold(double percent)
    {
        UpdatePrimaryBars(percent, _primaryGroups);
    }

    /// <summary>
    /// Text no longer than the looked-up limit is returned unchanged. Longer text is cut to a
    /// looked-up prefix length, and a suffix from the string table is appended.
    /// </summary>
    private string AbbreviateText(string text)
    {
        if (text.Length <= ConstantLookup.GetInt(58))
        {
            return text;
        }
        return string.Concat(text.Substring(0, ConstantLookup.GetInt(262)), StringTable.GetString(17760));
    }

    private void ApplyGroupThreshold(double percent)
    {
        UpdateBarSize(percent, _costByIdAndMetricDictionary);
    }

    /// <summary>
    /// lays out the bars of the items whose highest score reaches the threshold
    /// </summary>
    /// <param name="metricValue">the threshold</param>
    /// <param name="statementOperatorCosts">scores by page number</param>
    private void UpdateBarSize(double metricValue, IDictionary<long, IList<Item>> statementOperatorCosts)
    {
        if (statementOperatorCosts == null)
        {
            throw new ArgumentNullException(StringTable.GetString(17775), StringTable.GetString(17791));
        }

        // This is a lazy query. Count() runs it once, and the foreach runs it again, sorting again
        // and creating new Ring pairs each time. Nodes whose page number is not a key are dropped.
        var orderedNodes = _epaTreeNodes
            .Where(node => statementOperatorCosts.ContainsKey(node.GetPageNumber()))
            .Select(node => new Ring<ThumbnailControl, IList<Item>>(node, statementOperatorCosts[node.GetPageNumber()]))
            .OrderByDescending(pair => pair.Second().Max(item => item.GetScore()));
        var nodeCount = orderedNodes.Count();
        _epaTreeNodes.ForEach(node => node.Visible = false);

        _barGraphSummaryControl.Visible = false;
        _costByIdAndMetricDictionary = statementOperatorCosts;
        // Clearing only detaches the controls. They stay in _epaTreeNodes and are re-added below
        // if they pass the threshold.
        _barsPanel.Controls.Clear();
        _barGraphColorLegend.SetMode(3);
        _barGraphColorLegend.SetValueClamped(metricValue);

        // With no data, or no item matching any key, only the inactive summary badge is shown. The
        // method returns before DisplayWidth and Refresh run.
        if (statementOperatorCosts.Count == 0 || nodeCount == 0)
        {
            _barGraphSummaryControl.SetActive(false);
            _barGraphSummaryControl.Visible = true;
            _barGraphSummaryControl.SetToolTipText(StringTable.GetString(17701));
            _barsPanel.Controls.Add(_barGraphSummaryControl);
            return;
        }

        var location = new Point(3, 3);
        // Once data is present, the entry under key -1 is expected to hold the overall items. The
        // indexer throws if that key is absent.
        var totalCosts = statementOperatorCosts[-1L];
        if (totalCosts.Count > 0)
        {
            _barGraphSummaryControl.SetActive(true);
            _barGraphSummaryControl.SetToolTipText(string.Concat(StringTable.GetString(18116), Environment.NewLine,
                                                                 Environment.NewLine, FormatItemsTooltip(totalCosts)));
            _barGraphSummaryControl.ApplyValue(totalCosts.Max(item => item.GetScore()));
            _barGraphSummaryControl.Visible = true;
            _barsPanel.Controls.Add(_barGraphSummaryControl);
            _endHeight = _barGraphSummaryControl.Bottom;
            // Bars start 7 pixels below the summary badge and stack with a 3-pixel gap. For
            // example, a badge bottom of 40 puts the first bar at y=47; if that bar is 20 high,
            // the next goes at y=70.
            location = new Point(3, _barGraphSummaryControl.Bottom + 7);
        }

        foreach (var pair in orderedNodes)
        {
            pair.First().Update(pair.Second().Max(item => item.GetScore()), 3);
            // The score read back after Update is compared with the threshold. A score equal to
            // the threshold is shown.
            if (!(pair.First().GetScore() < metricValue))
            {
                pair.First().SetTooltipText(string.Concat(ScaleFormatter.ToScaledText(pair.First().GetScore()),
                                                          StringTable.GetString(18144)));
                pair.First().Items = pair.Second();
                pair.First().Visible = true;
                _barsPanel.Controls.Add(pair.First());
                pair.First().Location = location;
                location.Y = pair.First().Bottom + 3;
                _endHeight = pair.First().Bottom;
            }
        }

        DisplayWidth();
        Refresh();
    }

    /// <summary>
    /// builds the tooltip text listing the items by descending score
    /// </summary>
    /// <param name="items">the items</param>
    /// <returns>tooltip text</returns>
    private string FormatItemsTooltip(IList<Item> items)
    {
        // Five string-table pieces, each ending in a newline, form one format used with three
        // arguments per item. Joining the entries with another newline leaves a blank line between
        // them.
        var lineFormat = string.Concat(StringTable.GetString(17995), Environment.NewLine,
                                       StringTable.GetString(18011), Environment.NewLine,
                                       StringTable.GetString(18018), Environment.NewLine,
                                       StringTable.GetString(18030), Environment.NewLine,
                                       StringTable.GetString(18032), Environment.NewLine);
        var lines = new List<string>(items.Count);
        foreach (var item in items.OrderByDescending(item => item.GetScore()))
        {
            // Scaled by the same looked-up constant that the constructor divides the starting
            // setting by.
            var percent = item.GetScore() * ConstantLookup.GetDouble(8);
            lines.Add(string.Format(lineFormat, string.Concat(percent.ToString(), StringTable.GetString(18044)),
                                    item.GetText(), item.GetLabel()));
        }
        return string.Join(Environment.NewLine, lines.ToArray());
    }

    private void ControlSizeChangedEventHandler(object sender, EventArgs e)
    {
        DisplayWidth();
    }

    private void DisplayWidth()
    {
        // The panel widens by the scroll bar width only when the bottom of the content plus a
        // looked-up margin exceeds the control height and at least one bar is visible. This leaves
        // room for the scroll bar of the auto-scrolling bars panel.
        var anyVisible = _barsPanel.Controls.OfType<ThumbnailControl>().Any(node => node.Visible);
        if (_endHeight + ConstantLookup.GetInt(47) > this.Height && anyVisible)
        {
            // Setting Width raises SizeChanged, which calls this method again. That second call
            // computes the same width, so no further change follows.
            Width = _controlsWidth + SystemInformation.VerticalScrollBarWidth;
        }
        else
        {
            Width = _controlsWidth;
        }
    }

    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        // The components container owns the tooltip, so disposing the container disposes the
        // tooltip as well.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        _barGraphColorLegend = new ValueSlider();
        _barsPanel = new Panel();
        _toolTip = new ToolTip(components);
        _nodesCountLabel = new Label();
        SuspendLayout();
        // 
        // _barGraphColorLegend
        // 
        _barGraphColorLegend.BackColor = Color.White;
        _barGraphColorLegend.Location = new Point(2, 2);
        _barGraphColorLegend.Name = StringTable.GetString(17980);
        _barGraphColorLegend.Size = new Size(ConstantLookup.GetInt(97), 8);
        _barGraphColorLegend.TabIndex = 0;
        // 
        // _barsPanel
        // 
        _barsPanel.Anchor = (AnchorStyles)ConstantLookup.GetInt(24);
        _barsPanel.AutoScroll = true;
        _barsPanel.BackColor = Color.Gainsboro;
        _barsPanel.Location = new Point(2, ConstantLookup.GetInt(84));
        _barsPanel.Name = StringTable.GetString(17972);
        _barsPanel.Size = new Size(ConstantLookup.GetInt(97), ConstantLookup.GetInt(177));
        _barsPanel.TabIndex = 0;
        // 
        // _toolTip
        // 
        _toolTip.AutoPopDelay = ConstantLookup.GetInt(338);
        _toolTip.InitialDelay = ConstantLookup.GetInt(63);
        _toolTip.ReshowDelay = ConstantLookup.GetInt(63);
        // 
        // _nodesCountLabel
        // 
        _nodesCountLabel.BackColor = Color.Gainsboro;
        _nodesCountLabel.FlatStyle = FlatStyle.Flat;
        _nodesCountLabel.Font = new Font(StringTable.GetString(17941), ConstantLookup.GetFloat(7), FontStyle.Bold,
                                         GraphicsUnit.Point, (byte)ConstantLookup.GetInt(57));
        _nodesCountLabel.ForeColor = SystemColors.ControlText;
        _nodesCountLabel.Location = new Point(2, ConstantLookup.GetInt(28));
        _nodesCountLabel.Name = StringTable.GetString(17945);
        _nodesCountLabel.Size = new Size(ConstantLookup.GetInt(97), ConstantLookup.GetInt(44));
        _nodesCountLabel.TabIndex = 1;
        _nodesCountLabel.Text = StringTable.GetString(17964);
        _nodesCountLabel.TextAlign = (ContentAlignment)ConstantLookup.GetInt(40);
        // 
        // BarChartPanel
        // 
        AutoScaleMode = AutoScaleMode.None;
        BackColor = Color.White;
        Controls.Add(_barGraphColorLegend);
        Controls.Add(_barsPanel);
        Controls.Add(_nodesCountLabel);
        DoubleBuffered = true;
        Name = StringTable.GetString(18046);
        Size = new Size(ConstantLookup.GetInt(236), ConstantLookup.GetInt(342));
        SizeChanged += new EventHandler(ControlSizeChangedEventHandler);
        ResumeLayout(false);
    }

    #endregion
}

#endregion
