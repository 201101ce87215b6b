/*
 * Builds a collapsible WinForms panel that summarizes one result column with a usage bar and
 * totals, a type-specific detail control, and two bar charts of the most and least frequent
 * values. ApplyResult must run first: it sets the header, the color strip and the result whose c
 * value LoadRows then compares with table entries to decide how to read the usage object. LoadRows
 * fills the summary, turns the usage's counts into a string-keyed list sorted from highest to
 * lowest, puts the matching detail control into pnlDetails, and hands the list to PlotRows.
 * PlotRows draws both charts and stores each chart's largest and last-plotted counts in fields
 * that SwitchMode reads when the Top and Bottom radio buttons change. Checking the header raises
 * SettingsChanged and switches between a full and a minimal size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SSMSToolsPackFeatures.GridDataOperations;
using SSMSToolsPackFeatures.Properties;

public class GridTopNPanel : UserControl
{
    #region Private variables

    /// <summary>
    /// One tooltip is shared by the copy button and by every bar; PlotRows sets a "key: count" text
    /// on each bar it creates.
    /// </summary>
    private ToolTip toolTip;
    /// <summary>
    /// Size used while the header is checked; it starts as the designer size and is adjusted by the
    /// height change of the detail controls in ShowMeasurement, ShowThroughput and ShowRange.
    /// </summary>
    private Size fullModeSize;
    private Size minimalModeSize;
    /// <summary>
    /// The top chart's largest count and its last-plotted count, plus the same pair for the bottom
    /// chart; PlotRows sets them and SwitchMode shows them on the max and min labels.
    /// </summary>
    private long topMaxValue;
    private long topMinValue;
    private long bottomMaxValue;
    private long bottomMinValue;
    /// <summary>
    /// Header text plus usage.Describe(), built by LoadRows and put on the clipboard by btnCopy.
    /// </summary>
    private string exportText = "";
    private bool isTopMode;
    private ResultModel currentResult;
    private int visibleCount;

    private System.ComponentModel.IContainer components = null;
    private Label lblTotal;
    private Label lblUsage;
    private Label lblCounts;
    private Panel pnlUsageBar;
    private Panel pnlUsageFill;
    private Panel pnlTopPlot;
    private Panel pnlDetails;
    private RadioButton rbBottom;
    private RadioButton rbTop;
    private Panel pnlPlotContainer;
    private Panel pnlSummary;
    private Panel pnlBottomPlot;
    private Label lblMaxValue;
    private Label lblMinValue;
    private Label lblShownCount;
    private CheckBox chkHeader;
    private TextBox txtValue;
    private Label lblCount;
    private Label lblRank;
    private Panel pnlBottomLine;
    private Panel pnlTopLine;
    private Panel pnlColorStrip;
    private Button btnCopy;

    #endregion Private variables

    //----------------------------------------------------------------------------------------------

    #region Construction and destruction methods

    /// <summary>
    /// Constructor
    /// </summary>
    public GridTopNPanel()
    {
        this.InitializeComponent();

        this.toolTip = new ToolTip();
        this.toolTip.AutoPopDelay = TableAccessor.IntAt(393);
        this.toolTip.InitialDelay = 0;
        this.toolTip.ReshowDelay = 0;
        this.toolTip.SetToolTip(this.btnCopy, "Copy statistics to clipboard");
        // The copy button stays hidden until LoadRows has built the export text.
        this.btnCopy.Visible = false;

        // Captured right after InitializeComponent and before Size is changed, so it holds the
        // designer's full size; reading it after the next line would make the full and minimal
        // sizes equal.
        this.fullModeSize = new Size(this.Width, this.Height);
        this.minimalModeSize = new Size(TableAccessor.IntAt(216), TableAccessor.IntAt(84));
        this.Size = this.minimalModeSize;

        // Both labels show the configured count, so a setting of 10 gives "Top 10" and "Bottom
        // 10".
        this.rbTop.Text = string.Format("Top {0}", GridDataOperationsSettings.Default().TopNValues);
        this.rbBottom.Text = string.Format("Bottom {0}", GridDataOperationsSettings.Default().TopNValues);
        // The tags start at 0 because SwitchMode calls Tag.ToString(); they are set before Checked
        // because checking rbTop can raise CheckedChanged and run SwitchMode at once.
        this.rbTop.Tag = 0;
        this.rbBottom.Tag = 0;
        this.rbTop.Checked = true;
        this.txtValue.Text = "";
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Construction and destruction methods

    //----------------------------------------------------------------------------------------------

    #region Events

    /// <summary>
    /// Raised when the panel is expanded or collapsed.
    /// </summary>
    public event EventHandler SettingsChanged;

    #endregion Events

    #region Properties

    /// <summary>
    /// True when the top values are plotted.
    /// </summary>
    public bool IsTopMode
    {
        get
        {
            return this.isTopMode;
        }
        private set
        {
            this.isTopMode = value;
        }
    }

    /// <summary>
    /// The result this panel shows.
    /// </summary>
    public ResultModel CurrentResult
    {
        get
        {
            return this.currentResult;
        }
        private set
        {
            this.currentResult = value;
        }
    }

    /// <summary>
    /// Number of visible values.
    /// </summary>
    public int VisibleCount
    {
        get
        {
            return this.visibleCount;
        }
        private set
        {
            this.visibleCount = value;
        }
    }

    #endregion Properties

    #region Public methods

    /// <summary>
    /// Sets the header and the color of the panel for the given result.
    /// </summary>
    public void ApplyResult(string columnName, string dataTypeName, int count, ResultModel result)
    {
        // The same c value supplies the strip color as a 32-bit ARGB value here and picks the
        // branch in LoadRows, which reads CurrentResult.c, so this must run before LoadRows.
        this.VisibleCount = count;
        this.CurrentResult = result;
        this.chkHeader.Text = string.Concat(columnName, " (", dataTypeName, ")");
        this.pnlColorStrip.BackColor = Color.FromArgb((int)result.c);
    }

    /// <summary>
    /// Fills the summary, the detail view and the top/bottom plots.
    /// </summary>
    public void LoadRows(ResourceUsage usage)
    {
        this.IsTopMode = true;
        List<KeyValuePair<string, long>> histogramData = null;
        // The summary is filled before the branches, so it still updates when no branch matches;
        // histogramData then stays null and PlotRows only clears the two charts.
        this.ShowUsage(usage);

        // Each branch compares c with a table entry, casts usage to the matching type, turns its
        // Counts keys into strings and sorts by count descending. PlotRows relies on that order to
        // take the first entries as top and the last as bottom.
        if ((int)this.CurrentResult.c == TableAccessor.IntAt(494))
        {
            NumericMeasurement measurement = usage as NumericMeasurement;
            // Numeric keys are formatted with up to four decimals, so 3.14159 becomes "3.1416" and
            // 2.5 stays "2.5".
            histogramData = ((C13Tally<double>)measurement).Counts.Select(histogramKeyValue => new KeyValuePair<string, long>(histogramKeyValue.Key.ToString("0.####"), histogramKeyValue.Value)).OrderByDescending(histogramKeyValue => histogramKeyValue.Value).ToList();
            this.ShowMeasurement(measurement);
        }
        else if ((int)this.CurrentResult.c == TableAccessor.IntAt(495))
        {
            histogramData = (usage as ThroughputReport).Counts.OrderByDescending(histogramKeyValue => histogramKeyValue.Value).ToList();
            this.ShowThroughput(usage as ThroughputReport);
        }
        else if ((int)this.CurrentResult.c == TableAccessor.IntAt(496))
        {
            // Three ValueBin key types are tried in turn; if usage is none of them, histogramData
            // stays null and pnlDetails keeps its previous content.
            if (usage is ValueBin<DateTime>)
            {
                var dateTimeDataContainer = usage as ValueBin<DateTime>;
                histogramData = dateTimeDataContainer.Counts.Select(histogramKeyValue => new KeyValuePair<string, long>(dateTimeDataContainer.FormatKey(histogramKeyValue.Key), histogramKeyValue.Value)).OrderByDescending(histogramKeyValue => histogramKeyValue.Value).ToList();
                this.ShowBin<DateTime>(usage as ValueBin<DateTime>);
            }
            else if (usage is ValueBin<TimeSpan>)
            {
                var timeDataContainer = usage as ValueBin<TimeSpan>;
                histogramData = timeDataContainer.Counts.Select(histogramKeyValue => new KeyValuePair<string, long>(timeDataContainer.FormatKey(histogramKeyValue.Key), histogramKeyValue.Value)).OrderByDescending(histogramKeyValue => histogramKeyValue.Value).ToList();
                this.ShowBin<TimeSpan>(usage as ValueBin<TimeSpan>);
            }
            else if (usage is ValueBin<DateTimeOffset>)
            {
                var dateTimeOffsetDataContainer = usage as ValueBin<DateTimeOffset>;
                histogramData = dateTimeOffsetDataContainer.Counts.Select(histogramKeyValue => new KeyValuePair<string, long>(dateTimeOffsetDataContainer.FormatKey(histogramKeyValue.Key), histogramKeyValue.Value)).OrderByDescending(histogramKeyValue => histogramKeyValue.Value).ToList();
                this.ShowBin<DateTimeOffset>(usage as ValueBin<DateTimeOffset>);
            }
        }
        else if ((int)this.CurrentResult.c == TableAccessor.IntAt(497))
        {
            // The cast through C13Tally<string> reaches Counts, whose keys are already strings, so
            // only the pairs are rebuilt.
            histogramData = ((C13Tally<string>)(usage as MeasurementRange)).Counts.Select(histogramKeyValue => new KeyValuePair<string, long>(histogramKeyValue.Key, histogramKeyValue.Value)).OrderByDescending(histogramKeyValue => histogramKeyValue.Value).ToList();
            this.ShowRange(usage as MeasurementRange);
        }
        else if ((int)this.CurrentResult.c == TableAccessor.IntAt(498))
        {
            histogramData = (usage as C13ObjectSummarizer).Counts.Select(histogramKeyValue => new KeyValuePair<string, long>(histogramKeyValue.Key.ToString(), histogramKeyValue.Value)).OrderByDescending(histogramKeyValue => histogramKeyValue.Value).ToList();
            this.ShowObjects(usage as C13ObjectSummarizer);
        }

        this.PlotRows(histogramData);

        // The export text is the header line, a newline, then the usage's own description.
        this.exportText = string.Concat(this.chkHeader.Text, Environment.NewLine, usage.Describe());
        this.btnCopy.Visible = true;
    }

    #endregion Public methods

    #region Private methods

    /// <summary>
    /// Shows the detail view for numeric values.
    /// </summary>
    private void ShowMeasurement(NumericMeasurement measurement)
    {
        this.pnlDetails.Controls.Clear();
        RangeGauge detailControl = new RangeGauge();
        detailControl.ApplyReading(measurement);
        // pnlDetails is resized to the new control, and the difference is added to fullModeSize so
        // the expanded panel grows or shrinks with it. Example: details 100 high and a 160-high
        // gauge give a delta of 60; a second call with another 160-high gauge adds 0.
        int heightDelta = detailControl.Height - this.pnlDetails.Height;
        this.pnlDetails.Height = detailControl.Height;
        this.fullModeSize.Height += heightDelta;
        this.pnlDetails.Controls.Add(detailControl);
    }

    /// <summary>
    /// Shows the detail view for throughput values.
    /// </summary>
    private void ShowThroughput(ThroughputReport report)
    {
        // Uses the same resize and fullModeSize adjustment as ShowMeasurement.
        this.pnlDetails.Controls.Clear();
        CountDetailPanel detailControl = new CountDetailPanel();
        detailControl.a(report);
        int heightDelta = detailControl.Height - this.pnlDetails.Height;
        this.pnlDetails.Height = detailControl.Height;
        this.fullModeSize.Height += heightDelta;
        this.pnlDetails.Controls.Add(detailControl);
    }

    /// <summary>
    /// Shows the detail view for date and time values.
    /// </summary>
    private void ShowBin<T>(ValueBin<T> bin)
    {
        // Unlike ShowMeasurement, this leaves pnlDetails' height and fullModeSize unchanged.
        this.pnlDetails.Controls.Clear();
        ItemView detailControl = new ItemView();
        detailControl.Populate<T>(bin);
        this.pnlDetails.Controls.Add(detailControl);
    }

    /// <summary>
    /// Shows the detail view for text values.
    /// </summary>
    private void ShowRange(MeasurementRange range)
    {
        this.pnlDetails.Controls.Clear();
        ProgressControl detailControl = new ProgressControl();
        detailControl.ShowStatus(range);
        // Uses the same resize and fullModeSize adjustment as ShowMeasurement.
        int heightDelta = detailControl.Height - this.pnlDetails.Height;
        this.pnlDetails.Height = detailControl.Height;
        this.fullModeSize.Height += heightDelta;
        this.pnlDetails.Controls.Add(detailControl);
    }

    /// <summary>
    /// Shows the detail view for other values.
    /// </summary>
    private void ShowObjects(C13ObjectSummarizer summarizer)
    {
        // Like ShowBin, this leaves pnlDetails' height and fullModeSize unchanged.
        this.pnlDetails.Controls.Clear();
        ValueDisplay detailControl = new ValueDisplay();
        detailControl.UpdateStatus(summarizer);
        this.pnlDetails.Controls.Add(detailControl);
    }

    /// <summary>
    /// Fills the usage bar and the summary labels.
    /// </summary>
    private void ShowUsage(ResourceUsage usage)
    {
        long available = usage.Available;

        if (usage.Capacity > 0)
        {
            // Example: Available 30 and Capacity 120 give a ratio of 0.25, so the fill takes a
            // quarter of the bar width and the label reads "30 (25%)".
            double ratio = available / (usage.Capacity * 1.0);
            this.pnlUsageFill.Width = Convert.ToInt32(this.pnlUsageBar.Width * ratio);
            double percent = ratio * 100.0;
            this.lblUsage.Text = string.Format("{0} ({1}%)", available, percent.ToString("0.##"));
        }
        else
        {
            // A capacity of zero or below skips the division and shows an empty fill.
            this.pnlUsageFill.Width = 0;
            this.lblUsage.Text = "0";
        }

        // This re-aligns the auto-sized label after its text changes width, keeping it 3 pixels
        // from the summary's right edge.
        this.lblUsage.Left = this.pnlSummary.Width - this.lblUsage.Width - 3;

        this.lblCounts.Text = string.Concat(new string[] { "(Used: ", usage.Used.ToString(), ", Reserved: ", usage.Reserved.ToString(), ")" });
        this.lblTotal.Text = "Total: " + usage.Capacity.ToString();
        // Centers the label: a 300-wide summary and a 60-wide label give Left = 120.
        this.lblTotal.Left = (int)(this.pnlSummary.Width / 2.0 - this.lblTotal.Width / 2.0);
    }

    /// <summary>
    /// Plots the top and the bottom values as bars.
    /// </summary>
    private void PlotRows(List<KeyValuePair<string, long>> paramOrderedHistogramData)
    {
        // Both charts are cleared before the empty check, so old bars disappear even when there is
        // nothing new to plot.
        this.pnlTopPlot.Controls.Clear();
        this.pnlBottomPlot.Controls.Clear();

        if (paramOrderedHistogramData == null || paramOrderedHistogramData.Count == 0)
        {
            return;
        }

        int topN = GridDataOperationsSettings.Default().TopNValues;
        int ibarWidth = TableAccessor.IntAt(42);
        int iHistogramMargin = 2;

        #region Top values

        // The list is sorted descending, so the first count is the largest and every top bar's
        // height is scaled against it.
        this.topMaxValue = paramOrderedHistogramData.First().Value;
        double rectangleHeight = this.topMaxValue * 1.0;
        // Tags count down from min(count, topN). With 10 entries and topN 3, entries 0, 1 and 2
        // get ranks 3, 2 and 1.
        int rank = Math.Min(paramOrderedHistogramData.Count, topN);

        for (int i = 0; i < paramOrderedHistogramData.Count; i++)
        {
            if (i >= topN)
            {
                break;
            }

            // Declared inside the loop body so each hover handler captures its own entry.
            KeyValuePair<string, long> jParamHistogram = paramOrderedHistogramData[i];

            // Each bar is a white outer panel docked left with a teal block inside it. Hovering
            // either one shows the rank, key and count and greys the outer panel.
            Panel histogramRepresentationPanel = new Panel();
            histogramRepresentationPanel.BackColor = Color.White;
            histogramRepresentationPanel.Dock = DockStyle.Left;
            histogramRepresentationPanel.Width = ibarWidth;
            histogramRepresentationPanel.Tag = rank - i;
            histogramRepresentationPanel.MouseEnter += (a, e) =>
            {
                Control ctrl = a as Control;
                this.lblRank.Text = ctrl.Tag.ToString() + ", ";
                this.lblCount.Text = jParamHistogram.Value.ToString();
                this.txtValue.Text = jParamHistogram.Key;
                ctrl.BackColor = Color.Gainsboro;
            };
            histogramRepresentationPanel.MouseLeave += (a, e) =>
            {
                (a as Control).BackColor = Color.White;
            };
            this.pnlTopPlot.Controls.Add(histogramRepresentationPanel);

            Panel histogramBlockPanel = new Panel();
            histogramBlockPanel.Width = ibarWidth;
            // The block height is proportional to the count: a 100-high bar, a maximum of 200 and
            // a count of 50 give 25.
            histogramBlockPanel.Height = Convert.ToInt32(histogramRepresentationPanel.Height * (jParamHistogram.Value / rectangleHeight));
            histogramBlockPanel.BackColor = Color.Teal;
            histogramBlockPanel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
            // Setting Top to the remaining height puts the block on the bottom edge, so bars rise
            // from a common baseline.
            histogramBlockPanel.Top = this.pnlTopPlot.Height - histogramBlockPanel.Height;
            histogramBlockPanel.MouseEnter += (a, e) =>
            {
                Control ctrl = a as Control;
                // The inner block reads the rank from its outer panel's Tag and highlights that
                // panel, not itself.
                this.lblRank.Text = ctrl.Parent.Tag.ToString() + ", ";
                this.txtValue.Text = jParamHistogram.Key;
                this.lblCount.Text = jParamHistogram.Value.ToString();
                ctrl.Parent.BackColor = Color.Gainsboro;
            };
            histogramBlockPanel.MouseLeave += (a, e) =>
            {
                (a as Control).Parent.BackColor = Color.White;
            };
            histogramRepresentationPanel.Controls.Add(histogramBlockPanel);

            string toolTipText = string.Format("{0}: {1}", jParamHistogram.Key, jParamHistogram.Value);
            this.toolTip.SetToolTip(histogramBlockPanel, toolTipText);
            this.toolTip.SetToolTip(histogramRepresentationPanel, toolTipText);

            // This is overwritten on every pass, so it ends as the count of the last, smallest bar
            // in the top chart.
            this.topMinValue = jParamHistogram.Value;

            // A 2-pixel spacer docked after each bar separates neighbouring bars.
            Panel horizontalBlockPanel = new Panel();
            horizontalBlockPanel.Width = iHistogramMargin;
            horizontalBlockPanel.Dock = DockStyle.Left;
            this.pnlTopPlot.Controls.Add(horizontalBlockPanel);

            // Ends as the number of top bars drawn, which the "Shown:" label displays.
            this.rbTop.Tag = i + 1;
        }

        this.lblShownCount.Text = string.Concat("Shown: ", this.rbTop.Tag == null ? null : this.rbTop.Tag.ToString());

        #endregion Top values

        #region Bottom values

        // This walks back from the end and stops after the index Count - topN, so it collects the
        // last topN entries. With 10 entries and topN 3 it takes indexes 9, 8 and 7; with only 2
        // entries it takes both.
        List<KeyValuePair<string, long>> bottomData = new List<KeyValuePair<string, long>>();
        for (int i = paramOrderedHistogramData.Count - 1; i >= 0; i--)
        {
            bottomData.Add(paramOrderedHistogramData[i]);
            if (i <= paramOrderedHistogramData.Count - topN)
            {
                break;
            }
        }
        // Reversing restores descending order, so First is the largest count in the bottom set.
        bottomData.Reverse();

        this.bottomMaxValue = bottomData.First().Value;
        rectangleHeight = this.bottomMaxValue * 1.0;
        // Bottom ranks count down from the number of collected entries to 1.
        rank = bottomData.Count;

        foreach (var jParamHistogram in bottomData)
        {
            // Copied to a local so each handler keeps its own entry.
            KeyValuePair<string, long> bottomHistogram = jParamHistogram;

            Panel histogramRepresentationPanel = new Panel();
            histogramRepresentationPanel.BackColor = Color.White;
            histogramRepresentationPanel.Dock = DockStyle.Left;
            histogramRepresentationPanel.Width = ibarWidth;
            histogramRepresentationPanel.Tag = rank;
            histogramRepresentationPanel.MouseEnter += (a, e) =>
            {
                Control ctrl = a as Control;
                this.lblRank.Text = ctrl.Tag.ToString() + ", ";
                this.txtValue.Text = bottomHistogram.Key;
                this.lblCount.Text = bottomHistogram.Value.ToString();
                ctrl.BackColor = Color.Gainsboro;
            };
            histogramRepresentationPanel.MouseLeave += (a, e) =>
            {
                (a as Control).BackColor = Color.White;
            };
            this.pnlBottomPlot.Controls.Add(histogramRepresentationPanel);

            Panel histogramBlockPanel = new Panel();
            histogramBlockPanel.Width = ibarWidth;
            histogramBlockPanel.Height = Convert.ToInt32(histogramRepresentationPanel.Height * (bottomHistogram.Value / rectangleHeight));
            histogramBlockPanel.BackColor = Color.Teal;
            histogramBlockPanel.Anchor = (AnchorStyles)TableAccessor.IntAt(24);
            histogramBlockPanel.Top = this.pnlTopPlot.Height - histogramBlockPanel.Height;
            histogramBlockPanel.MouseEnter += (a, e) =>
            {
                Control ctrl = a as Control;
                this.txtValue.Text = bottomHistogram.Key;
                this.lblRank.Text = ctrl.Parent.Tag.ToString() + ", ";
                ctrl.Parent.BackColor = Color.Gainsboro;
                this.lblCount.Text = bottomHistogram.Value.ToString();
            };
            histogramBlockPanel.MouseLeave += (a, e) =>
            {
                (a as Control).Parent.BackColor = Color.White;
            };
            histogramRepresentationPanel.Controls.Add(histogramBlockPanel);

            string toolTipText = string.Format("{0}: {1}", bottomHistogram.Key, bottomHistogram.Value);
            this.toolTip.SetToolTip(histogramBlockPanel, toolTipText);
            this.toolTip.SetToolTip(histogramRepresentationPanel, toolTipText);

            // This ends as the last entry's count, which is the smallest count overall.
            this.bottomMinValue = bottomHistogram.Value;

            Panel horizontalBlockPanel = new Panel();
            horizontalBlockPanel.Width = iHistogramMargin;
            horizontalBlockPanel.Dock = DockStyle.Left;
            this.pnlBottomPlot.Controls.Add(horizontalBlockPanel);

            rank -= 1;
        }

        this.rbBottom.Tag = bottomData.Count;

        #endregion Bottom values

        // The labels start with the top chart's values to match the default Top view; SwitchMode
        // swaps them when the mode changes.
        this.lblMaxValue.Text = this.topMaxValue.ToString();
        this.lblMinValue.Text = this.topMinValue.ToString();
    }

    /// <summary>
    /// Switches between the top and the bottom plot.
    /// </summary>
    private void SwitchMode(bool showTop)
    {
        // Both charts share one position, so visibility alone chooses which one is seen. The hover
        // readout is cleared because it may describe a bar from the other chart.
        this.pnlTopPlot.Visible = showTop;
        this.pnlBottomPlot.Visible = !showTop;
        this.lblMaxValue.Text = showTop ? this.topMaxValue.ToString() : this.bottomMaxValue.ToString();
        this.lblMinValue.Text = showTop ? this.topMinValue.ToString() : this.bottomMinValue.ToString();
        this.lblShownCount.Text = string.Concat("Shown: ", showTop ? this.rbTop.Tag.ToString() : this.rbBottom.Tag.ToString());

        this.lblRank.Text = "";
        this.txtValue.Text = "";
        this.lblCount.Text = "";
    }

    private void rbTop_CheckedChanged(object sender, EventArgs e)
    {
        this.SwitchMode(true);
    }

    private void rbBottom_CheckedChanged(object sender, EventArgs e)
    {
        this.SwitchMode(false);
    }

    private void chkHeader_CheckedChanged(object sender, EventArgs e)
    {
        // The handler is copied to a local so it can't change between the null check and the call.
        // The event is raised before the size changes.
        EventHandler handler = this.SettingsChanged;
        if (handler != null)
        {
            handler(this, e);
        }
        this.Size = (sender as CheckBox).Checked ? this.fullModeSize : this.minimalModeSize;
    }

    private void btnCopy_Click(object sender, EventArgs e)
    {
        // Clipboard.SetText rejects an empty string; this click can only happen after LoadRows has
        // made the button visible and filled exportText with at least a newline.
        Clipboard.SetText(this.exportText);
    }

    #endregion Private methods

    #region Component Designer generated code

    /// <summary>
    /// Creates and lays out the child controls while layout is suspended and wires the radio,
    /// header and copy handlers. The top and bottom plot panels get the same location so SwitchMode
    /// can swap them, and the usage fill is docked right inside its bar.
    /// </summary>
    private void InitializeComponent()
    {
        this.lblTotal = new Label();
        this.lblUsage = new Label();
        this.lblCounts = new Label();
        this.pnlUsageBar = new Panel();
        this.pnlUsageFill = new Panel();
        this.pnlTopPlot = new Panel();
        this.pnlDetails = new Panel();
        this.rbBottom = new RadioButton();
        this.rbTop = new RadioButton();
        this.pnlPlotContainer = new Panel();
        this.pnlBottomLine = new Panel();
        this.pnlTopLine = new Panel();
        this.lblRank = new Label();
        this.txtValue = new TextBox();
        this.lblCount = new Label();
        this.pnlBottomPlot = new Panel();
        this.lblShownCount = new Label();
        this.lblMinValue = new Label();
        this.lblMaxValue = new Label();
        this.pnlSummary = new Panel();
        this.chkHeader = new CheckBox();
        this.pnlColorStrip = new Panel();
        this.btnCopy = new Button();
        this.pnlUsageBar.SuspendLayout();
        this.pnlPlotContainer.SuspendLayout();
        this.pnlSummary.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblTotal
        // 
        this.lblTotal.Anchor = AnchorStyles.Top;
        this.lblTotal.AutoSize = true;
        this.lblTotal.Location = new Point(TableAccessor.IntAt(245), 2);
        this.lblTotal.Name = "lblTotal";
        this.lblTotal.Size = new Size(TableAccessor.IntAt(382), 13);
        this.lblTotal.TabIndex = TableAccessor.IntAt(32);
        this.lblTotal.Text = "Total: 0";
        // 
        // lblUsage
        // 
        this.lblUsage.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        this.lblUsage.AutoSize = true;
        this.lblUsage.Location = new Point(TableAccessor.IntAt(499), TableAccessor.IntAt(60));
        this.lblUsage.Name = "lblUsage";
        this.lblUsage.Size = new Size(TableAccessor.IntAt(51), 13);
        this.lblUsage.TabIndex = TableAccessor.IntAt(77);
        this.lblUsage.Text = "0 (0%)";
        // 
        // lblCounts
        // 
        this.lblCounts.AutoSize = true;
        this.lblCounts.Location = new Point(2, TableAccessor.IntAt(60));
        this.lblCounts.Name = "lblCounts";
        this.lblCounts.Size = new Size(TableAccessor.IntAt(451), 13);
        this.lblCounts.TabIndex = TableAccessor.IntAt(44);
        this.lblCounts.Text = "(Used: 0)";
        // 
        // pnlUsageBar
        // 
        this.pnlUsageBar.BackColor = Color.Teal;
        this.pnlUsageBar.BorderStyle = BorderStyle.FixedSingle;
        this.pnlUsageBar.Controls.Add(this.pnlUsageFill);
        this.pnlUsageBar.Location = new Point(TableAccessor.IntAt(41), TableAccessor.IntAt(73));
        this.pnlUsageBar.Name = "pnlUsageBar";
        this.pnlUsageBar.Size = new Size(TableAccessor.IntAt(417), 4);
        this.pnlUsageBar.TabIndex = 2;
        // 
        // pnlUsageFill
        // 
        this.pnlUsageFill.BackColor = Color.PaleTurquoise;
        this.pnlUsageFill.Dock = DockStyle.Right;
        this.pnlUsageFill.Location = new Point(TableAccessor.IntAt(427), 0);
        this.pnlUsageFill.Name = "pnlUsageFill";
        this.pnlUsageFill.Size = new Size(TableAccessor.IntAt(253), 2);
        this.pnlUsageFill.TabIndex = 0;
        // 
        // pnlTopPlot
        // 
        this.pnlTopPlot.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.pnlTopPlot.BackColor = SystemColors.Control;
        this.pnlTopPlot.BorderStyle = BorderStyle.FixedSingle;
        this.pnlTopPlot.Location = new Point(5, TableAccessor.IntAt(84));
        this.pnlTopPlot.Name = "pnlTopPlot";
        this.pnlTopPlot.Size = new Size(TableAccessor.IntAt(500), TableAccessor.IntAt(170));
        this.pnlTopPlot.TabIndex = TableAccessor.IntAt(115);
        // 
        // pnlDetails
        // 
        this.pnlDetails.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.pnlDetails.BackColor = SystemColors.Control;
        this.pnlDetails.Location = new Point(TableAccessor.IntAt(30), TableAccessor.IntAt(117));
        this.pnlDetails.Name = "pnlDetails";
        this.pnlDetails.Size = new Size(TableAccessor.IntAt(330), TableAccessor.IntAt(145));
        this.pnlDetails.TabIndex = TableAccessor.IntAt(501);
        // 
        // rbBottom
        // 
        this.rbBottom.AutoSize = true;
        this.rbBottom.Location = new Point(TableAccessor.IntAt(283), 3);
        this.rbBottom.Name = "rbBottom";
        this.rbBottom.Size = new Size(TableAccessor.IntAt(449), TableAccessor.IntAt(73));
        this.rbBottom.TabIndex = TableAccessor.IntAt(217);
        this.rbBottom.TabStop = true;
        this.rbBottom.Text = "Bottom";
        this.rbBottom.UseVisualStyleBackColor = true;
        this.rbBottom.CheckedChanged += new EventHandler(this.rbBottom_CheckedChanged);
        // 
        // rbTop
        // 
        this.rbTop.AutoSize = true;
        this.rbTop.Location = new Point(TableAccessor.IntAt(30), 3);
        this.rbTop.Name = "rbTop";
        this.rbTop.Size = new Size(TableAccessor.IntAt(449), TableAccessor.IntAt(73));
        this.rbTop.TabIndex = TableAccessor.IntAt(376);
        this.rbTop.TabStop = true;
        this.rbTop.Text = "Top";
        this.rbTop.UseVisualStyleBackColor = true;
        this.rbTop.CheckedChanged += new EventHandler(this.rbTop_CheckedChanged);
        // 
        // pnlPlotContainer
        // 
        this.pnlPlotContainer.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.pnlPlotContainer.BackColor = SystemColors.Control;
        this.pnlPlotContainer.BorderStyle = BorderStyle.FixedSingle;
        this.pnlPlotContainer.Controls.Add(this.pnlBottomLine);
        this.pnlPlotContainer.Controls.Add(this.pnlTopLine);
        this.pnlPlotContainer.Controls.Add(this.lblRank);
        this.pnlPlotContainer.Controls.Add(this.txtValue);
        this.pnlPlotContainer.Controls.Add(this.lblCount);
        this.pnlPlotContainer.Controls.Add(this.pnlTopPlot);
        this.pnlPlotContainer.Controls.Add(this.pnlBottomPlot);
        this.pnlPlotContainer.Controls.Add(this.lblShownCount);
        this.pnlPlotContainer.Controls.Add(this.rbTop);
        this.pnlPlotContainer.Controls.Add(this.lblMinValue);
        this.pnlPlotContainer.Controls.Add(this.rbBottom);
        this.pnlPlotContainer.Controls.Add(this.lblMaxValue);
        this.pnlPlotContainer.Location = new Point(TableAccessor.IntAt(30), TableAccessor.IntAt(267));
        this.pnlPlotContainer.Name = "pnlPlotContainer";
        this.pnlPlotContainer.Size = new Size(TableAccessor.IntAt(330), TableAccessor.IntAt(201));
        this.pnlPlotContainer.TabIndex = TableAccessor.IntAt(501);
        // 
        // pnlBottomLine
        // 
        this.pnlBottomLine.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        this.pnlBottomLine.BorderStyle = BorderStyle.FixedSingle;
        this.pnlBottomLine.Location = new Point(TableAccessor.IntAt(499), TableAccessor.IntAt(205));
        this.pnlBottomLine.Name = "pnlBottomLine";
        this.pnlBottomLine.RightToLeft = RightToLeft.No;
        this.pnlBottomLine.Size = new Size(TableAccessor.IntAt(54), 1);
        this.pnlBottomLine.TabIndex = TableAccessor.IntAt(275);
        // 
        // pnlTopLine
        // 
        this.pnlTopLine.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        this.pnlTopLine.BorderStyle = BorderStyle.FixedSingle;
        this.pnlTopLine.Location = new Point(TableAccessor.IntAt(499), TableAccessor.IntAt(84));
        this.pnlTopLine.Name = "pnlTopLine";
        this.pnlTopLine.Size = new Size(TableAccessor.IntAt(54), 1);
        this.pnlTopLine.TabIndex = TableAccessor.IntAt(190);
        // 
        // lblRank
        // 
        this.lblRank.Location = new Point(TableAccessor.IntAt(41), TableAccessor.IntAt(175));
        this.lblRank.Name = "lblRank";
        this.lblRank.Size = new Size(TableAccessor.IntAt(39), 13);
        this.lblRank.TabIndex = TableAccessor.IntAt(238);
        this.lblRank.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // txtValue
        // 
        this.txtValue.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.txtValue.BorderStyle = BorderStyle.None;
        this.txtValue.Location = new Point(TableAccessor.IntAt(174), TableAccessor.IntAt(175));
        this.txtValue.Name = "txtValue";
        this.txtValue.ReadOnly = true;
        this.txtValue.Size = new Size(TableAccessor.IntAt(107), 13);
        this.txtValue.TabIndex = 0;
        this.txtValue.TextAlign = HorizontalAlignment.Center;
        // 
        // lblCount
        // 
        this.lblCount.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        this.lblCount.BackColor = Color.White;
        this.lblCount.BorderStyle = BorderStyle.FixedSingle;
        this.lblCount.Location = new Point(TableAccessor.IntAt(502), TableAccessor.IntAt(205));
        this.lblCount.Name = "lblCount";
        this.lblCount.Padding = new Padding(3, 0, 0, 0);
        this.lblCount.Size = new Size(TableAccessor.IntAt(282), TableAccessor.IntAt(89));
        this.lblCount.TabIndex = TableAccessor.IntAt(117);
        this.lblCount.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // pnlBottomPlot
        // 
        this.pnlBottomPlot.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.pnlBottomPlot.BackColor = SystemColors.Control;
        this.pnlBottomPlot.BorderStyle = BorderStyle.FixedSingle;
        this.pnlBottomPlot.Location = new Point(5, TableAccessor.IntAt(84));
        this.pnlBottomPlot.Name = "pnlBottomPlot";
        this.pnlBottomPlot.Size = new Size(TableAccessor.IntAt(500), TableAccessor.IntAt(170));
        this.pnlBottomPlot.TabIndex = TableAccessor.IntAt(501);
        // 
        // lblShownCount
        // 
        this.lblShownCount.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        this.lblShownCount.Location = new Point(TableAccessor.IntAt(503), 5);
        this.lblShownCount.Name = "lblShownCount";
        this.lblShownCount.Size = new Size(TableAccessor.IntAt(55), 13);
        this.lblShownCount.TabIndex = TableAccessor.IntAt(113);
        this.lblShownCount.Text = "Shown:";
        this.lblShownCount.TextAlign = (ContentAlignment)TableAccessor.IntAt(43);
        // 
        // lblMinValue
        // 
        this.lblMinValue.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        this.lblMinValue.AutoSize = true;
        this.lblMinValue.Location = new Point(TableAccessor.IntAt(346), TableAccessor.IntAt(66));
        this.lblMinValue.Name = "lblMinValue";
        this.lblMinValue.Size = new Size(TableAccessor.IntAt(46), 13);
        this.lblMinValue.TabIndex = TableAccessor.IntAt(340);
        this.lblMinValue.Text = "0";
        // 
        // lblMaxValue
        // 
        this.lblMaxValue.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right);
        this.lblMaxValue.AutoSize = true;
        this.lblMaxValue.Location = new Point(TableAccessor.IntAt(346), TableAccessor.IntAt(110));
        this.lblMaxValue.Name = "lblMaxValue";
        this.lblMaxValue.Size = new Size(TableAccessor.IntAt(290), 13);
        this.lblMaxValue.TabIndex = TableAccessor.IntAt(37);
        this.lblMaxValue.Text = "0";
        // 
        // pnlSummary
        // 
        this.pnlSummary.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.pnlSummary.BackColor = SystemColors.Control;
        this.pnlSummary.BorderStyle = BorderStyle.FixedSingle;
        this.pnlSummary.Controls.Add(this.pnlUsageBar);
        this.pnlSummary.Controls.Add(this.lblCounts);
        this.pnlSummary.Controls.Add(this.lblUsage);
        this.pnlSummary.Controls.Add(this.lblTotal);
        this.pnlSummary.Location = new Point(TableAccessor.IntAt(30), TableAccessor.IntAt(110));
        this.pnlSummary.Name = "pnlSummary";
        this.pnlSummary.Size = new Size(TableAccessor.IntAt(330), TableAccessor.IntAt(122));
        this.pnlSummary.TabIndex = TableAccessor.IntAt(501);
        // 
        // chkHeader
        // 
        this.chkHeader.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        this.chkHeader.AutoEllipsis = true;
        this.chkHeader.BackColor = Color.Gainsboro;
        this.chkHeader.Font = new Font("Segoe UI", TableAccessor.SingleAt(15), FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.chkHeader.ForeColor = Color.Black;
        this.chkHeader.Location = new Point(5, 0);
        this.chkHeader.Name = "chkHeader";
        this.chkHeader.Padding = new Padding(3, 0, 0, 0);
        this.chkHeader.Size = new Size(TableAccessor.IntAt(398), TableAccessor.IntAt(39));
        this.chkHeader.TabIndex = 0;
        this.chkHeader.Text = "Column";
        this.chkHeader.UseVisualStyleBackColor = false;
        this.chkHeader.CheckedChanged += new EventHandler(this.chkHeader_CheckedChanged);
        // 
        // pnlColorStrip
        // 
        this.pnlColorStrip.BackColor = Color.White;
        this.pnlColorStrip.Location = new Point(0, 0);
        this.pnlColorStrip.Name = "pnlColorStrip";
        this.pnlColorStrip.Size = new Size(4, TableAccessor.IntAt(53));
        this.pnlColorStrip.TabIndex = TableAccessor.IntAt(125);
        // 
        // btnCopy
        // 
        this.btnCopy.BackgroundImage = Resources.GetBitmapE();
        this.btnCopy.FlatAppearance.BorderSize = 0;
        this.btnCopy.FlatStyle = FlatStyle.Flat;
        this.btnCopy.Location = new Point(TableAccessor.IntAt(180), 4);
        this.btnCopy.Name = "btnCopy";
        this.btnCopy.Size = new Size(16, 16);
        this.btnCopy.TabIndex = TableAccessor.IntAt(491);
        this.btnCopy.UseVisualStyleBackColor = true;
        this.btnCopy.Click += new EventHandler(this.btnCopy_Click);
        // 
        // GridTopNPanel
        // 
        this.BackColor = Color.Gainsboro;
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(this.btnCopy);
        this.Controls.Add(this.pnlColorStrip);
        this.Controls.Add(this.pnlSummary);
        this.Controls.Add(this.chkHeader);
        this.Controls.Add(this.pnlPlotContainer);
        this.Controls.Add(this.pnlDetails);
        this.Margin = new Padding(TableAccessor.IntAt(42), TableAccessor.IntAt(42), 0, TableAccessor.IntAt(42));
        this.Name = "GridTopNPanel";
        this.Size = new Size(TableAccessor.IntAt(504), TableAccessor.IntAt(470));
        this.pnlUsageBar.ResumeLayout(false);
        this.pnlPlotContainer.ResumeLayout(false);
        this.pnlPlotContainer.PerformLayout();
        this.pnlSummary.ResumeLayout(false);
        this.pnlSummary.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion Component Designer generated code
}
