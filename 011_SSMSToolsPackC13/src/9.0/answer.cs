/*
 * A search strip user control in which three buttons switch a query text box between modes,
 * recolor it and record a mode marker in currentMatchIndex. Subscribers, registered through
 * AddSelectionChanged, receive PageRequestArgs carrying text plus a number that differs per
 * action. The operator button floats a ComparisonOperatorPanel beside the control, and that
 * panel's selections are relayed through OnOperatorSelected after its operator is copied into the
 * text box. The search button or a matching key submits the text box contents, and leaving the box
 * resets the marker.
 */
using System;

internal sealed class QuickSearchPanel : System.Windows.Forms.UserControl {
    /// <summary>
    /// Multicast subscriber list raised by operator selection, the mark button and query
    /// submission.
    /// </summary>
    private System.EventHandler<PageRequestArgs> selectionChanged;

    private ComparisonOperatorPanel operatorPanel;

    /// <summary>
    /// Mode marker written by each button click and by leaving the text box. ActivateButton reads
    /// it to decide between toggling the operator panel, resubmitting or clearing the text.
    /// </summary>
    private int currentMatchIndex;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ToolTip toolTip;

    private System.Windows.Forms.Panel topBorderPanel;

    private System.Windows.Forms.Button operatorButton;

    private System.Windows.Forms.Button searchButton;

    private System.Windows.Forms.Button markButton;

    private System.Windows.Forms.TextBox queryTextBox;

    private System.Windows.Forms.FlowLayoutPanel buttonPanel;

    private System.Windows.Forms.Panel bottomBorderPanel;

    private System.Windows.Forms.Label hintLabel;

    private System.Windows.Forms.Label statusLabel;

    private System.Windows.Forms.Label titleLabel;

    /// <summary>
    /// Lock-free add: it combines onto a snapshot and retries whenever CompareExchange shows
    /// another thread replaced the delegate in between, so concurrent subscriptions are not lost.
    /// </summary>
    internal void AddSelectionChanged(System.EventHandler<PageRequestArgs> handler) {
        System.EventHandler<PageRequestArgs> current = selectionChanged;
        System.EventHandler<PageRequestArgs> previous;
        do {
            previous = current;
            System.EventHandler<PageRequestArgs> combined = (System.EventHandler<PageRequestArgs>)System.Delegate.Combine(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, combined, previous);
        } while (current != previous);
    }

    /// <summary>
    /// Mirror of AddSelectionChanged using Delegate.Remove. Removing a handler that is not
    /// subscribed leaves the list unchanged.
    /// </summary>
    internal void RemoveSelectionChanged(System.EventHandler<PageRequestArgs> handler) {
        System.EventHandler<PageRequestArgs> current = selectionChanged;
        System.EventHandler<PageRequestArgs> previous;
        do {
            previous = current;
            System.EventHandler<PageRequestArgs> remaining = (System.EventHandler<PageRequestArgs>)System.Delegate.Remove(previous, handler);
            current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, remaining, previous);
        } while (current != previous);
    }

    internal QuickSearchPanel() {
        InitializeComponent();
        currentMatchIndex = -1;
        // The tool tips and operator panel must exist before ActivateButton runs, because it reads
        // operatorPanel. The final call puts the control into operator mode at startup.
        toolTip.SetToolTip(operatorButton, StringTable.fh(10770));
        toolTip.SetToolTip(searchButton, StringTable.fh(10813));
        toolTip.SetToolTip(markButton, StringTable.fh(10975));
        operatorPanel = new ComparisonOperatorPanel();
        operatorPanel.Visible = TableAccessor.IntAt(1) != 0;
        // Selections made in the panel flow back through OnOperatorSelected to this control's
        // subscribers.
        operatorPanel.AddSelectionChanged(new System.EventHandler<PageRequestArgs>(OnOperatorSelected));
        ActivateButton(operatorButton);
    }

    internal string GetStatusText() {
        return statusLabel.Text;
    }

    internal void SetStatusText(string text) {
        // Text longer than the table limit is replaced by a fixed string rather than truncated.
        if (text.Length > TableAccessor.IntAt(8)) {
            statusLabel.Text = StringTable.fh(10845);
        } else {
            statusLabel.Text = text;
        }
    }

    internal string GetQueryText() {
        return queryTextBox.Text;
    }

    internal int CurrentMatchIndex() {
        return currentMatchIndex;
    }

    private void OnOperatorSelected(object sender, PageRequestArgs e) {
        // With no subscribers nothing happens, not even the text box update.
        if (selectionChanged != null) {
            queryTextBox.Text = operatorPanel.GetSelectedOperator();
            selectionChanged.Invoke(sender, e);
        }
    }

    private void OperatorButton_Click(object sender, System.EventArgs e) {
        // Attaches the operator panel to this control's parent once so it can float beside the
        // control. Without a parent, the panel is not added.
        if (Parent != null) {
            if (!(operatorPanel.Parent != null)) {
                Parent.Controls.Add(operatorPanel);
            }
        }
        ActivateButton(sender as System.Windows.Forms.Button);
        currentMatchIndex = TableAccessor.IntAt(0);
    }

    private void SearchButton_Click(object sender, System.EventArgs e) {
        ActivateButton(sender as System.Windows.Forms.Button);
        currentMatchIndex = TableAccessor.IntAt(1);
    }

    private void MarkButton_Click(object sender, System.EventArgs e) {
        ActivateButton(sender as System.Windows.Forms.Button);
        currentMatchIndex = TableAccessor.IntAt(4);
    }

    /// <summary>
    /// Resets the read-only state first, then applies the given button's mode. A null button, from
    /// a sender that is not a Button, matches no branch.
    /// </summary>
    private void ActivateButton(System.Windows.Forms.Button button) {
        queryTextBox.ReadOnly = TableAccessor.IntAt(1) != 0;
        if (button == operatorButton) {
            queryTextBox.Text = operatorPanel.GetSelectedOperator();
            queryTextBox.BackColor = System.Drawing.Color.White;
            queryTextBox.BackColor = System.Drawing.Color.DarkGreen;
            // The panel is toggled only when the marker is not above the table value. Hiding it
            // returns before any event is raised.
            if (!(currentMatchIndex > TableAccessor.IntAt(0))) {
                // Visibility becomes true only when the current state, taken as 0 or 1, equals the
                // table value.
                operatorPanel.Visible = (operatorPanel.Visible ? 1 : 0) == TableAccessor.IntAt(0);
                if (!operatorPanel.Visible) {
                    return;
                }
                operatorPanel.BringToFront();
                // Places the panel to the right of the button, shifted vertically by a fraction of
                // the button height.
                operatorPanel.Location = new System.Drawing.Point(button.Right + TableAccessor.IntAt(44), button.Bottom - button.Height / TableAccessor.IntAt(4) + TableAccessor.IntAt(4));
                operatorPanel.Focus();
            }
            OnOperatorSelected(operatorPanel, new PageRequestArgs(operatorPanel.GetSelectedOperator(), TableAccessor.IntAt(1)));
        } else if (button == searchButton) {
            operatorPanel.Visible = TableAccessor.IntAt(0) != 0;
            queryTextBox.BackColor = System.Drawing.Color.RoyalBlue;
            queryTextBox.ForeColor = System.Drawing.Color.White;
            queryTextBox.ReadOnly = TableAccessor.IntAt(0) != 0;
            // Resubmits the existing text when the marker holds either of two table values, one of
            // which is set by QueryTextBox_Leave. Otherwise the box is cleared for a new query.
            if (currentMatchIndex == TableAccessor.IntAt(1) || currentMatchIndex == TableAccessor.IntAt(8)) {
                SubmitQuery(queryTextBox);
            } else {
                queryTextBox.Text = "";
            }
            queryTextBox.Focus();
        } else if (button == markButton) {
            queryTextBox.ForeColor = System.Drawing.Color.White;
            queryTextBox.BackColor = System.Drawing.Color.DarkRed;
            queryTextBox.Text = StringTable.fh(10849);
            queryTextBox.Font = new System.Drawing.Font(queryTextBox.Font, (System.Drawing.FontStyle)TableAccessor.IntAt(0));
            operatorPanel.Visible = TableAccessor.IntAt(0) != 0;
            // Subscribers get a fixed string and the mark branch's own number; the text box
            // contents are not sent.
            if (selectionChanged != null) {
                selectionChanged.Invoke(this, new PageRequestArgs(StringTable.fh(10873), TableAccessor.IntAt(8)));
            }
        }
    }

    private void QueryTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {
        System.Windows.Forms.TextBox textBox = sender as System.Windows.Forms.TextBox;
        // Keys matching the table key code submit the query. Any other key switches the font style
        // back to the non-submitted style.
        if ((int)e.KeyCode == TableAccessor.IntAt(28) || (int)e.KeyCode == TableAccessor.IntAt(28)) {
            SubmitQuery(textBox);
        } else {
            textBox.Font = new System.Drawing.Font(textBox.Font.FontFamily, textBox.Font.Size, (System.Drawing.FontStyle)TableAccessor.IntAt(0));
        }
    }

    private void SubmitQuery(System.Windows.Forms.TextBox textBox) {
        // Text whose length is not above the table value raises nothing. Otherwise the caret moves
        // to the end with no selection before subscribers get the text.
        if (textBox.Text.Length > TableAccessor.IntAt(0)) {
            textBox.Font = new System.Drawing.Font(textBox.Font.FontFamily, textBox.Font.Size, (System.Drawing.FontStyle)TableAccessor.IntAt(1));
            textBox.SelectionLength = TableAccessor.IntAt(0);
            textBox.SelectionStart = textBox.Text.Length;
            if (selectionChanged != null) {
                selectionChanged.Invoke(this, new PageRequestArgs(textBox.Text, TableAccessor.IntAt(4)));
            }
        }
    }

    private void QueryTextBox_Leave(object sender, System.EventArgs e) {
        // Sets the marker that ActivateButton treats as a resubmit case on the next search click.
        currentMatchIndex = TableAccessor.IntAt(8);
    }

    protected override void Dispose(bool disposing) {
        // The component container, which owns the tool tip, is disposed only on an explicit
        // Dispose and not during finalization.
        if (!(!disposing)) {
            if (!(components == null)) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and wires the child controls with layout suspended, then resumes layout and performs
    /// it once. The text box KeyUp and Leave handlers and each button's Click handler are attached
    /// here, so the handlers above only fire after this call.
    /// </summary>
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        toolTip = new System.Windows.Forms.ToolTip(components);
        topBorderPanel = new System.Windows.Forms.Panel();
        queryTextBox = new System.Windows.Forms.TextBox();
        buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
        operatorButton = new System.Windows.Forms.Button();
        searchButton = new System.Windows.Forms.Button();
        markButton = new System.Windows.Forms.Button();
        bottomBorderPanel = new System.Windows.Forms.Panel();
        hintLabel = new System.Windows.Forms.Label();
        statusLabel = new System.Windows.Forms.Label();
        titleLabel = new System.Windows.Forms.Label();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        toolTip.AutoPopDelay = TableAccessor.IntAt(338);
        toolTip.InitialDelay = TableAccessor.IntAt(63);
        toolTip.ReshowDelay = TableAccessor.IntAt(63);
        topBorderPanel.BackColor = System.Drawing.Color.Black;
        topBorderPanel.Dock = (System.Windows.Forms.DockStyle)TableAccessor.IntAt(1);
        topBorderPanel.Location = new System.Drawing.Point(TableAccessor.IntAt(0), TableAccessor.IntAt(0));
        topBorderPanel.Name = StringTable.fh(11652);
        topBorderPanel.Size = new System.Drawing.Size(TableAccessor.IntAt(343), TableAccessor.IntAt(1));
        topBorderPanel.TabIndex = TableAccessor.IntAt(8);
        queryTextBox.AutoCompleteMode = (System.Windows.Forms.AutoCompleteMode)TableAccessor.IntAt(1);
        queryTextBox.AutoCompleteSource = (System.Windows.Forms.AutoCompleteSource)TableAccessor.IntAt(7);
        queryTextBox.BackColor = System.Drawing.Color.Gainsboro;
        queryTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)TableAccessor.IntAt(1);
        queryTextBox.Font = new System.Drawing.Font(StringTable.fh(11661), TableAccessor.SingleAt(13), (System.Drawing.FontStyle)TableAccessor.IntAt(1), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        queryTextBox.ForeColor = System.Drawing.Color.White;
        queryTextBox.Location = new System.Drawing.Point(TableAccessor.IntAt(38), TableAccessor.IntAt(22));
        queryTextBox.Name = StringTable.fh(11680);
        queryTextBox.Size = new System.Drawing.Size(TableAccessor.IntAt(344), TableAccessor.IntAt(262));
        queryTextBox.TabIndex = TableAccessor.IntAt(7);
        queryTextBox.TextAlign = (System.Windows.Forms.HorizontalAlignment)TableAccessor.IntAt(4);
        queryTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.QueryTextBox_KeyUp);
        queryTextBox.Leave += new System.EventHandler(this.QueryTextBox_Leave);
        buttonPanel.Controls.Add(operatorButton);
        buttonPanel.Controls.Add(searchButton);
        buttonPanel.Controls.Add(markButton);
        buttonPanel.Location = new System.Drawing.Point(TableAccessor.IntAt(28), TableAccessor.IntAt(0));
        buttonPanel.Margin = new System.Windows.Forms.Padding(TableAccessor.IntAt(0));
        buttonPanel.Name = StringTable.fh(11700);
        buttonPanel.Size = new System.Drawing.Size(TableAccessor.IntAt(94), TableAccessor.IntAt(184));
        buttonPanel.TabIndex = TableAccessor.IntAt(42);
        operatorButton.BackColor = System.Drawing.Color.White;
        operatorButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapI();
        operatorButton.Location = new System.Drawing.Point(TableAccessor.IntAt(8), TableAccessor.IntAt(8));
        operatorButton.Margin = new System.Windows.Forms.Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(8), TableAccessor.IntAt(32), TableAccessor.IntAt(8));
        operatorButton.Name = StringTable.fh(11719);
        operatorButton.Size = new System.Drawing.Size(TableAccessor.IntAt(58), TableAccessor.IntAt(58));
        operatorButton.TabIndex = TableAccessor.IntAt(1);
        operatorButton.UseVisualStyleBackColor = TableAccessor.IntAt(0) != 0;
        operatorButton.Click += new System.EventHandler(this.OperatorButton_Click);
        searchButton.BackColor = System.Drawing.Color.White;
        searchButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapQ();
        searchButton.Location = new System.Drawing.Point(TableAccessor.IntAt(215), TableAccessor.IntAt(8));
        searchButton.Margin = new System.Windows.Forms.Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(8), TableAccessor.IntAt(32), TableAccessor.IntAt(8));
        searchButton.Name = StringTable.fh(11738);
        searchButton.Size = new System.Drawing.Size(TableAccessor.IntAt(58), TableAccessor.IntAt(58));
        searchButton.TabIndex = TableAccessor.IntAt(4);
        searchButton.UseVisualStyleBackColor = TableAccessor.IntAt(0) != 0;
        searchButton.Click += new System.EventHandler(this.SearchButton_Click);
        markButton.BackColor = System.Drawing.Color.White;
        markButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapP();
        markButton.Location = new System.Drawing.Point(TableAccessor.IntAt(189), TableAccessor.IntAt(8));
        markButton.Margin = new System.Windows.Forms.Padding(TableAccessor.IntAt(8), TableAccessor.IntAt(8), TableAccessor.IntAt(32), TableAccessor.IntAt(8));
        markButton.Name = StringTable.fh(11748);
        markButton.Size = new System.Drawing.Size(TableAccessor.IntAt(58), TableAccessor.IntAt(58));
        markButton.TabIndex = TableAccessor.IntAt(8);
        markButton.UseVisualStyleBackColor = TableAccessor.IntAt(0) != 0;
        markButton.Click += new System.EventHandler(this.MarkButton_Click);
        bottomBorderPanel.BackColor = System.Drawing.Color.Black;
        bottomBorderPanel.Dock = (System.Windows.Forms.DockStyle)TableAccessor.IntAt(4);
        bottomBorderPanel.Location = new System.Drawing.Point(TableAccessor.IntAt(0), TableAccessor.IntAt(184));
        bottomBorderPanel.Name = StringTable.fh(11769);
        bottomBorderPanel.Size = new System.Drawing.Size(TableAccessor.IntAt(343), TableAccessor.IntAt(1));
        bottomBorderPanel.TabIndex = TableAccessor.IntAt(7);
        hintLabel.AutoSize = TableAccessor.IntAt(1) != 0;
        hintLabel.Font = new System.Drawing.Font(StringTable.fh(11661), TableAccessor.SingleAt(6), (System.Drawing.FontStyle)TableAccessor.IntAt(0), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        hintLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(345), TableAccessor.IntAt(44));
        hintLabel.Name = StringTable.fh(11774);
        hintLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(239), TableAccessor.IntAt(28));
        hintLabel.TabIndex = TableAccessor.IntAt(32);
        hintLabel.Text = StringTable.fh(11527);
        statusLabel.BackColor = System.Drawing.Color.LightYellow;
        statusLabel.BorderStyle = (System.Windows.Forms.BorderStyle)TableAccessor.IntAt(1);
        statusLabel.FlatStyle = (System.Windows.Forms.FlatStyle)TableAccessor.IntAt(0);
        statusLabel.Font = new System.Drawing.Font(StringTable.fh(11536), TableAccessor.SingleAt(13), (System.Drawing.FontStyle)TableAccessor.IntAt(0), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        statusLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(21), TableAccessor.IntAt(22));
        statusLabel.Name = StringTable.fh(11548);
        statusLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(97), TableAccessor.IntAt(262));
        statusLabel.TabIndex = TableAccessor.IntAt(77);
        statusLabel.Text = StringTable.fh(11567);
        statusLabel.TextAlign = (System.Drawing.ContentAlignment)TableAccessor.IntAt(40);
        titleLabel.Font = new System.Drawing.Font(StringTable.fh(11661), TableAccessor.SingleAt(18), (System.Drawing.FontStyle)TableAccessor.IntAt(0), (System.Drawing.GraphicsUnit)TableAccessor.IntAt(8), (byte)TableAccessor.IntAt(57));
        titleLabel.Location = new System.Drawing.Point(TableAccessor.IntAt(233), TableAccessor.IntAt(4));
        titleLabel.Name = StringTable.fh(11571);
        titleLabel.Size = new System.Drawing.Size(TableAccessor.IntAt(132), TableAccessor.IntAt(40));
        titleLabel.TabIndex = TableAccessor.IntAt(44);
        titleLabel.Text = StringTable.fh(11576);
        titleLabel.TextAlign = (System.Drawing.ContentAlignment)TableAccessor.IntAt(27);
        AutoScaleMode = (System.Windows.Forms.AutoScaleMode)TableAccessor.IntAt(0);
        BackColor = System.Drawing.Color.Gainsboro;
        Controls.Add(statusLabel);
        Controls.Add(bottomBorderPanel);
        Controls.Add(topBorderPanel);
        Controls.Add(buttonPanel);
        Controls.Add(queryTextBox);
        Controls.Add(titleLabel);
        Controls.Add(hintLabel);
        Name = StringTable.fh(11640);
        Size = new System.Drawing.Size(TableAccessor.IntAt(343), TableAccessor.IntAt(104));
        buttonPanel.ResumeLayout(TableAccessor.IntAt(0) != 0);
        ResumeLayout(TableAccessor.IntAt(0) != 0);
        PerformLayout();
    }
}
