/*
 * A WinForms control that shows a grid of messages on the left and, on the right, a strip of
 * answer controls above a read-only code viewer. Selecting an answer by clicking the strip or
 * pressing Up or Down in the grid does several things: it hides every other answer's right panel,
 * shows its own, puts its caption in the message box and loads its stored code with regex matches
 * highlighted. Double-clicking a grid row, or pressing Enter on its Message cell, hands that
 * cell's text to Callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

internal sealed partial class ResultsBrowser : UserControl
{
    /// <summary>
    /// Code text keyed by the GetHashCode of the C13ImageOverlayControl that shows it, read back in
    /// SelectHeader.
    /// </summary>
    private Dictionary<int, string> Answers;
    /// <summary>
    /// Receives the Message cell text of the row chosen by double-click or Enter.
    /// </summary>
    private Action<string> Callback;
    /// <summary>
    /// When set, every match in the shown code is painted WhiteSmoke on DarkRed; when null, the
    /// code is shown plain.
    /// </summary>
    private Regex CodeMatch;
    private bool activated;

    private System.ComponentModel.IContainer components = null;
    private DataGridView AnswerListGrid;
    private DataGridViewTextBoxColumn MessageColumn;
    private DataGridViewTextBoxColumn DetailColumn;
    private Label NoResultsLabel;
    private Panel MessagePanel;
    private TextBox MessageTextBox;
    private SplitContainer ResultsSplitContainer;
    private RichTextBox QueryTextEditor;
    private Panel AnswerPanel;
    private TextBox ResponseTextBox;
    private DataGridViewImageColumn ImageColumn;

    public ResultsBrowser()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Removing the answer controls also leaves keyboard navigation nothing to select until new
    /// ones are added.
    /// </summary>
    public void Clear()
    {
        Answers.Clear();

        AnswerPanel.Controls.Clear();

        MessageTextBox.Text = "";
        QueryTextEditor.Text = "";
        ResponseTextBox.Text = "";

        AnswerListGrid.Rows.Clear();
    }

    /// <summary>
    /// ActiveAnswer moves focus to the grid so later arrow keys reach OnAnswerListKeyDown; a sender
    /// that isn't an overlay control selects nothing.
    /// </summary>
    private void OnAnswerActivated(object sender, EventArgs e)
    {
        ActiveAnswer();

        var codeControl = sender as C13ImageOverlayControl;

        SelectHeader(codeControl);
    }

    private void SelectHeader(C13ImageOverlayControl codeControl)
    {
        if (codeControl != null)
        {
            AnswerPanel.Controls.OfType<C13ImageOverlayControl>().ToList().ForEach(o => o.HideRightPanel());

            codeControl.ShowRightPanel();

            MessageTextBox.Text = codeControl.GetCaption();

            string code = "";

            // With no entry for this control's hash code, code is left null.
            Answers.TryGetValue(codeControl.GetHashCode(), out code);

            QueryTextEditor.Text = code;

            if (CodeMatch != null)
            {
                // Repaint the whole text in default colours first, so highlights from the previous
                // answer don't linger.
                QueryTextEditor.SelectAll();

                QueryTextEditor.SelectionBackColor = Color.White;
                QueryTextEditor.SelectionColor = Color.Black;

                foreach (Match match in CodeMatch.Matches(QueryTextEditor.Text))
                {
                    QueryTextEditor.Select(match.Index, match.Length);
                    QueryTextEditor.SelectionBackColor = Color.DarkRed;
                    QueryTextEditor.SelectionColor = Color.WhiteSmoke;
                }

                // Collapse the selection so the last match isn't left selected.
                QueryTextEditor.Select(0, 0);

                QueryTextEditor.SelectionBackColor = Color.White;
                QueryTextEditor.SelectionColor = Color.Black;
            }
        }
    }

    private void OnAnswerListCellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // A row index of -1 means the column header was double-clicked.
        if (e.RowIndex >= 0)
        {
            var message = (sender as DataGridView)["Message", e.RowIndex].Value.ToString();

            Callback(message);
        }
    }

    private void OnAnswerListKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            var dataGridView = sender as DataGridView;

            // Column 0 is the Message column, the first one added to the grid.
            if (dataGridView.CurrentCell != null && dataGridView.CurrentCell.ColumnIndex == 0 && dataGridView.CurrentCell.RowIndex >= 0)
            {
                var message = dataGridView["Message", dataGridView.CurrentRow.Index].Value.ToString();

                Callback(message);
            }
        }
    }

    private void OnAnswerListKeyDown(object sender, KeyEventArgs e)
    {
        switch (e.KeyCode)
        {
            case Keys.Down:
            case Keys.Up:
                var answers = AnswerPanel.Controls.OfType<C13ImageOverlayControl>().ToList();

                // With zero answers this still runs, but no control matches the computed index, so
                // nothing is selected.
                if (answers.Count != 1)
                {
                    var active = answers.Where(o => o.IsRightPanelVisible()).FirstOrDefault();

                    // Up and Down wrap around: with 4 answers, Up from index 0 gives 3, and Down
                    // from 3 gives 0.
                    var activeIndex = active == null ? 0 : active.GetIndex();

                    if (e.KeyCode == Keys.Up)
                    {
                        if (activeIndex > 0)
                        {
                            activeIndex--;
                        }
                        else
                        {
                            activeIndex = answers.Count - 1;
                        }
                    }
                    else
                    {
                        if (activeIndex < answers.Count - 1)
                        {
                            activeIndex++;
                        }
                        else
                        {
                            activeIndex = 0;
                        }
                    }

                    // Looked up by GetIndex value, not by position in the list.
                    var selected = answers.Where(o => o.GetIndex() == activeIndex).FirstOrDefault();

                    SelectHeader(selected);

                    if (selected != null && AnswerPanel.HorizontalScroll != null)
                    {
                        var index = selected.GetIndex();

                        var width = answers[0].Width + 5;

                        // Centres the selection in the strip: with a width of 100 plus 5 and index
                        // 3, x = 3*105 - 52 = 263.
                        AnswerPanel.AutoScrollPosition = new Point((index) * (width) - width / 2, 0);
                    }
                }
                break;
            case Keys.Enter:
                // Keeps the grid from moving to the next row on Enter, so KeyUp still sees the row
                // the user was on.
                e.Handled = true;
                break;
        }
    }

    private void OnAnswerPanelMouseClick(object sender, MouseEventArgs e)
    {
        var active = ActiveAnswer();

        SelectHeader(active);
    }

    private C13ImageOverlayControl ActiveAnswer()
    {
        activated = true;

        var visible = AnswerPanel.Controls.OfType<C13ImageOverlayControl>().Where(o => o.IsRightPanelVisible()).FirstOrDefault();

        // With no right panel visible, the first answer (index 0) becomes active.
        var activeIndex = visible == null ? 0 : visible.GetIndex();

        AnswerListGrid.Select();

        return AnswerPanel.Controls.OfType<C13ImageOverlayControl>().Where(o => o.GetIndex() == activeIndex).FirstOrDefault();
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
    /// The grid's column Name "Message" is what the double-click and Enter handlers index by;
    /// ResponseTextBox starts hidden, beneath the code viewer.
    /// </summary>
    private void InitializeComponent()
    {
        var cellStyle = new DataGridViewCellStyle();
        AnswerListGrid = new DataGridView();
        MessageColumn = new DataGridViewTextBoxColumn();
        DetailColumn = new DataGridViewTextBoxColumn();
        NoResultsLabel = new Label();
        MessagePanel = new Panel();
        MessageTextBox = new TextBox();
        ResultsSplitContainer = new SplitContainer();
        QueryTextEditor = new RichTextBox();
        AnswerPanel = new Panel();
        ResponseTextBox = new TextBox();
        ImageColumn = new DataGridViewImageColumn();
        ((System.ComponentModel.ISupportInitialize)AnswerListGrid).BeginInit();
        MessagePanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)ResultsSplitContainer).BeginInit();
        ResultsSplitContainer.Panel1.SuspendLayout();
        ResultsSplitContainer.Panel2.SuspendLayout();
        ResultsSplitContainer.SuspendLayout();
        SuspendLayout();

        AnswerListGrid.AllowUserToAddRows = false;
        AnswerListGrid.AllowUserToDeleteRows = false;
        AnswerListGrid.AllowUserToResizeRows = false;
        AnswerListGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
        AnswerListGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        AnswerListGrid.BackgroundColor = Color.White;
        AnswerListGrid.BorderStyle = BorderStyle.None;
        AnswerListGrid.CausesValidation = false;
        AnswerListGrid.ColumnHeadersHeight = 25;
        AnswerListGrid.Columns.AddRange(new DataGridViewColumn[] { MessageColumn, DetailColumn });
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = SystemColors.Window;
        cellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        AnswerListGrid.DefaultCellStyle = cellStyle;
        AnswerListGrid.Dock = DockStyle.Fill;
        AnswerListGrid.Location = new Point(0, 0);
        AnswerListGrid.MultiSelect = false;
        AnswerListGrid.Name = "AnswerListGrid";
        AnswerListGrid.ReadOnly = true;
        AnswerListGrid.RowHeadersVisible = false;
        AnswerListGrid.RowTemplate.DefaultCellStyle.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
        AnswerListGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        AnswerListGrid.Size = new Size(298, 398);
        AnswerListGrid.TabIndex = 2;
        AnswerListGrid.CellDoubleClick += OnAnswerListCellDoubleClick;
        AnswerListGrid.RowEnter += OnAnswerListRowEnter;
        AnswerListGrid.KeyDown += OnAnswerListKeyDown;
        AnswerListGrid.KeyUp += OnAnswerListKeyUp;

        MessageColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        MessageColumn.HeaderText = "Message";
        MessageColumn.Name = "Message";
        MessageColumn.ReadOnly = true;

        DetailColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        DetailColumn.HeaderText = "Details";
        DetailColumn.Name = "Details";
        DetailColumn.ReadOnly = true;
        DetailColumn.Width = 75;

        NoResultsLabel.BackColor = Color.White;
        NoResultsLabel.Dock = DockStyle.Bottom;
        NoResultsLabel.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
        NoResultsLabel.ForeColor = Color.DarkRed;
        NoResultsLabel.Location = new Point(0, 398);
        NoResultsLabel.Name = "NoResultsLabel";
        NoResultsLabel.Size = new Size(298, 100);
        NoResultsLabel.TabIndex = 3;
        NoResultsLabel.Text = "No results.";
        NoResultsLabel.TextAlign = ContentAlignment.MiddleCenter;

        MessagePanel.BackColor = Color.Black;
        MessagePanel.Controls.Add(MessageTextBox);
        MessagePanel.Dock = DockStyle.Top;
        MessagePanel.Location = new Point(0, 180);
        MessagePanel.Name = "MessagePanel";
        MessagePanel.Size = new Size(694, 40);
        MessagePanel.TabIndex = 6;

        MessageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        MessageTextBox.BackColor = SystemColors.Window;
        MessageTextBox.BorderStyle = BorderStyle.None;
        MessageTextBox.Font = new Font("Segoe UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
        MessageTextBox.ForeColor = Color.FromArgb(0, 122, 204);
        MessageTextBox.Location = new Point(0, 1);
        MessageTextBox.Multiline = true;
        MessageTextBox.Name = "MessageTextBox";
        MessageTextBox.ReadOnly = true;
        MessageTextBox.Size = new Size(694, 38);
        MessageTextBox.TabIndex = 7;
        MessageTextBox.TextAlign = HorizontalAlignment.Center;

        ResultsSplitContainer.BorderStyle = BorderStyle.FixedSingle;
        ResultsSplitContainer.Dock = DockStyle.Fill;
        ResultsSplitContainer.Location = new Point(0, 0);
        ResultsSplitContainer.Name = "ResultsSplitContainer";
        ResultsSplitContainer.Panel1.Controls.Add(AnswerListGrid);
        ResultsSplitContainer.Panel1.Controls.Add(NoResultsLabel);
        ResultsSplitContainer.Panel2.BackColor = Color.OldLace;
        ResultsSplitContainer.Panel2.Controls.Add(QueryTextEditor);
        ResultsSplitContainer.Panel2.Controls.Add(MessagePanel);
        ResultsSplitContainer.Panel2.Controls.Add(AnswerPanel);
        ResultsSplitContainer.Panel2.Controls.Add(ResponseTextBox);
        ResultsSplitContainer.Size = new Size(1000, 500);
        ResultsSplitContainer.SplitterDistance = 300;
        ResultsSplitContainer.TabIndex = 20;

        QueryTextEditor.BackColor = SystemColors.Window;
        QueryTextEditor.BorderStyle = BorderStyle.None;
        QueryTextEditor.Dock = DockStyle.Fill;
        QueryTextEditor.Font = new Font("Consolas", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
        QueryTextEditor.Location = new Point(0, 220);
        QueryTextEditor.Name = "QueryTextEditor";
        QueryTextEditor.ReadOnly = true;
        QueryTextEditor.Size = new Size(694, 278);
        QueryTextEditor.TabIndex = 8;
        QueryTextEditor.Text = "";
        QueryTextEditor.WordWrap = false;

        AnswerPanel.AutoScroll = true;
        AnswerPanel.BackColor = Color.LightGray;
        AnswerPanel.Dock = DockStyle.Top;
        AnswerPanel.Location = new Point(0, 0);
        AnswerPanel.Name = "AnswerPanel";
        AnswerPanel.Size = new Size(694, 180);
        AnswerPanel.TabIndex = 4;
        AnswerPanel.TabStop = true;
        AnswerPanel.MouseClick += OnAnswerPanelMouseClick;

        ResponseTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ResponseTextBox.BackColor = SystemColors.Window;
        ResponseTextBox.Location = new Point(0, 220);
        ResponseTextBox.Multiline = true;
        ResponseTextBox.Name = "ResponseTextBox";
        ResponseTextBox.ScrollBars = ScrollBars.Both;
        ResponseTextBox.Size = new Size(694, 278);
        ResponseTextBox.TabIndex = 20;
        ResponseTextBox.Visible = false;

        ImageColumn.HeaderText = "";
        ImageColumn.ImageLayout = DataGridViewImageCellLayout.Zoom;
        ImageColumn.Name = "ImageColumn";
        ImageColumn.ReadOnly = true;
        ImageColumn.Resizable = DataGridViewTriState.False;
        ImageColumn.ToolTipText = "Preview";
        ImageColumn.Width = 20;

        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(ResultsSplitContainer);
        Name = "ResultsBrowser";
        Size = new Size(1000, 500);
        ((System.ComponentModel.ISupportInitialize)AnswerListGrid).EndInit();
        MessagePanel.ResumeLayout(false);
        MessagePanel.PerformLayout();
        ResultsSplitContainer.Panel1.ResumeLayout(false);
        ResultsSplitContainer.Panel2.ResumeLayout(false);
        ResultsSplitContainer.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)ResultsSplitContainer).EndInit();
        ResultsSplitContainer.ResumeLayout(false);
        ResumeLayout(false);
    }
}
