/*
 * Shows a summary of a grid's current selection: a status text with a colour swatch, one
 * StringListGrid per selection group, and a running total whose style changes once it reaches the
 * configured maximum. ShowStatus sets the header, builds the view from the grid once, and
 * subscribes to SelectionChanged, so every later change rebuilds the view through RefreshFromGrid
 * and LoadMap. DetachGrid removes that subscription. LoadMap keeps the child grids in step with
 * the groups by dropping stale ones, adding new ones, passing records on and reordering them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

[ComVisible(true)]
public partial class GridSelectionSummary : UserControl
{
    /// <summary>
    /// Captured in the constructor so LoadMap can restore the total label after showing it in the
    /// warning style.
    /// </summary>
    private Font defaultFont;
    private System.ComponentModel.IContainer components;
    private Panel contentPanel;
    private FlowLayoutPanel gridsFlowPanel;
    private Panel headerPanel;
    private Panel separatorPanel;
    private Label statusLabel;
    private Panel statusColorPanel;
    private Label totalLabel;

    public static string ResourceText
    {
        get
        {
            return StringTable.fi(64223);
        }
    }

    public GridSelectionSummary()
    {
        InitializeComponent();
        defaultFont = totalLabel.Font;
    }

    public void ShowStatus(GridControl grid, string text, Color color)
    {
        statusLabel.Text = text;
        statusColorPanel.BackColor = color;
        RefreshFromGrid(grid);
        grid.SelectionChanged += new SelectionChangedEventHandler(HandleSelectionChanged);
    }

    public void DetachGrid(GridControl grid)
    {
        // Removal matches because a delegate for the same method on the same instance compares
        // equal to the one added in ShowStatus.
        grid.SelectionChanged -= new SelectionChangedEventHandler(HandleSelectionChanged);
    }

    private void HandleSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        RefreshFromGrid(sender as GridControl);
    }

    private void RefreshFromGrid(GridControl grid)
    {
        Dictionary<Span, List<TraceRecord>> groups = GetSelectionGroups(grid);
        LoadMap(groups);
    }

    private void LoadMap(Dictionary<Span, List<TraceRecord>> groups)
    {
        // Child grids are matched to groups by a control Name equal to the key's string form; this
        // query is lazy and is re-evaluated on each Contains call.
        IEnumerable<string> keyNames = groups.Keys.Select(key => key.ToString());
        // Walks backwards so that RemoveAt does not shift the indices still to be visited.
        for (int index = gridsFlowPanel.Controls.Count - ConstantLookup.GetInt(1); index >= ConstantLookup.GetInt(0); index -= ConstantLookup.GetInt(1))
        {
            Control control = gridsFlowPanel.Controls[index];
            if (!keyNames.Contains(control.Name))
            {
                gridsFlowPanel.Controls.RemoveAt(index);
            }
        }

        // Sums Duration over every record of every non-empty group; for example, groups with
        // durations 3 and 4, and 5, give 12. Empty groups are skipped and get no grid.
        long totalCells = ConstantLookup.GetInt(0);
        foreach (Span key in groups.Keys)
        {
            List<TraceRecord> records = groups[key];
            TraceRecord firstRecord = records.FirstOrDefault();
            if (firstRecord != null)
            {
                totalCells += records.Sum(record => record.Duration);
                string name = key.ToString();
                // Column names come only from the first record's attribute keys.
                List<string> columns = firstRecord.Attributes.Keys.ToList();
                if (!gridsFlowPanel.Controls.ContainsKey(name))
                {
                    gridsFlowPanel.Controls.Add(new StringListGrid(key, columns));
                }
                (gridsFlowPanel.Controls[name] as StringListGrid).a(records);
            }
        }

        int childIndex = ConstantLookup.GetInt(0);
        // Ordering by GetMinimumColumnTag sets the display order of the grids in the flow panel,
        // whatever order they were added in.
        foreach (StringListGrid listGrid in gridsFlowPanel.Controls.OfType<StringListGrid>().OrderBy(listGrid => listGrid.GetMinimumColumnTag()))
        {
            gridsFlowPanel.Controls.SetChildIndex(listGrid, childIndex);
            childIndex += ConstantLookup.GetInt(1);
        }

        // At or above MaxCells the total is shown in dark red with a style derived from
        // defaultFont; below it, the default font and system text colour are restored.
        if (totalCells >= SSMSToolsPackFeatures.GridDataOperations.C12GridDataOperationsSettings.Default().MaxCells)
        {
            totalLabel.Font = new Font(defaultFont, (FontStyle)ConstantLookup.GetInt(1));
            totalLabel.Text = string.Concat(StringTable.fi(64132), totalCells.ToString(), StringTable.fi(64158));
            totalLabel.ForeColor = Color.DarkRed;
            return;
        }

        totalLabel.Font = defaultFont;
        totalLabel.Text = string.Concat(StringTable.fi(64165), totalCells.ToString());
        totalLabel.ForeColor = SystemColors.ControlText;
    }

    /// <summary>
    /// Chooses a statistics routine by column.c and returns null when no branch matches.
    /// </summary>
    private ResourceBudget ComputeStatistics(List<object> values, Ring column, long limit)
    {
        if ((int)column.c == ConstantLookup.GetInt(497))
        {
            List<byte[]> binaryValues = values.OfType<byte[]>().ToList();
            return new DataStatistics().ComputeStatistics(binaryValues, limit);
        }
        if ((int)column.c == ConstantLookup.GetInt(494))
        {
            List<double> numericValues = values.Select(value => Convert.ToDouble(value)).ToList();
            return new StatisticsCalculator().ComputeStatistics(numericValues, limit);
        }
        if ((int)column.c == ConstantLookup.GetInt(498))
        {
            return new ObjectStatisticsCalculator().ComputeObjectStatistics(values, limit);
        }
        if ((int)column.c == ConstantLookup.GetInt(496))
        {
            if (column.d == typeof(TimeSpan))
            {
                // TimeSpan and DateTimeOffset values are filtered with OfType, so other values are
                // dropped silently.
                List<TimeSpan> timeSpans = values.OfType<TimeSpan>().ToList();
                return new RangeSummarizer<TimeSpan>().Summarize(timeSpans, limit);
            }
            if (column.d == typeof(DateTimeOffset))
            {
                List<DateTimeOffset> offsets = values.OfType<DateTimeOffset>().ToList();
                return new RangeSummarizer<DateTimeOffset>().Summarize(offsets, limit);
            }
            // Unlike the branches above, this is a direct cast, which throws on any value that is
            // not a DateTime.
            List<DateTime> dates = values.Select(value => (DateTime)value).ToList();
            return new RangeSummarizer<DateTime>().Summarize(dates, limit);
        }
        if ((int)column.c == ConstantLookup.GetInt(495))
        {
            // A null value would throw here on ToString.
            List<string> texts = values.Select(value => value.ToString()).ToList();
            return new C12TextStatistics().Analyze(texts, limit);
        }
        return null;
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
    /// Builds the layout while layout is suspended, so docking is resolved once at the end; the
    /// order of the Controls.Add calls decides how the docked panels stack.
    /// </summary>
    private void InitializeComponent()
    {
        contentPanel = new Panel();
        separatorPanel = new Panel();
        gridsFlowPanel = new FlowLayoutPanel();
        headerPanel = new Panel();
        statusLabel = new Label();
        statusColorPanel = new Panel();
        totalLabel = new Label();
        contentPanel.SuspendLayout();
        headerPanel.SuspendLayout();
        SuspendLayout();
        // 
        // contentPanel
        // 
        contentPanel.Controls.Add(separatorPanel);
        contentPanel.Controls.Add(gridsFlowPanel);
        contentPanel.Dock = (DockStyle)ConstantLookup.GetInt(22);
        contentPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(110));
        contentPanel.Name = StringTable.fi(64092);
        contentPanel.Size = new Size(ConstantLookup.GetInt(512), ConstantLookup.GetInt(513));
        contentPanel.TabIndex = ConstantLookup.GetInt(4);
        // 
        // separatorPanel
        // 
        separatorPanel.BackColor = Color.Black;
        separatorPanel.Dock = (DockStyle)ConstantLookup.GetInt(1);
        separatorPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        separatorPanel.Name = StringTable.fi(64078);
        separatorPanel.Size = new Size(ConstantLookup.GetInt(512), ConstantLookup.GetInt(1));
        separatorPanel.TabIndex = ConstantLookup.GetInt(7);
        // 
        // gridsFlowPanel
        // 
        gridsFlowPanel.AutoScroll = ConstantLookup.GetInt(1) != 0;
        gridsFlowPanel.Dock = (DockStyle)ConstantLookup.GetInt(22);
        gridsFlowPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        gridsFlowPanel.Name = StringTable.fi(64051);
        gridsFlowPanel.Padding = new Padding(ConstantLookup.GetInt(0), ConstantLookup.GetInt(8), ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        gridsFlowPanel.Size = new Size(ConstantLookup.GetInt(512), ConstantLookup.GetInt(513));
        gridsFlowPanel.TabIndex = ConstantLookup.GetInt(4);
        // 
        // headerPanel
        // 
        headerPanel.BackColor = SystemColors.Control;
        headerPanel.Controls.Add(statusLabel);
        headerPanel.Controls.Add(statusColorPanel);
        headerPanel.Controls.Add(totalLabel);
        headerPanel.Dock = (DockStyle)ConstantLookup.GetInt(1);
        headerPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        headerPanel.Name = StringTable.fi(64087);
        headerPanel.Size = new Size(ConstantLookup.GetInt(512), ConstantLookup.GetInt(110));
        headerPanel.TabIndex = ConstantLookup.GetInt(1);
        // 
        // statusLabel
        // 
        statusLabel.Dock = (DockStyle)ConstantLookup.GetInt(22);
        statusLabel.Location = new Point(ConstantLookup.GetInt(30), ConstantLookup.GetInt(0));
        statusLabel.Name = StringTable.fi(64031);
        statusLabel.Padding = new Padding(ConstantLookup.GetInt(42), ConstantLookup.GetInt(0), ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        statusLabel.Size = new Size(ConstantLookup.GetInt(514), ConstantLookup.GetInt(110));
        statusLabel.TabIndex = ConstantLookup.GetInt(0);
        statusLabel.Text = StringTable.fi(64033);
        statusLabel.TextAlign = (ContentAlignment)ConstantLookup.GetInt(27);
        // 
        // statusColorPanel
        // 
        statusColorPanel.Dock = (DockStyle)ConstantLookup.GetInt(8);
        statusColorPanel.Location = new Point(ConstantLookup.GetInt(0), ConstantLookup.GetInt(0));
        statusColorPanel.Name = StringTable.fi(64461);
        statusColorPanel.Size = new Size(ConstantLookup.GetInt(30), ConstantLookup.GetInt(110));
        statusColorPanel.TabIndex = ConstantLookup.GetInt(1);
        // 
        // totalLabel
        // 
        totalLabel.Dock = (DockStyle)ConstantLookup.GetInt(7);
        totalLabel.Location = new Point(ConstantLookup.GetInt(515), ConstantLookup.GetInt(0));
        totalLabel.Name = StringTable.fi(64179);
        totalLabel.Padding = new Padding(ConstantLookup.GetInt(42), ConstantLookup.GetInt(0), ConstantLookup.GetInt(42), ConstantLookup.GetInt(0));
        totalLabel.Size = new Size(ConstantLookup.GetInt(419), ConstantLookup.GetInt(110));
        totalLabel.TabIndex = ConstantLookup.GetInt(4);
        totalLabel.Text = StringTable.fi(64006);
        totalLabel.TextAlign = (ContentAlignment)ConstantLookup.GetInt(43);
        // 
        // GridSelectionSummary
        // 
        AutoScaleDimensions = new SizeF(ConstantLookup.GetFloat(7), ConstantLookup.GetFloat(8));
        AutoScaleMode = (AutoScaleMode)ConstantLookup.GetInt(1);
        Controls.Add(contentPanel);
        Controls.Add(headerPanel);
        Name = StringTable.fi(64101);
        Size = new Size(ConstantLookup.GetInt(512), ConstantLookup.GetInt(516));
        contentPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        headerPanel.ResumeLayout(ConstantLookup.GetInt(0) != 0);
        ResumeLayout(ConstantLookup.GetInt(0) != 0);
    }
}
