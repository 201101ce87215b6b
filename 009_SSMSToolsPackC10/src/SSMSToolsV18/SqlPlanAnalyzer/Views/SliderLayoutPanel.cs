/*
 * Shows a column of query-plan badges, filtered and ordered by operator cost, beneath a slider and
 * a count label. ApplyGroups or a slider change with sample count 3 calls AssembleAndDisplay,
 * which rebuilds the scroll panel from the stored plan-number-to-rows map. Only badges whose score
 * reaches the threshold are placed. The rows under key -1 feed an index-recommendation memo pinned
 * above them. After each rebuild, LabelMemo recounts the placed badges, and
 * AdjustWidthForScrollBar widens the control when the stacked content is taller than the control.
 */
using SSMSToolsPackFeatures.SqlEPA;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class SliderLayoutPanel : UserControl
{
    /// <summary>
    /// Every badge handed to the constructor, in the given order. Rebuilds choose from this list,
    /// not from what the panel currently holds.
    /// </summary>
    private readonly List<ScoreBadge> _queryPlanControls;
    private StatusIndicator _memoLabel;
    /// <summary>
    /// Rows keyed by badge number (GetNumber). Key -1 holds the index-recommendation rows for the
    /// memo label.
    /// </summary>
    private IDictionary<long, IList<SummaryRow>> _queryIdLevelIndexes;
    /// <summary>
    /// Base width without a scroll bar, taken in the constructor from the designer size.
    /// </summary>
    private int _width;
    /// <summary>
    /// Bottom edge of the last control placed, compared with Height to decide whether a scroll bar
    /// needs room.
    /// </summary>
    private int _bottom;
    private int _totalQueryPlansCount;
    private double _sliderCurrentPercentage;
    private IContainer components;
    private Panel _scrollPanel;
    private ToolTip _opQueryPlanNamesTooltip;
    private ValueBar _plansWithOperatorsFilterSlider;
    private Label label1;

    internal SliderLayoutPanel(IEnumerable<ScoreBadge> queryPlanControls)
    {
        InitializeComponent();
        // Copied into a list so the caller's sequence is enumerated only once and the total count
        // stays fixed.
        _queryPlanControls = queryPlanControls.ToList();
        _totalQueryPlansCount = _queryPlanControls.Count;
        _queryIdLevelIndexes = new Dictionary<long, IList<SummaryRow>>();
        _memoLabel = new StatusIndicator();
        _memoLabel.Location = new Point(3, 3);
        // Stored as a fraction: the configured setting is divided by the same table factor that
        // CreateIndexRecommendationMemo multiplies by.
        _sliderCurrentPercentage = EPACustomSettings.Instance().
            SliderStartingPercentage / ResourceTables.DoubleAt(7);
        _width = Width;
        Dock = DockStyle.Left;
        _plansWithOperatorsFilterSlider.AddValueChanged(new EventHandler<SampleEventArgs>(PlansWithOperatorsFilterSliderOnValueChanged));
    }

    private void PlansWithOperatorsFilterSliderOnValueChanged(object _, SampleEventArgs e)
    {
        // Sample count 2 updates the operator-cost view, 1 updates the slider percentage and 3
        // rebuilds with the new threshold. Any other count only refreshes the label.
        if (e.GetSampleCount() == 2)
        {
            UpdateOperatorCostOnControlsVisibility(e.GetRoundedValue());
        }
        else
        {
            if (e.GetSampleCount() == 1)
            {
                UpdateSliderPercentage(e.GetRoundedValue());
            }
            else
            {
                if (e.GetSampleCount() == 3)
                {
                    ReassembleAndDisplay(e.GetRoundedValue());
                }
            }
        }

        LabelMemo();
    }

    private void LabelMemo()
    {
        var itemCount = _scrollPanel.Controls
                            .OfType<ScoreBadge>()
                            .Count();
        // Counts only ScoreBadge controls in the panel. Because each rebuild clears the panel and
        // re-adds only the qualifying badges, this equals the number currently shown.
        label1.Text = itemCount + " of " + _totalQueryPlansCount;

        var itemCountAsString = itemCount.ToString();
        var toolTipContent = "Query Plans With Qualified Operators (" + itemCountAsString +
                             ")" +
                             "\r\n" +
                             "Query Plans With Unqualified Operators (" +
                             _totalQueryPlansCount.ToString() +
                             ")";

        _opQueryPlanNamesTooltip.SetToolTip(label1, "" + toolTipContent);
    }

    internal void ApplyGroups(IDictionary<long, IList<SummaryRow>> queryIdLevelIndexes)
    {
        ResetItems();
        _queryIdLevelIndexes = queryIdLevelIndexes;
        // The starting threshold comes from a table value, not from the slider's current position.
        AssembleAndDisplay(ResourceTables.DoubleAt(3), queryIdLevelIndexes);
        LabelMemo();
    }

    internal void ResetItems()
    {
        _queryPlanControls.ForEach(queryPlanControl => queryPlanControl.ClearHighlight());
    }

    internal void ProcessItem(ScoreBadge queryPlanControl)
    {
        queryPlanControl.UpdateBadgeColor();
    }

    private void UpdateSliderPercentage(double percentageChanged)
    {
        _sliderCurrentPercentage = percentageChanged;
        AssembleSliderView(percentageChanged, _sliderIndexes);
    }

    private void UpdateOperatorCostOnControlsVisibility(double percentageChanged)
    {
        AssembleOperatorCostView(percentageChanged, _operatorCostIndexes);
    }

    private void ReassembleAndDisplay(double threshold)
    {
        AssembleAndDisplay(threshold, _queryIdLevelIndexes);
    }

    private void AssembleAndDisplay(double threshold, IDictionary<long, IList<SummaryRow>> queryIdLevelIndexes)
    {
        if (queryIdLevelIndexes == null)
        {
            throw new ArgumentNullException(StringLookup.fg(15514), StringLookup.fg(15498));
        }

        // This query is deferred. Count() and the later foreach each run the filter and sort, but
        // both see the same map. Badges with no entry in the map are dropped.
        var queryPlanIndexNOpCostsTuple = _queryPlanControls
                                            .Where(queryPlanControl => queryIdLevelIndexes.ContainsKey(queryPlanControl.GetNumber()))
                                            .Select(queryPlanControl => new Link<ScoreBadge, IList<SummaryRow>>(queryPlanControl, queryIdLevelIndexes[queryPlanControl.GetNumber()]))
                                            .OrderByDescending(y => y.GetSecond().Max(d => d.GetAmount()));

        var filteredQueryPlanCount = queryPlanIndexNOpCostsTuple.Count();

        // Everything is hidden and the panel is cleared first, so a badge that fails the threshold
        // does not linger from an earlier rebuild.
        _queryPlanControls.ForEach(x => x.Visible = false);

        _memoLabel.Visible = false;
        _queryIdLevelIndexes = queryIdLevelIndexes;
        _scrollPanel.Controls.Clear();
        _plansWithOperatorsFilterSlider.SetDisplayMode(3);
        _plansWithOperatorsFilterSlider.ApplyValue(threshold);

        // With no groups or no matching plans, the memo label appears alone with image state false
        // and the method returns before width adjustment.
        if (queryIdLevelIndexes.Count == 0 || filteredQueryPlanCount == 0)
        {
            _memoLabel.SetImageState(false);
            _memoLabel.Visible = true;
            _memoLabel.SetTooltipText("Operator cost calculations are displayed below.");
            _scrollPanel.Controls.Add(_memoLabel);
            return;
        }

        var currentTop = new Point(3, 3);

        // A non-empty map must contain key -1; the dictionary indexer throws otherwise.
        IList<SummaryRow> indexList = queryIdLevelIndexes[-1L];
        if (indexList.Count > 0)
        {
            _memoLabel.SetImageState(true);
            _memoLabel.SetTooltipText(string.Concat(StringLookup.fg(15667), Environment.NewLine, Environment.NewLine, CreateIndexRecommendationMemo(indexList)));
            _memoLabel.UpdateValue(indexList.Max(d => d.GetAmount()));
            _memoLabel.Visible = true;
            _scrollPanel.Controls.Add(_memoLabel);
            _bottom = _memoLabel.Bottom;
            // Badges start 7 pixels below the memo label, or at (3,3) when there is no memo.
            currentTop = new Point(3, _memoLabel.Bottom + 7);
        }

        foreach (var control in queryPlanIndexNOpCostsTuple)
        {
            control.GetFirst().SetMetrics(control.GetSecond().Max(d => d.GetAmount()), 3);

            // Written as a negated less-than so that a score equal to the threshold passes. A NaN
            // score also passes.
            if (!(control.GetFirst().GetScore() < threshold))
            {
                control.GetFirst().UpdateTooltip(ValueFormatter.FormatScaled(control.GetFirst().GetScore()) + StringLookup.fg(15639));
                control.GetFirst().Items = control.GetSecond();
                control.GetFirst().Visible = true;
                _scrollPanel.Controls.Add(control.GetFirst());
                control.GetFirst().Location = currentTop;
                // Stacks badges downward with 3-pixel gaps, for example a 40-pixel badge at Y=3
                // puts the next one at Y=46.
                currentTop.Y = control.GetFirst().Bottom + 3;
                _bottom = control.GetFirst().Bottom;
            }
        }

        AdjustWidthForScrollBar();

        Refresh();
    }

    private string CreateIndexRecommendationMemo(IList<SummaryRow> recommendedIndexes)
    {
        var indexFormat = string.Concat(
            StringLookup.fg(15806), Environment.NewLine,
            StringLookup.fg(15790), Environment.NewLine,
            StringLookup.fg(15769), Environment.NewLine,
            StringLookup.fg(15773), Environment.NewLine,
            StringLookup.fg(15751), Environment.NewLine);
        var indexList = new List<string>(recommendedIndexes.Count);
        foreach (var index in recommendedIndexes.OrderByDescending(i => i.GetAmount()))
        {
            // Multiplies by the factor the constructor divides by, turning the stored fraction
            // back into a percentage before "%" is appended.
            var impact = index.GetAmount() * ResourceTables.DoubleAt(7);
            // The lookup format receives the impact, the row text and the row detail as arguments
            // 0, 1 and 2. Rows are listed in descending order of amount.
            indexList.Add(string.Format(indexFormat, impact.ToString() + "%", index.GetText(), index.GetDetail()));
        }

        var finalMemo = string.Join(Environment.NewLine, indexList.ToArray());
        return finalMemo;
    }

    private void OnPanelSizeChanged(object _, EventArgs __)
    {
        AdjustWidthForScrollBar();
    }

    private void AdjustWidthForScrollBar()
    {
        var hasVisibleControls = _scrollPanel
            .Controls.OfType<ScoreBadge>()
            .Any(p => p.Visible);

        // Widens only when content overflows and at least one badge is visible. For example, with
        // _width 200 and a 17-pixel system scroll bar, Width becomes 217.
        if (_bottom + ResourceTables.IntAt(40) > Height && hasVisibleControls)
        {
            Width = _width + SystemInformation.VerticalScrollBarWidth;
        }
        else
        {
            Width = _width;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the child controls with layout suspended, then wires SizeChanged so every resize
    /// re-checks whether room for a scroll bar is needed.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        this._plansWithOperatorsFilterSlider = new ValueBar();
        this._scrollPanel = new Panel();
        this._opQueryPlanNamesTooltip = new ToolTip(this.components);
        this.label1 = new Label();
        this.SuspendLayout();
        this._plansWithOperatorsFilterSlider.BackColor = Color.White;
        this._plansWithOperatorsFilterSlider.Location = new Point(2, 2);
        this._plansWithOperatorsFilterSlider.Name = StringLookup.fg(15844);
        this._plansWithOperatorsFilterSlider.Size = new Size(ResourceTables.IntAt(85), 8);
        this._plansWithOperatorsFilterSlider.TabIndex = 0;
        this._scrollPanel.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
        this._scrollPanel.AutoScroll = true;
        this._scrollPanel.BackColor = Color.Gainsboro;
        this._scrollPanel.Location = new Point(2, ResourceTables.IntAt(211));
        this._scrollPanel.Name = StringLookup.fg(15924);
        this._scrollPanel.Size = new Size(ResourceTables.IntAt(85), ResourceTables.IntAt(152));
        this._scrollPanel.TabIndex = 0;
        this._opQueryPlanNamesTooltip.AutoPopDelay = ResourceTables.IntAt(312);
        this._opQueryPlanNamesTooltip.InitialDelay = ResourceTables.IntAt(57);
        this._opQueryPlanNamesTooltip.ReshowDelay = ResourceTables.IntAt(57);
        this.label1.BackColor = Color.Gainsboro;
        this.label1.FlatStyle = FlatStyle.Flat;
        this.label1.Font = new Font(StringLookup.fg(15757), ResourceTables.FloatAt(2), FontStyle.Bold,
            GraphicsUnit.Point, 238);
        this.label1.ForeColor = SystemColors.ControlText;
        this.label1.Location = new Point(2, ResourceTables.IntAt(21));
        this.label1.Name = StringLookup.fg(15865);
        this.label1.Size = new Size(ResourceTables.IntAt(85), ResourceTables.IntAt(36));
        this.label1.TabIndex = 1;
        this.label1.Text = StringLookup.fg(15820);
        this.label1.TextAlign = (ContentAlignment)ResourceTables.IntAt(32);
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = Color.White;
        this.Controls.Add(this._plansWithOperatorsFilterSlider);
        this.Controls.Add(this._scrollPanel);
        this.Controls.Add(this.label1);
        this.DoubleBuffered = true;
        this.Name = StringLookup.fg(15833);
        this.Size = new Size(ResourceTables.IntAt(212), ResourceTables.IntAt(317));
        this.SizeChanged += this.OnPanelSizeChanged;
        this.ResumeLayout(false);
    }
}
