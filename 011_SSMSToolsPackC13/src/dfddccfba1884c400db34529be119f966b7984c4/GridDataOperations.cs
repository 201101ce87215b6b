/*
 * A WinForms control that summarises a grid's current selection as a header strip plus one result
 * panel per grouping key. ShowGrid sets the caption and colour, builds the display once and then
 * subscribes to SelectionChanged, so every later selection change rebuilds it; DetachGrid removes
 * that handler again. Each rebuild groups the selected values through getDisplayValues, then drops
 * panels whose key is gone, adds or refreshes the rest, reorders them, and reports the
 * populated-cell total against the configured limit. getOperationResult picks a summariser by
 * value kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualStudio.Shell;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.GridDataOperations;

[ComVisible(true)]
public partial class GroupedGridPanel : UserControl
{
    /// <summary>
    /// Captured from infoLabel so the normal style can be restored after the italic warning style
    /// has been shown.
    /// </summary>
    private Font defaultfont;
    private IContainer components;
    private Panel panelGrid;
    private FlowLayoutPanel flowLayoutPanel1;
    private Panel captionPanel;
    private Panel panel3;
    private Label captionLabel;
    private Panel panel2;
    private Label infoLabel;

    public static string LocalizedTitle => "2.8.1";

    public GroupedGridPanel()
    {
        this.InitializeComponent();
        // Must follow InitializeComponent, which is where infoLabel is created.
        this.defaultfont = this.infoLabel.Font;
    }

    public void ShowGrid(GridControl grid, string windowCaption, Color colour)
    {
        this.captionLabel.Text = windowCaption;
        this.captionPanel.BackColor = colour;
        // Computing before subscribing makes the panel show the current selection at once, not
        // only after the next change.
        this.calculateValues(grid);
        // Each ShowGrid call adds one more handler, so a repeated call without DetachGrid makes
        // every selection change recompute more than once.
        grid.SelectionChanged += this.grid_SelectionChanged;
    }

    public void DetachGrid(GridControl grid)
    {
        grid.SelectionChanged -= this.grid_SelectionChanged;
    }

    private void grid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        this.calculateValues(sender as GridControl);
    }

    private void calculateValues(GridControl grid)
    {
        Dictionary<ColumnId, List<CacheItem>> valuesByType = this.getDisplayValues(grid);
        this.removeUnusedOperations(valuesByType);
    }

    private void removeUnusedOperations(Dictionary<ColumnId, List<CacheItem>> valuesByType)
    {
        // Child panels are matched by control Name against each key's ToString(), the same string
        // used for ContainsKey and the indexer below.
        IEnumerable<string> validOperations = valuesByType.Keys.Select(k => k.ToString());

        // Walking backwards keeps RemoveAt from shifting the controls that have not been checked
        // yet.
        for (int i = this.flowLayoutPanel1.Controls.Count - 1; i >= 0; i--)
        {
            Control c = this.flowLayoutPanel1.Controls[i];

            if (!validOperations.Contains(c.Name))
            {
                this.flowLayoutPanel1.Controls.RemoveAt(i);
            }
        }

        long totalPopulatedCells = 0;

        foreach (ColumnId type in valuesByType.Keys)
        {
            CacheItem firstItem = valuesByType[type].FirstOrDefault();
            if (firstItem == null)
            {
                // An empty list adds nothing to the total and creates no panel, but an existing
                // panel for that key is left in place.
                continue;
            }

            // Adds each item's Ticks, so two items with 3 and 5 add 8 to the total.
            totalPopulatedCells += valuesByType[type].Sum(gc => gc.Ticks);

            string operationName = type.ToString();
            if (!this.flowLayoutPanel1.Controls.ContainsKey(operationName))
            {
                // The panel's labels come from the first item's property keys, and only when the
                // panel is first created.
                List<string> displayValues = firstItem.Properties.Keys.ToList();
                this.flowLayoutPanel1.Controls.Add(new ItemGridPanel(type, displayValues));
            }

            // Call this again regardless in case we need to add values. 
            (this.flowLayoutPanel1.Controls[operationName] as ItemGridPanel).UpdateValues(valuesByType[type]);
        }

        int order = 0;
        IEnumerable<ItemGridPanel> results = this.flowLayoutPanel1.Controls.OfType<ItemGridPanel>();

        // OrderBy buffers the panels before the loop, so SetChildIndex can reorder the collection
        // safely; the smallest GetMinColumnTag ends at index 0.
        foreach (ItemGridPanel child in results.OrderBy(r => r.GetMinColumnTag()))
        {
            this.flowLayoutPanel1.Controls.SetChildIndex(child, order);
            order++;
        }

        // The check is inclusive, so with a limit of 1000 a total of exactly 1000 already shows
        // "First 1000 populated cells only".
        if (totalPopulatedCells >= GridDataOperationsSettings.Default().MaxCells)
        {
            this.infoLabel.Font = new Font(this.defaultfont, FontStyle.Italic);
            this.infoLabel.ForeColor = Color.DarkRed;
            this.infoLabel.Text = "First " + totalPopulatedCells.ToString() + " populated cells only";
        }
        else
        {
            this.infoLabel.Font = this.defaultfont;
            this.infoLabel.Text = "Total selected cells: " + totalPopulatedCells.ToString();
            this.infoLabel.ForeColor = SystemColors.ControlText;
        }
    }

    /// <summary>
    /// Chooses a summariser by Kind, and for temporal values also by DataType; TimeSpan and
    /// DateTimeOffset are checked before the DateTime fallback. Any other kind returns null.
    /// </summary>
    private ResourceUsage getOperationResult(List<object> values, ResultModel type, long cellCount)
    {
        if (type.Kind == ValueKind.Binary)
        {
            // OfType keeps only byte arrays and skips any other values.
            List<byte[]> dbValues = values.OfType<byte[]>().ToList();
            return new PageAnalyzer().Analyze(dbValues, cellCount);
        }
        else if (type.Kind == ValueKind.Decimal)
        {
            var dbValues = values.Select(v => Convert.ToDouble(v)).ToList();
            return new C13DoubleSummarizer().Summarize(dbValues, cellCount);
        }
        else if (type.Kind == ValueKind.Integer)
        {
            return new ObjectListSummarizer().Summarize(values, cellCount);
        }
        else if (type.Kind == ValueKind.Temporal)
        {
            if (type.DataType == typeof(TimeSpan))
            {
                List<TimeSpan> spanValues = values.OfType<TimeSpan>().ToList();
                return new C13HistogramBuilder<TimeSpan>().Build(spanValues, cellCount);
            }

            if (type.DataType == typeof(DateTimeOffset))
            {
                List<DateTimeOffset> offsetValues = values.OfType<DateTimeOffset>().ToList();
                return new C13HistogramBuilder<DateTimeOffset>().Build(offsetValues, cellCount);
            }

            var dateValues = values.Select(v => (DateTime)v).ToList();
            return new C13HistogramBuilder<DateTime>().Build(dateValues, cellCount);
        }
        else if (type.Kind == ValueKind.Text)
        {
            var dbValues = values.Select(v => v.ToString()).ToList();
            return new WordLengthStatistics().ComputeStatistics(dbValues, cellCount);
        }

        return null;
    }

    protected override void Dispose(bool disposing)
    {
        // InitializeComponent never assigns components, so the null check is what lets disposal
        // proceed.
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out a 110-pixel header docked to the top, holding the caption, a 30-pixel left spacer
    /// and the right-docked info label. Below it, panelGrid fills the rest, with a 1-pixel black
    /// line docked above the scrolling flow panel.
    /// </summary>
    private void InitializeComponent()
    {
        this.panelGrid = new Panel();
        this.flowLayoutPanel1 = new FlowLayoutPanel();
        this.captionPanel = new Panel();
        this.captionLabel = new Label();
        this.panel2 = new Panel();
        this.infoLabel = new Label();
        this.panel3 = new Panel();
        this.panelGrid.SuspendLayout();
        this.captionPanel.SuspendLayout();
        this.SuspendLayout();

        this.panelGrid.Controls.Add(this.panel3);
        this.panelGrid.Controls.Add(this.flowLayoutPanel1);
        this.panelGrid.Dock = DockStyle.Fill;
        this.panelGrid.Location = new Point(0, 110);
        this.panelGrid.Name = "panelGrid";
        this.panelGrid.Size = new System.Drawing.Size(512, 513);
        this.panelGrid.TabIndex = 4;

        this.flowLayoutPanel1.AutoScroll = true;
        this.flowLayoutPanel1.Dock = DockStyle.Fill;
        this.flowLayoutPanel1.Location = new Point(0, 0);
        this.flowLayoutPanel1.Name = "flowLayoutPanel1";
        this.flowLayoutPanel1.Padding = new Padding(0, 8, 0, 0);
        this.flowLayoutPanel1.Size = new Size(512, 513);
        this.flowLayoutPanel1.TabIndex = 4;

        this.captionPanel.BackColor = SystemColors.Control;
        this.captionPanel.Controls.Add(this.captionLabel);
        this.captionPanel.Controls.Add(this.panel2);
        this.captionPanel.Controls.Add(this.infoLabel);
        this.captionPanel.Dock = DockStyle.Top;
        this.captionPanel.Location = new Point(0, 0);
        this.captionPanel.Name = "captionPanel";
        this.captionPanel.Size = new Size(512, 110);
        this.captionPanel.TabIndex = 1;

        this.captionLabel.Dock = DockStyle.Fill;
        this.captionLabel.Location = new Point(30, 0);
        this.captionLabel.Name = "captionLabel";
        this.captionLabel.Padding = new Padding(42, 0, 0, 0);
        this.captionLabel.Size = new Size(514, 110);
        this.captionLabel.TabIndex = 0;
        this.captionLabel.Text = "Data Operations";
        this.captionLabel.TextAlign = ContentAlignment.MiddleLeft;

        this.panel2.Dock = DockStyle.Left;
        this.panel2.Location = new Point(0, 0);
        this.panel2.Name = "panel2";
        this.panel2.Size = new Size(30, 110);
        this.panel2.TabIndex = 1;

        this.infoLabel.Dock = DockStyle.Right;
        this.infoLabel.Location = new Point(515, 0);
        this.infoLabel.Name = "infoLabel";
        this.infoLabel.Padding = new Padding(42, 0, 42, 0);
        this.infoLabel.Size = new Size(419, 110);
        this.infoLabel.TabIndex = 4;
        this.infoLabel.Text = "infoLabel";
        this.infoLabel.TextAlign = ContentAlignment.MiddleCenter;

        this.panel3.BackColor = Color.Black;
        this.panel3.Dock = DockStyle.Top;
        this.panel3.Location = new Point(0, 0);
        this.panel3.Name = "panel3";
        this.panel3.Size = new Size(512, 1);
        this.panel3.TabIndex = 7;

        this.AutoScaleDimensions = new SizeF(8F, 16F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.panelGrid);
        this.Controls.Add(this.captionPanel);
        this.Name = "GridDataOperations";
        this.Size = new Size(512, 516);
        this.panelGrid.ResumeLayout(false);
        this.captionPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
