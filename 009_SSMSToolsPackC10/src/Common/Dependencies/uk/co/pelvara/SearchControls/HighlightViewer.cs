/*
 * A WinForms user control that pairs a read-only results grid with a strip of ImageOverlayControl
 * tabs above a rich text box. Double-clicking a first-column cell, or moving onto one with
 * Up/Down, passes that row's command text to searchResultAction. Left/Right cycle the active tab,
 * wrapping at either end, and scroll the strip to keep it in view. ActivateTab does the switching;
 * GetSelectedTab finds the tab whose info panel is showing and moves focus back to the grid, so
 * the arrow keys keep reaching these handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class HighlightViewer : UserControl
{
    /// <summary>
    /// Text shown for each tab, keyed by the tab's GetHashCode() value; ActivateTab reads it and
    /// ClearAll empties it.
    /// </summary>
    private Dictionary<int, string> runnerSearchCommands;
    /// <summary>
    /// Receives the first-column text of the result row the user picks.
    /// </summary>
    private Action<string> searchResultAction;
    /// <summary>
    /// When non-null, ActivateTab highlights every match of this pattern in the output box.
    /// </summary>
    private Regex sqlFilteringRegex;
    private bool refreshInProgress;
    private System.ComponentModel.IContainer components = null;
    private DataGridView dataGridSearchResults;
    private DataGridViewTextBoxColumn ColumnSearchCommand;
    private DataGridViewTextBoxColumn ColumnDescription;
    private Label labelErrorMessage;
    private Panel labelObjectInfo;
    private TextBox textBoxRemark;
    private SplitContainer split_two;
    private RichTextBox outputSearchResults;
    private Panel metadataTabContainerPanel;
    private TextBox txtRemarkOutput;
    private DataGridViewImageColumn pictureSearchResultLoader;

    public HighlightViewer()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns the control to an empty state: no tabs, no result rows and blank text boxes.
    /// </summary>
    public void ClearAll()
    {
        runnerSearchCommands.Clear();
        metadataTabContainerPanel.Controls.Clear();
        textBoxRemark.Text = "";
        outputSearchResults.Text = "";
        txtRemarkOutput.Text = "";
        dataGridSearchResults.Rows.Clear();
    }

    private void tab_Click(object sender, EventArgs eventArgument)
    {
        GetSelectedTab();
        ImageOverlayControl clickedTab = sender as ImageOverlayControl;
        ActivateTab(clickedTab);
    }

    private void dataGridResults_CellDoubleClick(object sender, DataGridViewCellEventArgs eventArg)
    {
        try
        {
            // RowIndex is -1 for the header row, so header clicks are ignored; only the first
            // column triggers the callback.
            if (eventArg.ColumnIndex == 0 && eventArg.RowIndex >= 0)
            {
                var commandText = ((DataGridView)sender)[StringLookup.fg(13310), eventArg.RowIndex].Value.ToString();
                searchResultAction(commandText);
            }
        }
        catch (Exception exception)
        {
        }
    }

    private void dataGridResults_KeyUp(object sender, KeyEventArgs eventArgument)
    {
        try
        {
            if (eventArgument.KeyCode == Keys.Down || eventArgument.KeyCode == Keys.Up)
            {
                var dataGrid = sender as DataGridView;

                if (dataGrid.CurrentCell.ColumnIndex == 0 && dataGrid.CurrentCell.RowIndex >= 0)
                {

                    var commandText = dataGrid[StringLookup.fg(13294), dataGrid.CurrentRow.Index].Value.ToString();
                    searchResultAction(commandText);
                }
            }
        }
        catch (Exception exception)
        {
        }
    }

    private void dataGridResults_KeyDown(object sender, KeyEventArgs eventArgument)
    {
        try
        {
            if (eventArgument.KeyCode == Keys.Left || eventArgument.KeyCode == Keys.Right)
            {
                var tabPages = metadataTabContainerPanel.Controls.OfType<ImageOverlayControl>().ToList();

                // With a single tab there is nowhere to move, so the active tab is left as it is.
                if (tabPages.Count == 1)
                {
                    return;
                }

                ImageOverlayControl currentTab =
                    tabPages.Where(c => c.IsInfoPanelVisible()).FirstOrDefault();
                // If no tab shows its info panel, index 0 is treated as the current tab.
                int currentTabIndex = currentTab == null ? 0 : currentTab.GetImageIndex();

                if (eventArgument.KeyCode == Keys.Left)
                {
                    // Wraps around, for example with 4 tabs Left from index 0 goes to 3, and Right
                    // from 3 goes to 0.
                    if (currentTabIndex > 0)
                    {
                        int decrementedCurrent = currentTabIndex;
                        currentTabIndex = decrementedCurrent - 1;
                    }
                    else
                    {
                        currentTabIndex = tabPages.Count - 1;
                    }
                }
                else
                {
                    if (currentTabIndex < tabPages.Count - 1)
                    {
                        int incrementedCurrent = currentTabIndex;
                        currentTabIndex = incrementedCurrent + 1;
                    }
                    else
                    {
                        currentTabIndex = 0;
                    }
                }

                // The target is found by each tab's own image index, not by its position in the
                // Controls list.
                ImageOverlayControl selectedTab = tabPages.Where(page => page.GetImageIndex() == currentTabIndex).FirstOrDefault();
                ActivateTab(selectedTab);

                if (metadataTabContainerPanel.HorizontalScroll != null)
                {
                    int selectedTabIndex = selectedTab.GetImageIndex();
                    // Assumes every tab is as wide as the first plus a 5 px gap, so with width 60
                    // the step is 65 and index 3 scrolls to 3*65 - 32 = 163.
                    int currentTabSize = tabPages[0].Width + 5;

                    metadataTabContainerPanel.AutoScrollPosition =
                        new Point(selectedTabIndex * currentTabSize - currentTabSize / 2, 0);
                }
            }
            else if (eventArgument.KeyCode == Keys.Down || eventArgument.KeyCode == Keys.Up)
            {
                eventArgument.Handled = true;
            }
        }
        catch (Exception exception)
        {
        }
    }

    private void metadataTabContainerPanel_MouseClick(object sender, MouseEventArgs eventArgument)
    {
        // A click on the strip's background re-activates the visible tab, which also returns focus
        // to the grid.
        ImageOverlayControl previouslySelected = GetSelectedTab();
        ActivateTab(previouslySelected);
    }

    private ImageOverlayControl GetSelectedTab()
    {
        ImageOverlayControl selectedTab = null;

        try
        {
            refreshInProgress = true;

            ImageOverlayControl visibleTab = metadataTabContainerPanel.Controls.OfType<ImageOverlayControl>()
                .Where(c => c.IsInfoPanelVisible())
                .FirstOrDefault();
            int visibleTabIndex = visibleTab == null ? 0 : visibleTab.GetImageIndex();

            // Moving focus to the grid keeps the arrow-key handlers receiving keys after a tab
            // click.
            dataGridSearchResults.Select();

            // Returns the tab whose image index matches the visible one, or the tab with index 0
            // when none is visible.
            selectedTab = metadataTabContainerPanel.Controls.OfType<ImageOverlayControl>()
                .Where(c => c.GetImageIndex() == visibleTabIndex)
                .FirstOrDefault();
        }
        catch (Exception exception)
        {
        }

        return selectedTab;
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
    /// Layout is suspended while the left panel gets the grid above a bottom-docked message label,
    /// and the right panel gets the tab strip, the remark panel, the filling output box and a
    /// hidden text box. Layout resumes once at the end.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
        dataGridSearchResults = new DataGridView();
        ColumnSearchCommand = new DataGridViewTextBoxColumn();
        ColumnDescription = new DataGridViewTextBoxColumn();
        labelErrorMessage = new Label();
        labelObjectInfo = new Panel();
        textBoxRemark = new TextBox();
        split_two = new SplitContainer();
        outputSearchResults = new RichTextBox();
        metadataTabContainerPanel = new Panel();
        txtRemarkOutput = new TextBox();
        pictureSearchResultLoader = new DataGridViewImageColumn();

        ((System.ComponentModel.ISupportInitialize)dataGridSearchResults).BeginInit();
        labelObjectInfo.SuspendLayout();
        split_two.Panel1.SuspendLayout();
        split_two.Panel2.SuspendLayout();
        split_two.SuspendLayout();
        SuspendLayout();
        dataGridSearchResults.AllowUserToAddRows = false;
        dataGridSearchResults.AllowUserToDeleteRows = false;
        dataGridSearchResults.AllowUserToResizeRows = false;
        dataGridSearchResults.BackgroundColor = Color.White;
        dataGridSearchResults.BorderStyle = BorderStyle.None;
        dataGridSearchResults.CausesValidation = false;
        dataGridSearchResults.Columns.AddRange(new DataGridViewColumn[] { ColumnSearchCommand, ColumnDescription });
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = SystemColors.Window;
        cellStyle.Font = new Font(StringLookup.fg(13278), 10F, FontStyle.Regular, GraphicsUnit.Point, 50);
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        dataGridSearchResults.DefaultCellStyle = cellStyle;
        dataGridSearchResults.Dock = DockStyle.Fill;
        dataGridSearchResults.Location = new Point(0, 0);
        dataGridSearchResults.MultiSelect = false;
        dataGridSearchResults.Name = StringLookup.fg(13365);
        dataGridSearchResults.ReadOnly = true;
        dataGridSearchResults.RowHeadersVisible = false;
        dataGridSearchResults.RowTemplate.DefaultCellStyle.Font = new Font(StringLookup.fg(13278), 10F, FontStyle.Regular, GraphicsUnit.Point, 50);
        dataGridSearchResults.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        dataGridSearchResults.Size = new Size(292, 293);
        dataGridSearchResults.TabIndex = 2;
        dataGridSearchResults.CellDoubleClick += dataGridResults_CellDoubleClick;
        dataGridSearchResults.RowEnter += dataGridResults_RowEnter;
        dataGridSearchResults.KeyDown += dataGridResults_KeyDown;
        dataGridSearchResults.KeyUp += dataGridResults_KeyUp;
        ColumnSearchCommand.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        ColumnSearchCommand.HeaderText = StringLookup.fg(13349);
        ColumnSearchCommand.Name = StringLookup.fg(13339);
        ColumnSearchCommand.ReadOnly = true;
        ColumnDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        ColumnDescription.HeaderText = StringLookup.fg(13323);
        ColumnDescription.Name = StringLookup.fg(13428);
        ColumnDescription.ReadOnly = true;
        ColumnDescription.Width = 70;
        labelErrorMessage.BackColor = Color.White;
        labelErrorMessage.Dock = DockStyle.Bottom;
        labelErrorMessage.Font = new Font(StringLookup.fg(13278), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 50);
        labelErrorMessage.ForeColor = Color.DarkRed;
        labelErrorMessage.Location = new Point(0, 293);
        labelErrorMessage.Name = StringLookup.fg(13438);
        labelErrorMessage.Size = new Size(292, 119);
        labelErrorMessage.TabIndex = 3;
        labelErrorMessage.Text = StringLookup.fg(13415);
        labelErrorMessage.TextAlign = ContentAlignment.MiddleCenter;
        labelObjectInfo.BackColor = Color.Black;
        labelObjectInfo.Controls.Add(textBoxRemark);
        labelObjectInfo.Dock = DockStyle.Top;
        labelObjectInfo.Location = new Point(0, 294);
        labelObjectInfo.Name = StringLookup.fg(13489);
        labelObjectInfo.Size = new Size(295, 83);
        labelObjectInfo.TabIndex = 46;
        textBoxRemark.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
        textBoxRemark.BackColor = SystemColors.Window;
        textBoxRemark.BorderStyle = BorderStyle.None;
        textBoxRemark.Font = new Font(StringLookup.fg(13278), 9.75F, FontStyle.Bold, GraphicsUnit.Point, 50);
        textBoxRemark.ForeColor = Color.FromArgb(0, 102, 103);
        textBoxRemark.Location = new Point(0, 1);
        textBoxRemark.Multiline = true;
        textBoxRemark.Name = StringLookup.fg(13494);
        textBoxRemark.ReadOnly = true;
        textBoxRemark.Size = new Size(295, 152);
        textBoxRemark.TabIndex = 87;
        textBoxRemark.TextAlign = HorizontalAlignment.Center;
        split_two.BorderStyle = BorderStyle.FixedSingle;
        split_two.Dock = DockStyle.Fill;
        split_two.Location = new Point(0, 0);
        split_two.Name = StringLookup.fg(13474);
        split_two.Panel1.Controls.Add(dataGridSearchResults);
        split_two.Panel1.Controls.Add(labelErrorMessage);
        split_two.Panel2.BackColor = Color.OldLace;
        split_two.Panel2.Controls.Add(outputSearchResults);
        split_two.Panel2.Controls.Add(labelObjectInfo);
        split_two.Panel2.Controls.Add(metadataTabContainerPanel);
        split_two.Panel2.Controls.Add(txtRemarkOutput);
        split_two.Size = new Size(296, 297);
        split_two.SplitterDistance = 298;
        split_two.TabIndex = 31;
        outputSearchResults.BackColor = SystemColors.Window;
        outputSearchResults.BorderStyle = BorderStyle.None;
        outputSearchResults.Dock = DockStyle.Fill;
        outputSearchResults.Font = new Font(StringLookup.fg(13458), 10.5F, FontStyle.Regular, GraphicsUnit.Point, 50);
        outputSearchResults.Location = new Point(0, 115);
        outputSearchResults.Name = StringLookup.fg(13470);
        outputSearchResults.ReadOnly = true;
        outputSearchResults.Size = new Size(295, 299);
        outputSearchResults.TabIndex = 97;
        outputSearchResults.Text = "";
        outputSearchResults.WordWrap = false;
        metadataTabContainerPanel.AutoScroll = true;
        metadataTabContainerPanel.BackColor = Color.LightGray;
        metadataTabContainerPanel.Dock = DockStyle.Top;
        metadataTabContainerPanel.Location = new Point(0, 0);
        metadataTabContainerPanel.Name = StringLookup.fg(13556);
        metadataTabContainerPanel.Size = new Size(295, 294);
        metadataTabContainerPanel.TabIndex = 38;
        metadataTabContainerPanel.MouseClick += metadataTabContainerPanel_MouseClick;
        txtRemarkOutput.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
        txtRemarkOutput.BackColor = SystemColors.Window;
        txtRemarkOutput.Location = new Point(0, 115);
        txtRemarkOutput.Multiline = true;
        txtRemarkOutput.Name = StringLookup.fg(13542);
        txtRemarkOutput.ScrollBars = ScrollBars.Both;
        txtRemarkOutput.Size = new Size(295, 299);
        txtRemarkOutput.TabIndex = 31;
        txtRemarkOutput.Visible = false;
        pictureSearchResultLoader.HeaderText = "";
        pictureSearchResultLoader.ImageLayout = DataGridViewImageCellLayout.Zoom;
        pictureSearchResultLoader.Name = StringLookup.fg(13521);
        pictureSearchResultLoader.ReadOnly = true;
        pictureSearchResultLoader.Resizable = DataGridViewTriState.False;
        pictureSearchResultLoader.ToolTipText = StringLookup.fg(13512);
        pictureSearchResultLoader.Width = 31;
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(split_two);
        Name = StringLookup.fg(13630);
        Size = new Size(296, 297);
        ((System.ComponentModel.ISupportInitialize)dataGridSearchResults).EndInit();
        labelObjectInfo.ResumeLayout(false);
        labelObjectInfo.PerformLayout();
        split_two.Panel1.ResumeLayout(false);
        split_two.Panel2.ResumeLayout(false);
        split_two.Panel2.PerformLayout();
        split_two.ResumeLayout(false);
        ResumeLayout(false);
    }
}
