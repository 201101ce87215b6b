/*
 * Hosts a row of category checkboxes above a scrolling area of ChartPanel controls linked to a
 * results grid. BindGrid holds the grid weakly, labels and colours the header, and gathers the
 * grid's storage column indices before passing them on. Reset returns the control to an unbound
 * state. Each of the five category boxes shows or hides the ChartPanels whose mode matches its
 * Link value, and the All box sets all five at once. The suppressEvents flag is shared by these
 * handlers so that syncing in one direction does not set off syncing in the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

[ComVisible(true)]
public partial class FilterPanel : UserControl
{
    public static string Caption
    {
        get { return "SSMSRevealed "; }
    }

    /// <summary>
    /// Tooltips appear at once, reappear at once and stay visible for 10 seconds.
    /// </summary>
    public FilterPanel()
    {
        this.InitializeComponent();

        toolTip = new System.Windows.Forms.ToolTip();
        toolTip.AutoPopDelay = 10000;
        toolTip.InitialDelay = 0;
        toolTip.ReshowDelay = 0;
    }

    /// <summary>
    /// Clears the binding state and shows again both panels that ShowCopyrightLabel hides, so the
    /// control can be bound again.
    /// </summary>
    public void Reset()
    {
        Controls.RemoveByKey("overlayLabel");
        gridReference = null;
        suppressEvents = false;
        asr = null;
        columnLabel.Text = "";
        columnsPanel.Controls.Clear();
        columnsPanel.Show();
        filterControlsPanel.Show();
        columnColorPanel.BackColor = SystemColors.Control;
        toolTip.RemoveAll();
    }

    public void BindGrid(int index, string toolTipText, GridControl grid, Color color)
    {
        toolTip.SetToolTip(columnColorPanel, toolTipText);
        toolTip.SetToolTip(columnLabel, toolTipText);

        columnColorPanel.BackColor = color;

        // A weak reference lets the grid be collected even while this panel still exists.
        gridReference = new WeakReference(grid);

        columnLabel.Text = string.Format("Col {0}", index);

        var count = grid.ColumnsNumber;
        var columns = new List<int>();
        // UI index 0 is skipped. With ColumnsNumber 4, UI indices 1, 2 and 3 are mapped to their
        // storage indices in that order.
        for (var i = 1; i < count; i++) columns.Add(grid.GetStorageColumnIndexByUIIndex(i));

        d(index, grid, columns);
    }

    private void ShowCopyrightLabel()
    {
        // Both panels stay hidden until Reset shows them again.
        filterControlsPanel.Hide();
        columnsPanel.Hide();

        var label = new Label();
        label.Name = "copyrightLabel7";
        label.Text = "Copyright © Example Software 2014" + System.Environment.NewLine +
                     "https://www.tools.example";
        label.TextAlign = ContentAlignment.MiddleCenter;
        label.Dock = DockStyle.Fill;
        label.ForeColor = Color.DarkRed;
        label.BackColor = Color.White;
        label.Font = new Font(label.Font.FontFamily, 12F);

        Controls.Add(label);
    }

    /// <summary>
    /// components is disposed only on explicit disposal and only when it is non-null.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    #region Initialization

    private void OnChartPanelEvent(object sender, EventArgs e)
    {
        f(sender as ChartPanel);
    }

    private void FirstColumnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Visibility is updated even while suppressEvents is set, so a cascade from the All box
        // still shows or hides panels. Only the unchecking of the All box is skipped.
        SetPanelsVisible((sender as CheckBox).Checked, Link.FirstColumn);
        if (!suppressEvents) ClearAllCheckBox();
    }

    private void SecondColumnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        SetPanelsVisible((sender as CheckBox).Checked, Link.SecondColumn);
        if (!suppressEvents) ClearAllCheckBox();
    }

    private void ThirdColumnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        SetPanelsVisible((sender as CheckBox).Checked, Link.ThirdColumn);
        if (!suppressEvents) ClearAllCheckBox();
    }

    private void FourthColumnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        SetPanelsVisible((sender as CheckBox).Checked, Link.FourthColumn);
        if (!suppressEvents) ClearAllCheckBox();
    }

    private void FifthColumnCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        SetPanelsVisible((sender as CheckBox).Checked, Link.FifthColumn);
        if (!suppressEvents) ClearAllCheckBox();
    }

    private void AllColumnsCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // The flag stops each of the five handlers below from calling ClearAllCheckBox, which
        // would otherwise uncheck this box partway through the cascade.
        if (suppressEvents == false)
        {
            suppressEvents = true;

            var isChecked = (sender as CheckBox).Checked;
            firstCheckBox.Checked = isChecked;
            secondCheckBox.Checked = isChecked;
            thirdCheckBox.Checked = isChecked;
            fourthCheckBox.Checked = isChecked;
            fifthCheckBox.Checked = isChecked;

            suppressEvents = false;
        }
    }

    /// <summary>
    /// Raising the flag makes the All handler ignore this change, so unchecking All here leaves the
    /// five category boxes as they are.
    /// </summary>
    private void ClearAllCheckBox()
    {
        suppressEvents = true;
        allCheckBox.Checked = false;
        suppressEvents = false;
    }

    private void SetAllCheckBox()
    {
        suppressEvents = true;
        allCheckBox.Checked = true;
        this.suppressEvents = false;
    }

    private void SetPanelsVisible(bool visible, Link category)
    {
        // Only ChartPanel children of columnsPanel are matched, and other controls there are left
        // untouched.
        var panels = columnsPanel.Controls.OfType<ChartPanel>().Where(panel => panel.Mode.c == category);
        foreach (var panel in panels)
        {
            panel.Visible = visible;
        }
    }

    /// <summary>
    /// Docking is laid out from the last added control backwards. bottomPanel takes the bottom
    /// edge, filterControlsPanel then takes the top, separatorPanel sits under it, and columnsPanel
    /// fills what remains.
    /// </summary>
    private void InitializeComponent()
    {
        secondPanel = new System.Windows.Forms.Panel();
        this.secondColorPanel = new System.Windows.Forms.Panel();
        secondCheckBox = new System.Windows.Forms.CheckBox();
        firstPanel = new System.Windows.Forms.Panel();
        this.firstColorPanel = new System.Windows.Forms.Panel();
        firstCheckBox = new System.Windows.Forms.CheckBox();
        thirdPanel = new System.Windows.Forms.Panel();
        this.thirdColorPanel = new System.Windows.Forms.Panel();
        thirdCheckBox = new System.Windows.Forms.CheckBox();
        fourthPanel = new System.Windows.Forms.Panel();
        this.fourthColorPanel = new System.Windows.Forms.Panel();
        fourthCheckBox = new System.Windows.Forms.CheckBox();
        fifthPanel = new System.Windows.Forms.Panel();
        this.fifthColorPanel = new System.Windows.Forms.Panel();
        fifthCheckBox = new System.Windows.Forms.CheckBox();
        columnsPanel = new System.Windows.Forms.FlowLayoutPanel();
        bottomPanel = new System.Windows.Forms.Panel();
        this.allPanel = new System.Windows.Forms.Panel();
        this.allColorPanel = new System.Windows.Forms.Panel();
        this.allCheckBox = new System.Windows.Forms.CheckBox();
        this.filterControlsPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.columnInfoPanel = new System.Windows.Forms.Panel();
        this.columnLabel = new System.Windows.Forms.Label();
        this.columnColorPanel = new System.Windows.Forms.Panel();
        this.separatorPanel = new System.Windows.Forms.Panel();
        secondPanel.SuspendLayout();
        firstPanel.SuspendLayout();
        thirdPanel.SuspendLayout();
        fourthPanel.SuspendLayout();
        fifthPanel.SuspendLayout();
        this.allPanel.SuspendLayout();
        this.filterControlsPanel.SuspendLayout();
        this.columnInfoPanel.SuspendLayout();
        this.SuspendLayout();

        secondPanel.BackColor = System.Drawing.Color.Gainsboro;
        secondPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        secondPanel.Controls.Add(this.secondColorPanel);
        secondPanel.Controls.Add(secondCheckBox);
        secondPanel.Dock = System.Windows.Forms.DockStyle.Top;
        secondPanel.Location = new System.Drawing.Point(444, 19);
        secondPanel.Margin = new System.Windows.Forms.Padding(34, 19, 0, 19);
        secondPanel.Name = "firstColumnPanel";
        secondPanel.Size = new System.Drawing.Size(445, 211);
        secondPanel.TabIndex = 20;

        this.secondColorPanel.BackColor = System.Drawing.Color.DarkRed;
        this.secondColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.secondColorPanel.Location = new System.Drawing.Point(0, 0);
        this.secondColorPanel.Name = "firstColorChooseControl";
        this.secondColorPanel.Size = new System.Drawing.Size(19, 46);
        this.secondColorPanel.TabIndex = 46;

        secondCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
        secondCheckBox.BackColor = System.Drawing.Color.Gainsboro;
        secondCheckBox.Location = new System.Drawing.Point(23, 0);
        secondCheckBox.Name = "firstDrillThroughCheckbox";
        secondCheckBox.Size = new System.Drawing.Size(81, 211);
        secondCheckBox.TabIndex = 19;
        secondCheckBox.Text = "next col";
        secondCheckBox.UseVisualStyleBackColor = false;
        secondCheckBox.CheckedChanged += new System.EventHandler(SecondColumnCheckBox_CheckedChanged);

        firstPanel.BackColor = System.Drawing.Color.Gainsboro;
        firstPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        firstPanel.Controls.Add(this.firstColorPanel);
        firstPanel.Controls.Add(firstCheckBox);
        firstPanel.Dock = System.Windows.Forms.DockStyle.Top;
        firstPanel.Location = new System.Drawing.Point(376, 19);
        firstPanel.Margin = new System.Windows.Forms.Padding(34, 19, 0, 19);
        firstPanel.Name = "fifthColumnPanel";
        firstPanel.Size = new System.Drawing.Size(445, 211);
        firstPanel.TabIndex = 20;

        this.firstColorPanel.BackColor = System.Drawing.Color.FromArgb(0, 102, 103);
        this.firstColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.firstColorPanel.Location = new System.Drawing.Point(0, 0);
        this.firstColorPanel.Name = "fifthColorChooseControl";
        this.firstColorPanel.Size = new System.Drawing.Size(19, 46);
        this.firstColorPanel.TabIndex = 38;

        firstCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
        firstCheckBox.BackColor = System.Drawing.Color.Gainsboro;
        firstCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
        firstCheckBox.Location = new System.Drawing.Point(23, 0);
        firstCheckBox.Name = "fifthDrillThroughCheckbox";
        firstCheckBox.Size = new System.Drawing.Size(326, 211);
        firstCheckBox.TabIndex = 3;
        firstCheckBox.Text = "Style";
        firstCheckBox.UseVisualStyleBackColor = false;
        firstCheckBox.CheckedChanged += new System.EventHandler(FirstColumnCheckBox_CheckedChanged);

        thirdPanel.BackColor = System.Drawing.Color.Gainsboro;
        thirdPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        thirdPanel.Controls.Add(this.thirdColorPanel);
        thirdPanel.Controls.Add(thirdCheckBox);
        thirdPanel.Dock = System.Windows.Forms.DockStyle.Top;
        thirdPanel.Location = new System.Drawing.Point(446, 19);
        thirdPanel.Margin = new System.Windows.Forms.Padding(34, 19, 0, 19);
        thirdPanel.Name = "fourthColumnPanel";
        thirdPanel.Size = new System.Drawing.Size(445, 211);
        thirdPanel.TabIndex = 20;

        this.thirdColorPanel.BackColor = System.Drawing.Color.MediumSeaGreen;
        this.thirdColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.thirdColorPanel.Location = new System.Drawing.Point(0, 0);
        this.thirdColorPanel.Name = "secondColorChooseControl";
        this.thirdColorPanel.Size = new System.Drawing.Size(19, 46);
        this.thirdColorPanel.TabIndex = 31;

        thirdCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
        thirdCheckBox.BackColor = System.Drawing.Color.Gainsboro;
        thirdCheckBox.Location = new System.Drawing.Point(23, 0);
        thirdCheckBox.Name = "fourthDrillThroughCheckbox";
        thirdCheckBox.Size = new System.Drawing.Size(81, 211);
        thirdCheckBox.TabIndex = 17;
        thirdCheckBox.Text = "prev col";
        thirdCheckBox.UseVisualStyleBackColor = false;
        thirdCheckBox.CheckedChanged += new System.EventHandler(ThirdColumnCheckBox_CheckedChanged);

        fourthPanel.BackColor = System.Drawing.Color.Gainsboro;
        fourthPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        fourthPanel.Controls.Add(this.fourthColorPanel);
        fourthPanel.Controls.Add(fourthCheckBox);
        fourthPanel.Dock = System.Windows.Forms.DockStyle.Top;
        fourthPanel.Location = new System.Drawing.Point(275, 19);
        fourthPanel.Margin = new System.Windows.Forms.Padding(34, 19, 0, 19);
        fourthPanel.Name = "ag";
        fourthPanel.Size = new System.Drawing.Size(445, 211);
        fourthPanel.TabIndex = 40;

        this.fourthColorPanel.BackColor = System.Drawing.Color.Orange;
        this.fourthColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.fourthColorPanel.Location = new System.Drawing.Point(0, 0);
        this.fourthColorPanel.Name = "aq";
        this.fourthColorPanel.Size = new System.Drawing.Size(19, 46);
        this.fourthColorPanel.TabIndex = 211;

        fourthCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
        fourthCheckBox.BackColor = System.Drawing.Color.Gainsboro;
        fourthCheckBox.Location = new System.Drawing.Point(23, 0);
        fourthCheckBox.Name = "ad";
        fourthCheckBox.Size = new System.Drawing.Size(80, 211);
        fourthCheckBox.TabIndex = 33;
        fourthCheckBox.Text = "l-data_dolar";
        fourthCheckBox.UseVisualStyleBackColor = false;
        fourthCheckBox.CheckedChanged += new System.EventHandler(FourthColumnCheckBox_CheckedChanged);

        fifthPanel.BackColor = System.Drawing.Color.Gainsboro;
        fifthPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        fifthPanel.Controls.Add(this.fifthColorPanel);
        fifthPanel.Controls.Add(fifthCheckBox);
        fifthPanel.Dock = System.Windows.Forms.DockStyle.Top;
        fifthPanel.Location = new System.Drawing.Point(447, 19);
        fifthPanel.Margin = new System.Windows.Forms.Padding(34, 19, 0, 19);
        fifthPanel.Name = "sixthColumnPanel";
        fifthPanel.Size = new System.Drawing.Size(445, 211);
        fifthPanel.TabIndex = 21;

        this.fifthColorPanel.BackColor = System.Drawing.Color.Violet;
        this.fifthColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.fifthColorPanel.Location = new System.Drawing.Point(0, 0);
        this.fifthColorPanel.Name = "sixthColorChooseControl";
        this.fifthColorPanel.Size = new System.Drawing.Size(19, 46);
        this.fifthColorPanel.TabIndex = 53;

        fifthCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
        fifthCheckBox.BackColor = System.Drawing.Color.Gainsboro;
        fifthCheckBox.Location = new System.Drawing.Point(23, 0);
        fifthCheckBox.Name = "fifthColumnCellColorChangeCheckbox";
        fifthCheckBox.Size = new System.Drawing.Size(160, 211);
        fifthCheckBox.TabIndex = 34;
        fifthCheckBox.Text = "Style";
        fifthCheckBox.UseVisualStyleBackColor = false;
        fifthCheckBox.CheckedChanged += new System.EventHandler(FifthColumnCheckBox_CheckedChanged);

        columnsPanel.AutoScroll = true;
        columnsPanel.BackColor = System.Drawing.SystemColors.Control;
        columnsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        columnsPanel.Location = new System.Drawing.Point(0, 32);
        columnsPanel.Name = "columnsPanel";
        columnsPanel.Padding = new System.Windows.Forms.Padding(0, 34, 0, 40);
        columnsPanel.Size = new System.Drawing.Size(448, 449);
        columnsPanel.TabIndex = 0;

        bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, 102, 103);
        bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        bottomPanel.Location = new System.Drawing.Point(0, 376);
        bottomPanel.Name = "secondColorChooseControl";
        bottomPanel.Size = new System.Drawing.Size(448, 5);
        bottomPanel.TabIndex = 3;

        this.allPanel.BackColor = System.Drawing.Color.Gainsboro;
        this.allPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.allPanel.Controls.Add(this.allColorPanel);
        this.allPanel.Controls.Add(this.allCheckBox);
        this.allPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.allPanel.Location = new System.Drawing.Point(450, 19);
        this.allPanel.Margin = new System.Windows.Forms.Padding(34, 19, 0, 19);
        this.allPanel.Name = "secondColumnPanel";
        this.allPanel.Size = new System.Drawing.Size(445, 211);
        this.allPanel.TabIndex = 16;

        this.allColorPanel.BackColor = System.Drawing.Color.White;
        this.allColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.allColorPanel.Location = new System.Drawing.Point(0, 0);
        this.allColorPanel.Name = "firstColorChooseControl";
        this.allColorPanel.Size = new System.Drawing.Size(19, 46);
        this.allColorPanel.TabIndex = 87;

        this.allCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.allCheckBox.BackColor = System.Drawing.Color.Gainsboro;
        this.allCheckBox.Location = new System.Drawing.Point(23, 0);
        this.allCheckBox.Name = "sa";
        this.allCheckBox.Size = new System.Drawing.Size(81, 211);
        this.allCheckBox.TabIndex = 2;
        this.allCheckBox.Text = "dollar";
        this.allCheckBox.UseVisualStyleBackColor = false;
        this.allCheckBox.CheckedChanged += new System.EventHandler(AllColumnsCheckBox_CheckedChanged);

        this.filterControlsPanel.AutoSize = true;
        this.filterControlsPanel.Controls.Add(this.columnInfoPanel);
        this.filterControlsPanel.Controls.Add(this.allPanel);
        this.filterControlsPanel.Controls.Add(firstPanel);
        this.filterControlsPanel.Controls.Add(secondPanel);
        this.filterControlsPanel.Controls.Add(thirdPanel);
        this.filterControlsPanel.Controls.Add(fourthPanel);
        this.filterControlsPanel.Controls.Add(fifthPanel);
        this.filterControlsPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.filterControlsPanel.Location = new System.Drawing.Point(0, 0);
        this.filterControlsPanel.Name = "filterControlsPanel";
        this.filterControlsPanel.Size = new System.Drawing.Size(448, 73);
        this.filterControlsPanel.TabIndex = 67;

        this.columnInfoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.columnInfoPanel.Controls.Add(this.columnLabel);
        this.columnInfoPanel.Controls.Add(this.columnColorPanel);
        this.columnInfoPanel.Location = new System.Drawing.Point(34, 19);
        this.columnInfoPanel.Margin = new System.Windows.Forms.Padding(34, 19, 248, 3);
        this.columnInfoPanel.Name = "firstColumnPanel";
        this.columnInfoPanel.Size = new System.Drawing.Size(445, 211);
        this.columnInfoPanel.TabIndex = 67;

        this.columnLabel.BackColor = System.Drawing.Color.White;
        this.columnLabel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.columnLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.columnLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        this.columnLabel.Location = new System.Drawing.Point(23, 0);
        this.columnLabel.Margin = new System.Windows.Forms.Padding(3);
        this.columnLabel.Name = "ajju";
        this.columnLabel.Size = new System.Drawing.Size(81, 46);
        this.columnLabel.TabIndex = 87;
        this.columnLabel.Text = "Col";
        this.columnLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

        this.columnColorPanel.BackColor = System.Drawing.SystemColors.Control;
        this.columnColorPanel.Dock = System.Windows.Forms.DockStyle.Left;
        this.columnColorPanel.Location = new System.Drawing.Point(0, 0);
        this.columnColorPanel.Name = "chooseColorControl";
        this.columnColorPanel.Size = new System.Drawing.Size(23, 46);
        this.columnColorPanel.TabIndex = 97;

        this.separatorPanel.BackColor = System.Drawing.Color.Black;
        this.separatorPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.separatorPanel.Location = new System.Drawing.Point(0, 73);
        this.separatorPanel.Name = "chooseColumnTypeGroupBox";
        this.separatorPanel.Size = new System.Drawing.Size(448, 1);
        this.separatorPanel.TabIndex = 0;

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Controls.Add(columnsPanel);
        this.Controls.Add(this.separatorPanel);
        this.Controls.Add(this.filterControlsPanel);
        this.Controls.Add(bottomPanel);
        this.Name = "pnlContent";
        this.Size = new System.Drawing.Size(448, 292);
        secondPanel.ResumeLayout(false);
        firstPanel.ResumeLayout(false);
        thirdPanel.ResumeLayout(false);
        fourthPanel.ResumeLayout(false);
        fifthPanel.ResumeLayout(false);
        this.allPanel.ResumeLayout(false);
        this.filterControlsPanel.ResumeLayout(false);
        this.columnInfoPanel.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    #region Fields

    /// <summary>
    /// Set in BindGrid and cleared in Reset.
    /// </summary>
    private WeakReference gridReference;
    private bool suppressEvents;
    private ToolTip toolTip;
    private IContainer components;
    private FlowLayoutPanel columnsPanel;
    private Panel bottomPanel;
    private CheckBox fifthCheckBox;
    private Panel fifthPanel;
    private Panel fourthPanel;
    private CheckBox fourthCheckBox;
    private Panel firstPanel;
    private CheckBox firstCheckBox;
    private Panel thirdPanel;
    private CheckBox thirdCheckBox;
    private Panel secondPanel;
    private CheckBox secondCheckBox;
    private Panel allPanel;
    private CheckBox allCheckBox;
    private FlowLayoutPanel filterControlsPanel;
    private Panel separatorPanel;
    private Panel columnInfoPanel;
    private Label columnLabel;
    private Panel columnColorPanel;
    private Panel firstColorPanel;
    private Panel allColorPanel;
    private Panel secondColorPanel;
    private Panel thirdColorPanel;
    private Panel fourthColorPanel;
    private Panel fifthColorPanel;
    #endregion
}
