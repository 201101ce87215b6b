/*
 * A small input strip whose three buttons switch one text box between picking from a floating
 * option panel, typing free text and a cleared state. It reports each result to subscribers
 * through one event, whose code is 1 for a panel choice, 2 for submitted text and 3 for a clear.
 * Every click goes through ApplyButtonMode, which reads selectedIndex before the click handler
 * overwrites it. So the mode being left decides whether the panel toggles or typed text is
 * submitted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;

internal sealed class LookupPanel : UserControl
{
    private EventHandler<NamedValueEventArgs> searchRequested;
    private RadioOptionPanel optionPanel;
    /// <summary>
    /// Starts at -1. A Lookup click sets 0, Edit sets 1 and Clear sets 2. It becomes 3 whenever the
    /// text box loses focus.
    /// </summary>
    private int selectedIndex;
    private IContainer components;
    private ToolTip toolTip;
    private Panel topBorder;
    private Button btnLookup;
    private Button btnEdit;
    private Button btnClear;
    private TextBox txtInput;
    private FlowLayoutPanel buttonPanel;
    private Panel bottomBorder;
    private Label lblHint;
    private Label lblValue;
    private Label lblTitle;

    internal LookupPanel()
    {
        InitializeComponent();
        selectedIndex = -1;
        toolTip.SetToolTip(btnLookup, StringTable.fi(18352));
        toolTip.SetToolTip(btnEdit, StringTable.fi(18320));
        toolTip.SetToolTip(btnClear, StringTable.fi(18405));
        optionPanel = new RadioOptionPanel();
        // Starts visible so that the ApplyButtonMode call below, which runs with selectedIndex
        // still at -1, toggles it to hidden.
        optionPanel.Visible = true;
        optionPanel.AddSelectionChanged(OptionPanel_SelectionChanged);
        ApplyButtonMode(btnLookup);
    }

    internal void AddSearchRequested(EventHandler<NamedValueEventArgs> handler)
    {
        // Combines against a snapshot and retries if another thread replaced the delegate before
        // CompareExchange stored the result.
        EventHandler<NamedValueEventArgs> current = searchRequested;
        EventHandler<NamedValueEventArgs> previous;
        do
        {
            previous = current;
            EventHandler<NamedValueEventArgs> combined = (EventHandler<NamedValueEventArgs>)Delegate.Combine(previous, handler);
            current = Interlocked.CompareExchange(ref searchRequested, combined, previous);
        }
        while (current != previous);
    }

    internal void RemoveSearchRequested(EventHandler<NamedValueEventArgs> handler)
    {
        EventHandler<NamedValueEventArgs> current = searchRequested;
        EventHandler<NamedValueEventArgs> previous;
        do
        {
            previous = current;
            EventHandler<NamedValueEventArgs> remaining = (EventHandler<NamedValueEventArgs>)Delegate.Remove(previous, handler);
            current = Interlocked.CompareExchange(ref searchRequested, remaining, previous);
        }
        while (current != previous);
    }

    internal string GetValue()
    {
        return lblValue.Text;
    }

    internal void SetValue(string value)
    {
        // "42" is shown as is, while "1234" is replaced by a fixed table string. A null value
        // throws here.
        if (value.Length > 3)
        {
            lblValue.Text = StringTable.fi(18267);
        }
        else
        {
            lblValue.Text = value;
        }
    }

    internal string GetInputText()
    {
        return txtInput.Text;
    }

    internal int GetSelectedIndex()
    {
        return selectedIndex;
    }

    private void OptionPanel_SelectionChanged(object sender, NamedValueEventArgs e)
    {
        // With no subscribers, the text box is not updated either. The text is copied before
        // raising so handlers that call GetInputText see the new choice.
        if (searchRequested != null)
        {
            txtInput.Text = optionPanel.GetSelectedText();
            searchRequested(sender, e);
        }
    }

    private void BtnLookup_Click(object sender, EventArgs e)
    {
        // The panel is added to this control's parent once, on the first click made while a parent
        // exists.
        if (Parent != null && optionPanel.Parent == null)
        {
            Parent.Controls.Add(optionPanel);
        }
        // Must run before selectedIndex changes, because ApplyButtonMode branches on the previous
        // mode.
        ApplyButtonMode(sender as Button);
        selectedIndex = 0;
    }

    private void BtnEdit_Click(object sender, EventArgs e)
    {
        ApplyButtonMode(sender as Button);
        selectedIndex = 1;
    }

    private void BtnClear_Click(object sender, EventArgs e)
    {
        ApplyButtonMode(sender as Button);
        selectedIndex = 2;
    }

    private void ApplyButtonMode(Button button)
    {
        txtInput.ReadOnly = true;
        if (button == btnLookup)
        {
            txtInput.Text = optionPanel.GetSelectedText();
            txtInput.BackColor = Color.White;
            txtInput.BackColor = Color.DarkGreen;
            // From -1 or 0, the click toggles the panel: the first click shows it and notifies,
            // and the next hides it silently. From any higher index, it re-raises the current
            // choice without toggling.
            bool notify = selectedIndex > 0;
            if (!notify)
            {
                optionPanel.Visible = !optionPanel.Visible;
                if (optionPanel.Visible)
                {
                    optionPanel.BringToFront();
                    optionPanel.Location = new Point(button.Right + ConstantLookup.GetInt(44), button.Bottom - button.Height / 2 + 2);
                    optionPanel.Focus();
                    notify = true;
                }
            }
            if (notify)
            {
                OptionPanel_SelectionChanged(optionPanel, new NamedValueEventArgs(optionPanel.GetSelectedText(), 1));
            }
        }
        else if (button == btnEdit)
        {
            optionPanel.Visible = false;
            txtInput.BackColor = Color.RoyalBlue;
            txtInput.ForeColor = Color.White;
            txtInput.ReadOnly = false;
            // Clicking this button moves focus out of the text box, so TxtInput_Leave sets 3
            // first. A second Edit click therefore submits, while arriving from another mode
            // empties the box.
            if (selectedIndex == 1 || selectedIndex == 3)
            {
                SubmitInput(txtInput);
            }
            else
            {
                txtInput.Text = "";
            }
            txtInput.Focus();
        }
        else if (button == btnClear)
        {
            txtInput.ForeColor = Color.White;
            txtInput.BackColor = Color.DarkRed;
            txtInput.Text = StringTable.fi(18279);
            txtInput.Font = new Font(txtInput.Font, FontStyle.Regular);
            optionPanel.Visible = false;
            if (searchRequested != null)
            {
                // The event carries a fixed table string, not the text shown in the box.
                searchRequested(this, new NamedValueEventArgs(StringTable.fi(18303), 3));
            }
        }
    }

    private void TxtInput_KeyUp(object sender, KeyEventArgs e)
    {
        TextBox textBox = sender as TextBox;
        // Keys.Enter and Keys.Return share one value. Any other key drops bold, so bold marks only
        // text that was submitted.
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            SubmitInput(textBox);
        }
        else
        {
            textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Regular);
        }
    }

    private void SubmitInput(TextBox textBox)
    {
        // An empty box raises no code-2 event.
        if (textBox.Text.Length > 0)
        {
            textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Bold);
            textBox.SelectionLength = 0;
            textBox.SelectionStart = textBox.Text.Length;
            if (searchRequested != null)
            {
                searchRequested(this, new NamedValueEventArgs(textBox.Text, 2));
            }
        }
    }

    private void TxtInput_Leave(object sender, EventArgs e)
    {
        // Runs on every focus loss, whatever the mode, so a Lookup click that follows re-notifies
        // instead of toggling the panel.
        selectedIndex = 3;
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
    /// Builds the child controls with layout suspended until the end. Sizes, positions, delays and
    /// font sizes come from ConstantLookup, and names and captions come from StringTable.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        toolTip = new ToolTip(components);
        topBorder = new Panel();
        txtInput = new TextBox();
        buttonPanel = new FlowLayoutPanel();
        btnLookup = new Button();
        btnEdit = new Button();
        btnClear = new Button();
        bottomBorder = new Panel();
        lblHint = new Label();
        lblValue = new Label();
        lblTitle = new Label();
        buttonPanel.SuspendLayout();
        SuspendLayout();
        // 
        // toolTip
        // 
        toolTip.AutoPopDelay = ConstantLookup.GetInt(338);
        toolTip.InitialDelay = ConstantLookup.GetInt(63);
        toolTip.ReshowDelay = ConstantLookup.GetInt(63);
        // 
        // topBorder
        // 
        topBorder.BackColor = Color.Black;
        topBorder.Dock = DockStyle.Top;
        topBorder.Location = new Point(0, 0);
        topBorder.Name = StringTable.fi(18178);
        topBorder.Size = new Size(ConstantLookup.GetInt(343), 1);
        topBorder.TabIndex = 3;
        // 
        // txtInput
        // 
        txtInput.AutoCompleteMode = AutoCompleteMode.Suggest;
        txtInput.AutoCompleteSource = (AutoCompleteSource)ConstantLookup.GetInt(7);
        txtInput.BackColor = Color.Gainsboro;
        txtInput.BorderStyle = BorderStyle.FixedSingle;
        txtInput.Font = new Font(StringTable.fi(18187), ConstantLookup.GetFloat(13), FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        txtInput.ForeColor = Color.White;
        txtInput.Location = new Point(ConstantLookup.GetInt(38), ConstantLookup.GetInt(22));
        txtInput.Name = StringTable.fi(18214);
        txtInput.Size = new Size(ConstantLookup.GetInt(344), ConstantLookup.GetInt(262));
        txtInput.TabIndex = ConstantLookup.GetInt(7);
        txtInput.TextAlign = HorizontalAlignment.Center;
        txtInput.KeyUp += new KeyEventHandler(TxtInput_KeyUp);
        txtInput.Leave += new EventHandler(TxtInput_Leave);
        // 
        // buttonPanel
        // 
        buttonPanel.Controls.Add(btnLookup);
        buttonPanel.Controls.Add(btnEdit);
        buttonPanel.Controls.Add(btnClear);
        buttonPanel.Location = new Point(13, 0);
        buttonPanel.Margin = new Padding(0);
        buttonPanel.Name = StringTable.fi(18226);
        buttonPanel.Size = new Size(ConstantLookup.GetInt(94), ConstantLookup.GetInt(184));
        buttonPanel.TabIndex = ConstantLookup.GetInt(42);
        // 
        // btnLookup
        // 
        btnLookup.BackColor = Color.White;
        btnLookup.Image = Resources.GetBitmap08();
        btnLookup.Location = new Point(3, 3);
        btnLookup.Margin = new Padding(3, 3, ConstantLookup.GetInt(32), 3);
        btnLookup.Name = StringTable.fi(16589);
        btnLookup.Size = new Size(ConstantLookup.GetInt(58), ConstantLookup.GetInt(58));
        btnLookup.TabIndex = 1;
        btnLookup.UseVisualStyleBackColor = false;
        btnLookup.Click += new EventHandler(BtnLookup_Click);
        // 
        // btnEdit
        // 
        btnEdit.BackColor = Color.White;
        btnEdit.Image = Resources.GetBitmap16();
        btnEdit.Location = new Point(ConstantLookup.GetInt(215), 3);
        btnEdit.Margin = new Padding(3, 3, ConstantLookup.GetInt(32), 3);
        btnEdit.Name = StringTable.fi(16600);
        btnEdit.Size = new Size(ConstantLookup.GetInt(58), ConstantLookup.GetInt(58));
        btnEdit.TabIndex = 2;
        btnEdit.UseVisualStyleBackColor = false;
        btnEdit.Click += new EventHandler(BtnEdit_Click);
        // 
        // btnClear
        // 
        btnClear.BackColor = Color.White;
        btnClear.Image = Resources.GetBitmap15();
        btnClear.Location = new Point(ConstantLookup.GetInt(189), 3);
        btnClear.Margin = new Padding(3, 3, ConstantLookup.GetInt(32), 3);
        btnClear.Name = StringTable.fi(16610);
        btnClear.Size = new Size(ConstantLookup.GetInt(58), ConstantLookup.GetInt(58));
        btnClear.TabIndex = 3;
        btnClear.UseVisualStyleBackColor = false;
        btnClear.Click += new EventHandler(BtnClear_Click);
        // 
        // bottomBorder
        // 
        bottomBorder.BackColor = Color.Black;
        bottomBorder.Dock = DockStyle.Bottom;
        bottomBorder.Location = new Point(0, ConstantLookup.GetInt(184));
        bottomBorder.Name = StringTable.fi(16639);
        bottomBorder.Size = new Size(ConstantLookup.GetInt(343), 1);
        bottomBorder.TabIndex = ConstantLookup.GetInt(7);
        // 
        // lblHint
        // 
        lblHint.AutoSize = true;
        lblHint.Font = new Font(StringTable.fi(18187), ConstantLookup.GetFloat(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        lblHint.Location = new Point(ConstantLookup.GetInt(345), ConstantLookup.GetInt(44));
        lblHint.Name = StringTable.fi(16516);
        lblHint.Size = new Size(ConstantLookup.GetInt(239), ConstantLookup.GetInt(28));
        lblHint.TabIndex = ConstantLookup.GetInt(32);
        lblHint.Text = StringTable.fi(16525);
        // 
        // lblValue
        // 
        lblValue.BackColor = Color.LightYellow;
        lblValue.BorderStyle = BorderStyle.FixedSingle;
        lblValue.FlatStyle = FlatStyle.Flat;
        lblValue.Font = new Font(StringTable.fi(16534), ConstantLookup.GetFloat(13), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        lblValue.Location = new Point(ConstantLookup.GetInt(21), ConstantLookup.GetInt(22));
        lblValue.Name = StringTable.fi(16538);
        lblValue.Size = new Size(ConstantLookup.GetInt(97), ConstantLookup.GetInt(262));
        lblValue.TabIndex = ConstantLookup.GetInt(77);
        lblValue.Text = StringTable.fi(16565);
        lblValue.TextAlign = (ContentAlignment)ConstantLookup.GetInt(40);
        // 
        // lblTitle
        // 
        lblTitle.Font = new Font(StringTable.fi(18187), ConstantLookup.GetFloat(18), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        lblTitle.Location = new Point(ConstantLookup.GetInt(233), 2);
        lblTitle.Name = StringTable.fi(16561);
        lblTitle.Size = new Size(ConstantLookup.GetInt(132), ConstantLookup.GetInt(40));
        lblTitle.TabIndex = ConstantLookup.GetInt(44);
        lblTitle.Text = StringTable.fi(16574);
        lblTitle.TextAlign = (ContentAlignment)ConstantLookup.GetInt(27);
        // 
        // LookupPanel
        // 
        AutoScaleMode = AutoScaleMode.None;
        BackColor = Color.Gainsboro;
        Controls.Add(lblValue);
        Controls.Add(bottomBorder);
        Controls.Add(topBorder);
        Controls.Add(buttonPanel);
        Controls.Add(txtInput);
        Controls.Add(lblTitle);
        Controls.Add(lblHint);
        Name = StringTable.fi(16510);
        Size = new Size(ConstantLookup.GetInt(343), ConstantLookup.GetInt(104));
        buttonPanel.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }
}
