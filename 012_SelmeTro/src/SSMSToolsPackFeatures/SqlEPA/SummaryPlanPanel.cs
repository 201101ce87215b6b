/*
 * Shows a vertical strip of execution-plan thumbnails, with a count label and a zoom slider above
 * it. The thumbnails are filtered and ordered by a dictionary of client profiles keyed by page
 * number. SetRows and the slider's value-changed event both lead to CreateSummaryStatements. That
 * method hides every thumbnail, clears the scroll panel and re-adds the matching ones, sorted by
 * highest profile scale. The entry under key -1 becomes a summary header at the top. After each
 * rebuild, the control widens by a scrollbar width when the stacked content overflows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed partial class ChartPanel : UserControl
{
    /// <summary>
    /// Every thumbnail given to the constructor, copied into a list; the panel only ever shows a
    /// subset of these.
    /// </summary>
    private readonly List<SelmeTroPageThumbnail> Statements;
    private ZoomPreviewControl _summaryHeader;
    /// <summary>
    /// The last dictionary rendered, kept so a slider event with count 3 can re-filter it at a new
    /// threshold.
    /// </summary>
    private IDictionary<long, IList<ClientProfile>> _statementSummary;
    private int _contentWidth;

    /// <summary>
    /// Bottom edge of the last control placed in the panel; AdjustContentWidth uses it to decide
    /// whether a scrollbar is needed.
    /// </summary>
    private int _contentBottom;

    private int _statementCount;
    /// <summary>
    /// A fraction, not a percentage: a setting of 75 becomes 0.75.
    /// </summary>
    private double sliderValue;
    private IContainer components;
    private Panel HeaderPanel;
    private ToolTip Header;
    private SelmeTroImageViewer OverviewButton;
    private Label NumberStatementsLabel;

    internal ChartPanel(IEnumerable<SelmeTroPageThumbnail> statements)
    {
        InitializeComponent();
        Statements = statements.ToList<SelmeTroPageThumbnail>();
        _statementCount = Statements.Count;
        _statementSummary = new Dictionary<long, IList<ClientProfile>>();
        _summaryHeader = new ZoomPreviewControl();
        _summaryHeader.Location = new Point(3, 3);
        sliderValue = EPACustomSettings.Instance().SliderStartingPercentage / 100.0;
        // Taken after the designer size is applied, so this is the base width without a scrollbar.
        _contentWidth = Width;
        base.Dock = DockStyle.Left;
        OverviewButton.AddValueChanged(new EventHandler<SampleEventArgs>(OverviewButtonClick));
    }

    private void OverviewButtonClick(object sender, SampleEventArgs e)
    {
        // The event's count selects the action: 1 stores the slider value and recolours, 2 applies
        // the primary summary, 3 rebuilds the list at the new threshold; any other count only
        // refreshes the label.
        if (e.GetCount() == 2)
        {
            ShowPrimarySummary(e.GetValue());
        }
        else if (e.GetCount() == 1)
        {
            SetOverviewStatementsColor(e.GetValue());
        }
        else if (e.GetCount() == 3)
        {
            ClickStatement(e.GetValue());
        }
        UpdateStatementLabel();
    }

    private void UpdateStatementLabel()
    {
        // Counts only thumbnails currently in the panel, which is what is left after the score
        // filter.
        int count2 = HeaderPanel.Controls.OfType<SelmeTroPageThumbnail>().Count();

        // For example, 4 thumbnails shown out of 12 gives "4 of 12".
        NumberStatementsLabel.Text = count2 + " of " + _statementCount;
        ToolTip header = Header;
        Label numberStatementsLabel = NumberStatementsLabel;
        string[] obj = new string[5]
        {
            "# of Executions Plans Allocated to Row\r\n",
            count2.ToString(),
            "/",
            _statementCount.ToString(),
            "\r\n"
        };
        header.SetToolTip(numberStatementsLabel, string.Concat(obj));
    }

    /// <summary>
    /// Threshold 0.0 so the score filter hides as little as possible on a fresh data set.
    /// </summary>
    internal void SetRows(IDictionary<long, IList<ClientProfile>> rows)
    {
        ClearSelections();
        CreateSummaryStatements(0.0, rows);
        UpdateStatementLabel();
    }

    internal void ClearSelections()
    {
        Statements.ForEach(delegate (SelmeTroPageThumbnail statement) { statement.ResetFooterColor(); });
    }

    internal void RefreshItem(SelmeTroPageThumbnail statement)
    {
        statement.UpdateFooterColor();
    }

    private void SetOverviewStatementsColor(double color)
    {
        sliderValue = color;
        ApplySecondarySummary(color, _secondarySummary);
    }

    private void ShowPrimarySummary(double a)
    {
        ApplyPrimarySummary(a, _primarySummary);
    }

    private void ClickStatement(double a)
    {
        CreateSummaryStatements(a, _statementSummary);
    }

    /// <summary>
    /// a is the minimum score a thumbnail needs to be shown.
    /// </summary>
    private void CreateSummaryStatements(double a, IDictionary<long, IList<ClientProfile>> summarteStatements)
    {
        if (summarteStatements == null)
        {
            throw new ArgumentNullException(nameof(summarteStatements));
        }
        // Keeps thumbnails whose page number has an entry and sorts them by their highest scale.
        // For example, page A with scales 0.4 and 0.9 comes before page B with 0.7.
        IOrderedEnumerable<Joint<SelmeTroPageThumbnail, IList<ClientProfile>>> list = Statements
            .Where((SelmeTroPageThumbnail s) => summarteStatements.ContainsKey(s.GetPageNumber()))
            .Select((SelmeTroPageThumbnail s) => new Joint<SelmeTroPageThumbnail, IList<ClientProfile>>(s, summarteStatements[s.GetPageNumber()]))
            .OrderByDescending((Joint<SelmeTroPageThumbnail, IList<ClientProfile>> st) => st.Second().Max((ClientProfile s) => s.GetScale()));
        int num = list.Count();
        // Thumbnails are hidden and removed from the panel, but stay in Statements for later
        // rebuilds.
        Statements.ForEach(delegate (SelmeTroPageThumbnail obj) { obj.Visible = false; });
        _summaryHeader.Visible = false;
        _statementSummary = summarteStatements;
        HeaderPanel.Controls.Clear();
        OverviewButton.SetDisplayMode(3);
        OverviewButton.ApplyZoom(a);
        // With nothing to list, only the header is shown, in its inactive image state and with an
        // empty tooltip.
        if (summarteStatements.Count == 0 || num == 0)
        {
            _summaryHeader.SetImageState(false);
            _summaryHeader.Visible = true;
            _summaryHeader.SetTooltipText("");
            HeaderPanel.Controls.Add(_summaryHeader);
            return;
        }
        Point location = new Point(3, 3);
        // The -1 entry holds profiles not tied to one page; it feeds the summary header.
        IList<ClientProfile> ungrouped = summarteStatements[-1L];
        if (ungrouped.Count > 0)
        {
            _summaryHeader.SetImageState(true);
            _summaryHeader.SetTooltipText("10 most expensive execution plans with the same plan characteristics" + Environment.NewLine + Environment.NewLine + ToolTipItemsContent(ungrouped));
            _summaryHeader.SetZoom(ungrouped.Max((ClientProfile s) => s.GetScale()));
            _summaryHeader.Visible = true;
            HeaderPanel.Controls.Add(_summaryHeader);
            _contentBottom = _summaryHeader.Bottom;
            // Thumbnails start 7 pixels below the header.
            location = new Point(3, _summaryHeader.Bottom + 7);
        }
        foreach (Joint<SelmeTroPageThumbnail, IList<ClientProfile>> st in list)
        {
            SelmeTroPageThumbnail statement = st.First();
            IList<ClientProfile> statementSummary = st.Second();
            statement.UpdateScoreAndIndex(statementSummary.Max((ClientProfile s) => s.GetScale()), 3);
            // Thumbnails whose score is below the threshold stay hidden and out of the panel.
            if (!(statement.GetScore() < a))
            {
                statement.SetTooltipText(ValueFormatter.FormatValue(statement.GetScore()) + "");
                statement.Items = statementSummary;
                statement.Visible = true;
                HeaderPanel.Controls.Add(statement);
                statement.Location = location;
                // Stacks each thumbnail 3 pixels below the previous one.
                location.Y = statement.Bottom + 3;
                _contentBottom = statement.Bottom;
            }
        }
        AdjustContentWidth();
        Refresh();
    }

    /// <summary>
    /// Builds one block per profile, highest scale first: the scale as a percentage in parentheses,
    /// then the label, then the host, then an underline and a blank line. For example, scale 0.25
    /// gives "( 25 )".
    /// </summary>
    private string ToolTipItemsContent(IList<ClientProfile> list)
    {
        string[] obj = new string[10]
        {
            "( {0} )",
            Environment.NewLine,
            "{1}",
            Environment.NewLine,
            "{2}",
            Environment.NewLine,
            "______________________",
            Environment.NewLine,
            "",
            Environment.NewLine
        };
        string format = string.Concat(obj);
        List<string> lines = new List<string>(list.Count);
        foreach (ClientProfile profile in list.OrderByDescending((ClientProfile o) => o.GetScale()))
        {
            double percent = profile.GetScale() * 100.0;
            lines.Add(string.Format(format, percent.ToString() + "", profile.GetLabel(), profile.GetHost()));
        }
        return string.Join(Environment.NewLine, lines.ToArray());
    }

    private void SummaryPanelStateSizeChanged(object sender, EventArgs e)
    {
        AdjustContentWidth();
    }

    private void AdjustContentWidth()
    {
        bool anyVisible = HeaderPanel.Controls.OfType<SelmeTroPageThumbnail>().Any((SelmeTroPageThumbnail s) => s.Visible);
        // For example, with content bottom 200 and height 220, 250 > 220, so if a thumbnail is
        // visible the width grows by the scrollbar width.
        if ((_contentBottom + 50) > Height & anyVisible)
        {
            base.Width = _contentWidth + SystemInformation.VerticalScrollBarWidth;
        }
        else
        {
            base.Width = _contentWidth;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Also hooks SizeChanged, so the width check reruns whenever the control is resized.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        OverviewButton = new SelmeTroImageViewer();
        HeaderPanel = new Panel();
        Header = new ToolTip(components);
        NumberStatementsLabel = new Label();
        base.SuspendLayout();
        OverviewButton.BackColor = Color.White;
        OverviewButton.Location = new Point(2, 2);
        OverviewButton.Name = "OverviewButton";
        OverviewButton.Size = new Size(100, 8);
        OverviewButton.TabIndex = 0;
        HeaderPanel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        HeaderPanel.AutoScroll = true;
        HeaderPanel.BackColor = Color.Gainsboro;
        HeaderPanel.Location = new Point(2, 87);
        HeaderPanel.Name = "HeaderPanel";
        HeaderPanel.Size = new Size(100, 179);
        HeaderPanel.TabIndex = 0;
        Header.AutoPopDelay = 5000;
        Header.InitialDelay = 100;
        Header.ReshowDelay = 100;
        NumberStatementsLabel.BackColor = Color.Gainsboro;
        NumberStatementsLabel.FlatStyle = FlatStyle.Flat;
        NumberStatementsLabel.Font = new Font("Microsoft Sans Serif", (float)8.25, FontStyle.Bold, GraphicsUnit.Point, 0);
        NumberStatementsLabel.ForeColor = SystemColors.ControlText;
        NumberStatementsLabel.Location = new Point(2, 31);
        NumberStatementsLabel.Name = "NumberStatementsLabel";
        NumberStatementsLabel.Size = new Size(100, 12);
        NumberStatementsLabel.TabIndex = 1;
        NumberStatementsLabel.Text = "Execution Plans";
        NumberStatementsLabel.TextAlign = ContentAlignment.MiddleCenter;
        base.AutoScaleMode = AutoScaleMode.None;
        base.BackColor = Color.White;
        base.Controls.Add(OverviewButton);
        base.Controls.Add(HeaderPanel);
        base.Controls.Add(NumberStatementsLabel);
        base.DoubleBuffered = true;
        base.Name = "SummaryPlanPanel";
        base.Size = new Size(47, 62);
        base.SizeChanged += SummaryPanelStateSizeChanged;
        base.ResumeLayout(false);
    }
}
