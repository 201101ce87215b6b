/*
 * Shows a dialog for building a shortcut string, either as one combination of up to two modifiers
 * plus a key or as a two-part chord, and shows the result in a read-only text box that callers
 * read through ResultText. The constructor builds the controls, fills every combo box from the
 * Keys enum and a fixed modifier list, and then parses an existing shortcut string into those
 * boxes. Each combo change and each mode switch rebuilds the result text through UpdateResult.
 * Parts are joined with '|', and the two chord halves are split by ':'.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class KeyComboForm : Form
{
    public KeyComboForm(string name, string filter)
    {
        // FillLists must run before LoadShortcut, because setting SelectedItem only selects a
        // value that is already in the bound list.
        this.InitializeComponent();
        this.FillLists();
        this.LoadShortcut(name, filter);
    }
    /// <summary>
    /// An empty filter makes LoadShortcut open in chord mode with nothing parsed.
    /// </summary>
    public KeyComboForm(string name)
    :this (name, "")
    {
    }

    public string ResultText
    {
        get { return this.txtResult.Text; }
    }

    public string TitleText
    {
        get { return this.lblTitle.Text; }
    }

    private void OnKeyUp(object sender, KeyEventArgs e)
    {
        Keys nnn = e.KeyCode;
        switch (nnn)
        {
            case Keys.Escape:
                {
                    // KeyPreview is set in InitializeComponent, so the form sees Escape from
                    // whichever control has focus.
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    Close();
                    break;
                }
        }
    }

    /// <summary>
    /// Strips any "WITH " text, then picks chord or single mode by the presence of ':'. For
    /// example, "WITH COUNT|A:B" splits into "COUNT|A" and "B". The first half sets modifier COUNT
    /// and key A, and the second half sets only cmChordKey2 to B.
    /// </summary>
    private void LoadShortcut(string title, string filter)
    {
        Label ptxt = this.lblTitle;
        ptxt.Text = title;
        if (filter != "")
        {
            filter = filter.Replace("WITH ", "");
            if (filter.Contains(":"))
            {
                string[] full = filter.Split(':');
                if (full.Length == 1)
                {
                    string[] Row = full[0].Split('|');
                    cmChordModifier1.SelectedItem = Row[0];
                    cmChordKey1.SelectedItem = Row[1];
                }
                else
                {
                    string[] RowOne = full[0].Split('|');
                    cmChordModifier1.SelectedItem = RowOne[0];
                    cmChordKey1.SelectedItem = RowOne[1];
                    string[] noCol = full[1].Split('|');
                    // The second chord half may leave out its modifier, so the key is always taken
                    // from the last element.
                    if (noCol.Length > 1)
                        cmChordModifier2.SelectedItem = noCol[0];
                    cmChordKey2.SelectedItem = noCol[noCol.Length - 1];
                }
                this.SetChordMode(true);
            }
            else
            {
                // One, two or three parts map to key, modifier plus key, or two modifiers plus
                // key. For example, "NumPad0|NumPad1|C" fills all three single-mode boxes.
                string[] bits = filter.Split('|');
                if (bits.Length == 1)
                {
                    cmKey.SelectedItem = bits[0];
                }
                else if (bits.Length == 2)
                {
                    cmModifier1.SelectedItem = bits[0];
                    cmKey.SelectedItem = bits[1];
                }
                else
                {
                    cmModifier1.SelectedItem = bits[0];
                    cmModifier2.SelectedItem = bits[1];
                    cmKey.SelectedItem = bits[2];
                }
                this.SetChordMode(false);
            }
            // Rebuilds the text after the mode is set, so it uses the format that matches the
            // parsed string.
            this.UpdateResult();
        }
        else
            this.SetChordMode(true);
    }
    
    private void FillLists()
    {
        this.keyNames = this.GetKeyNames();
        cmChordModifier1.DataSource = this.GetModifierList(false);
        cmModifier1.DataSource = this.GetModifierList(true);
        cmKey.DataSource = this.GetKeyList(true);
        cmChordKey1.DataSource = this.GetKeyList(false);
        cmChordModifier2.DataSource = this.GetModifierList(false);
        cmChordKey2.DataSource = this.GetKeyList(false);
        cmModifier2.DataSource = this.GetModifierList(true);
    }

    /// <summary>
    /// Lists digits D0 to D9 and letters A to Z in enum order, then the named extra keys sorted by
    /// name. Matching is by value, so an alias such as PageUp, which shares its value with Prior,
    /// is added as well. That is why the second list collects synonyms.
    /// </summary>
    private List<string> GetKeyNames()
    {
        var names = Enum.GetNames(typeof(Keys));
        var keys = new List<string>();
        var synonyms = new List<string>();

        for (var i = 0; i < names.Length; ++i)
        {
            var entityName = names[i];
            var cornerStone = (int) Enum.Parse(typeof (Keys), entityName);
            var corner = (Keys) cornerStone;

            if ((cornerStone >= (int)Keys.D0 && cornerStone <= (int)Keys.D9) || (cornerStone >= (int)Keys.A && cornerStone <= (int)Keys.Z))
            {
                keys.Add(entityName);
                continue;
            }
            if (corner == Keys.Prior
                || corner == Keys.Next
                || corner == Keys.HangulMode
                || corner == Keys.Insert
                || corner == Keys.Delete
                || corner == Keys.Home
                || corner == Keys.End
                || corner == Keys.PrintScreen
                || corner == Keys.OemSemicolon
                || corner == Keys.ProcessKey
                || entityName == "Control"
                || entityName == "ControlKey"
                || entityName == "LControlKey")
            {
                synonyms.Add(entityName);
            }
        }
        keys.AddRange(from str in synonyms
                      orderby str
                      select str);

        return keys;
    }

    /// <summary>
    /// Each call returns a new list. Combo boxes bound to the same list object would share one
    /// binding position and move their selection together.
    /// </summary>
    private List<string> GetKeyList(bool withEmpty)
    {
        List<string> items = new List<string>();
        if (withEmpty)
            items.Add("");
        items.AddRange(this.keyNames);
        return items;
    }

    /// <summary>
    /// Only the single-mode boxes get a leading empty entry, so only single shortcuts can leave out
    /// modifiers.
    /// </summary>
    private List<string> GetModifierList(bool withEmpty)
    {
        List<string> items = new List<string>();
        if (withEmpty)
            items.Add("");
        items.Add("COUNT");
        items.Add(Keys.NumPad0.ToString());
        items.Add(Keys.NumPad1.ToString());
        return items;
    }
    
    /// <summary>
    /// Keeps the two radio buttons in step and enables only the active group of combo boxes.
    /// </summary>
    private void SetChordMode(bool chord)
    {
        rbChord.Checked = chord;
        cmChordKey2.Enabled = chord;
        cmChordKey1.Enabled = chord;
        cmChordModifier2.Enabled = chord;
        cmChordModifier1.Enabled = chord;
        rbSingle.Checked = !chord;
        cmKey.Enabled = !chord;
        cmModifier2.Enabled = !chord;
        cmModifier1.Enabled = !chord;
    }

    /// <summary>
    /// Chord mode always writes all four parts, for example "COUNT|A:NumPad0|B". Single mode skips
    /// empty modifiers, for example COUNT, empty and A give "COUNT|A". Prepending modifier2 before
    /// modifier1 gives the order modifier1|modifier2|key, which LoadShortcut reads back.
    /// </summary>
    private void UpdateResult()
    {
        bool mChecked = this.rbChord.Checked;
        if (mChecked)
        {
            this.txtResult.Text = 
                cmChordModifier1.Text + '|' +
                cmChordKey1.Text + ':' +
                cmChordModifier2.Text + '|' +
                cmChordKey2.Text;
            return;
        }
        string txt = cmKey.Text;
        if (cmModifier2.Text != "")
        {
            txt = cmModifier2.Text + "|" + txt;
        }
        if (cmModifier1.Text != "")
        {
            txt = cmModifier1.Text + "|" + txt;
        }
        this.txtResult.Text = txt;
    }

    private void OnModeChanged(object sender, EventArgs e)
    {
        // Only rbChord is wired to this handler. Checking rbSingle unchecks rbChord in the same
        // panel, so either click arrives here with rbChord as sender.
        this.SetChordMode((sender as RadioButton).Checked);
        this.UpdateResult();
    }

    private void OnChordModifier1Changed(object sender, EventArgs e)
    {
        this.UpdateResult();
    }

    private void OnChordKey1Changed(object sender, EventArgs e)
    {
        this.UpdateResult();
    }

    private void OnChordModifier2Changed(object sender, EventArgs e)
    {
        this.UpdateResult();
    }

    private void OnChordKey2Changed(object sender, EventArgs e)
    {
        this.UpdateResult();
    }

    private void OnModifier1Changed(object sender, EventArgs e)
    {
        this.UpdateResult();
    }

    private void OnModifier2Changed(object sender, EventArgs e)
    {
        this.UpdateResult();
    }

    private void OnKeyChanged(object sender, EventArgs e)
    {
        this.UpdateResult();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.cmChordKey2 = new ComboBox();
        this.txtResult = new TextBox();
        this.cmChordModifier2 = new ComboBox();
        this.cmModifier1 = new ComboBox();
        this.cmChordKey1 = new ComboBox();
        this.cmModifier2 = new ComboBox();
        this.cmChordModifier1 = new ComboBox();
        this.cmKey = new ComboBox();
        this.lblSeparator1 = new Label();
        this.rbChord = new RadioButton();
        this.lblSeparator2 = new Label();
        this.rbSingle = new RadioButton();
        this.lblSeparator3 = new Label();
        this.lblSeparator4 = new Label();
        this.lblSeparator5 = new Label();
        this.lblTitle = new Label();
        this.pnlMain = new Panel();
        this.lblMessage = new Label();
        this.btnCancel = new Button();
        this.btnOk = new Button();
        this.pnlBottom = new Panel();
        this.pnlMain.SuspendLayout();
        this.SuspendLayout();
        this.cmChordKey2.BackColor = SystemColors.Control;
        this.cmChordKey2.DropDownHeight = 123;
        this.cmChordKey2.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmChordKey2.DropDownWidth = 75;
        this.cmChordKey2.ForeColor = SystemColors.ControlText;
        this.cmChordKey2.FormattingEnabled = true;
        this.cmChordKey2.IntegralHeight = false;
        this.cmChordKey2.Location = new Point(112, 32);
        this.cmChordKey2.Margin = new Padding(2);
        this.cmChordKey2.MaxDropDownItems = 25;
        this.cmChordKey2.Name = "cmColumnPos";
        this.cmChordKey2.Size = new Size(106, 21);
        this.cmChordKey2.TabIndex = 4;
        this.cmChordKey2.SelectedIndexChanged += new EventHandler(this.OnChordKey2Changed);
        this.txtResult.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.txtResult.BackColor = SystemColors.Window;
        this.txtResult.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 42);
        this.txtResult.ForeColor = SystemColors.ControlText;
        this.txtResult.Location = new Point(44, 75);
        this.txtResult.Margin = new Padding(2);
        this.txtResult.Name = "txtPivot";
        this.txtResult.ReadOnly = true;
        this.txtResult.Size = new Size(123, 21);
        this.txtResult.TabIndex = 58;
        this.cmChordModifier2.BackColor = SystemColors.Control;
        this.cmChordModifier2.DropDownHeight = 123;
        this.cmChordModifier2.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmChordModifier2.ForeColor = SystemColors.ControlText;
        this.cmChordModifier2.FormattingEnabled = true;
        this.cmChordModifier2.IntegralHeight = false;
        this.cmChordModifier2.Location = new Point(112, 32);
        this.cmChordModifier2.Margin = new Padding(2);
        this.cmChordModifier2.MaxDropDownItems = 25;
        this.cmChordModifier2.Name = "cmColumnCat";
        this.cmChordModifier2.Size = new Size(106, 21);
        this.cmChordModifier2.TabIndex = 3;
        this.cmChordModifier2.SelectedValueChanged += new EventHandler(this.OnChordModifier2Changed);
        this.cmModifier1.BackColor = SystemColors.Control;
        this.cmModifier1.DropDownHeight = 123;
        this.cmModifier1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmModifier1.ForeColor = SystemColors.ControlText;
        this.cmModifier1.FormattingEnabled = true;
        this.cmModifier1.IntegralHeight = false;
        this.cmModifier1.Location = new Point(56, 82);
        this.cmModifier1.Margin = new Padding(2);
        this.cmModifier1.MaxDropDownItems = 25;
        this.cmModifier1.Name = "cmFilter1";
        this.cmModifier1.Size = new Size(106, 21);
        this.cmModifier1.TabIndex = 6;
        this.cmModifier1.SelectedIndexChanged += new EventHandler(this.OnModifier1Changed);
        this.cmChordKey1.BackColor = SystemColors.Control;
        this.cmChordKey1.DropDownHeight = 123;
        this.cmChordKey1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmChordKey1.DropDownWidth = 75;
        this.cmChordKey1.ForeColor = SystemColors.ControlText;
        this.cmChordKey1.FormattingEnabled = true;
        this.cmChordKey1.IntegralHeight = false;
        this.cmChordKey1.Location = new Point(84, 32);
        this.cmChordKey1.Margin = new Padding(2);
        this.cmChordKey1.MaxDropDownItems = 25;
        this.cmChordKey1.Name = "cmFilter2";
        this.cmChordKey1.Size = new Size(106, 21);
        this.cmChordKey1.TabIndex = 2;
        this.cmChordKey1.SelectedValueChanged += new EventHandler(this.OnChordKey1Changed);
        this.cmModifier2.BackColor = SystemColors.Control;
        this.cmModifier2.DropDownHeight = 123;
        this.cmModifier2.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmModifier2.DropDownWidth = 106;
        this.cmModifier2.ForeColor = SystemColors.ControlText;
        this.cmModifier2.FormattingEnabled = true;
        this.cmModifier2.IntegralHeight = false;
        this.cmModifier2.Location = new Point(84, 82);
        this.cmModifier2.Margin = new Padding(2);
        this.cmModifier2.MaxDropDownItems = 25;
        this.cmModifier2.Name = "cmValue";
        this.cmModifier2.Size = new Size(106, 21);
        this.cmModifier2.TabIndex = 7;
        this.cmModifier2.SelectedIndexChanged += new EventHandler(this.OnModifier2Changed);
        this.cmChordModifier1.DropDownHeight = 123;
        this.cmChordModifier1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmChordModifier1.ForeColor = SystemColors.ControlText;
        this.cmChordModifier1.FormattingEnabled = true;
        this.cmChordModifier1.IntegralHeight = false;
        this.cmChordModifier1.Location = new Point(56, 32);
        this.cmChordModifier1.MaxDropDownItems = 25;
        this.cmChordModifier1.Name = "cmRowCat";
        this.cmChordModifier1.Size = new Size(106, 21);
        this.cmChordModifier1.TabIndex = 1;
        this.cmChordModifier1.SelectedValueChanged += new EventHandler(this.OnChordModifier1Changed);
        this.cmKey.BackColor = SystemColors.Control;
        this.cmKey.DropDownHeight = 123;
        this.cmKey.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmKey.DropDownWidth = 75;
        this.cmKey.ForeColor = SystemColors.ControlText;
        this.cmKey.FormattingEnabled = true;
        this.cmKey.IntegralHeight = false;
        this.cmKey.Location = new Point(112, 82);
        this.cmKey.Margin = new Padding(2);
        this.cmKey.MaxDropDownItems = 25;
        this.cmKey.Name = "cmMeasure";
        this.cmKey.Size = new Size(106, 21);
        this.cmKey.TabIndex = 120;
        this.cmKey.SelectedIndexChanged += new EventHandler(this.OnKeyChanged);
        this.lblSeparator1.AutoSize = true;
        this.lblSeparator1.BackColor = SystemColors.Control;
        this.lblSeparator1.FlatStyle = FlatStyle.Flat;
        this.lblSeparator1.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 42);
        this.lblSeparator1.Location = new Point(127, 37);
        this.lblSeparator1.Margin = new Padding(2, 0, 2, 0);
        this.lblSeparator1.Name = "label7";
        this.lblSeparator1.Size = new Size(48, 13);
        this.lblSeparator1.TabIndex = 84;
        this.lblSeparator1.Text = "Category";
        this.rbChord.AutoSize = true;
        this.rbChord.Checked = true;
        this.rbChord.Location = new Point(44, 36);
        this.rbChord.Margin = new Padding(2);
        this.rbChord.Name = "rbCross";
        this.rbChord.Size = new Size(48, 13);
        this.rbChord.TabIndex = 0;
        this.rbChord.TabStop = true;
        this.rbChord.UseVisualStyleBackColor = true;
        this.rbChord.CheckedChanged += new EventHandler(this.OnModeChanged);
        this.lblSeparator2.AutoSize = true;
        this.lblSeparator2.BackColor = SystemColors.Control;
        this.lblSeparator2.FlatStyle = FlatStyle.Flat;
        this.lblSeparator2.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 42);
        this.lblSeparator2.Location = new Point(128, 37);
        this.lblSeparator2.Margin = new Padding(2, 0, 2, 0);
        this.lblSeparator2.Name = "label8";
        this.lblSeparator2.Size = new Size(44, 13);
        this.lblSeparator2.TabIndex = 111;
        this.lblSeparator2.Text = "Filter-Col 1";
        this.rbSingle.AutoSize = true;
        this.rbSingle.Location = new Point(44, 61);
        this.rbSingle.Margin = new Padding(2);
        this.rbSingle.Name = "rbNetwork";
        this.rbSingle.Size = new Size(48, 13);
        this.rbSingle.TabIndex = 5;
        this.rbSingle.UseVisualStyleBackColor = true;
        this.lblSeparator3.AutoSize = true;
        this.lblSeparator3.BackColor = SystemColors.Control;
        this.lblSeparator3.FlatStyle = FlatStyle.Flat;
        this.lblSeparator3.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 42);
        this.lblSeparator3.Location = new Point(128, 37);
        this.lblSeparator3.Margin = new Padding(2, 0, 2, 0);
        this.lblSeparator3.Name = "label9";
        this.lblSeparator3.Size = new Size(48, 13);
        this.lblSeparator3.TabIndex = 75;
        this.lblSeparator3.Text = "Category";
        this.lblSeparator4.AutoSize = true;
        this.lblSeparator4.BackColor = SystemColors.Control;
        this.lblSeparator4.FlatStyle = FlatStyle.Flat;
        this.lblSeparator4.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 42);
        this.lblSeparator4.Location = new Point(128, 87);
        this.lblSeparator4.Margin = new Padding(2, 0, 2, 0);
        this.lblSeparator4.Name = "label11";
        this.lblSeparator4.Size = new Size(48, 13);
        this.lblSeparator4.TabIndex = 135;
        this.lblSeparator4.Text = "Category";
        this.lblSeparator5.AutoSize = true;
        this.lblSeparator5.BackColor = SystemColors.Control;
        this.lblSeparator5.FlatStyle = FlatStyle.Flat;
        this.lblSeparator5.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 42);
        this.lblSeparator5.Location = new Point(127, 87);
        this.lblSeparator5.Margin = new Padding(2, 0, 2, 0);
        this.lblSeparator5.Name = "label10";
        this.lblSeparator5.Size = new Size(48, 13);
        this.lblSeparator5.TabIndex = 68;
        this.lblSeparator5.Text = "Category";
        this.lblTitle.AutoSize = true;
        this.lblTitle.Location = new Point(58, 10);
        this.lblTitle.Margin = new Padding(2, 0, 2, 0);
        this.lblTitle.Name = "lblMessage";
        this.lblTitle.Size = new Size(10, 13);
        this.lblTitle.TabIndex = 137;
        this.lblTitle.Text = " ";
        this.pnlMain.Controls.Add(this.lblMessage);
        this.pnlMain.Controls.Add(this.btnCancel);
        this.pnlMain.Controls.Add(this.btnOk);
        this.pnlMain.Controls.Add(this.lblTitle);
        this.pnlMain.Controls.Add(this.lblSeparator5);
        this.pnlMain.Controls.Add(this.lblSeparator4);
        this.pnlMain.Controls.Add(this.lblSeparator3);
        this.pnlMain.Controls.Add(this.rbSingle);
        this.pnlMain.Controls.Add(this.lblSeparator2);
        this.pnlMain.Controls.Add(this.rbChord);
        this.pnlMain.Controls.Add(this.lblSeparator1);
        this.pnlMain.Controls.Add(this.cmKey);
        this.pnlMain.Controls.Add(this.cmChordModifier1);
        this.pnlMain.Controls.Add(this.cmModifier2);
        this.pnlMain.Controls.Add(this.cmChordKey1);
        this.pnlMain.Controls.Add(this.cmModifier1);
        this.pnlMain.Controls.Add(this.cmChordModifier2);
        this.pnlMain.Controls.Add(this.txtResult);
        this.pnlMain.Controls.Add(this.cmChordKey2);
        this.pnlMain.Dock = DockStyle.Fill;
        this.pnlMain.Location = new Point(0, 0);
        this.pnlMain.Margin = new Padding(2);
        this.pnlMain.Name = "panel2";
        this.pnlMain.Size = new Size(169, 134);
        this.pnlMain.TabIndex = 140;
        this.lblMessage.BackColor = Color.White;
        this.lblMessage.BorderStyle = BorderStyle.FixedSingle;
        this.lblMessage.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Regular, GraphicsUnit.Point, 42);
        this.lblMessage.ForeColor = Color.DarkRed;
        this.lblMessage.Location = new Point(44, 132);
        this.lblMessage.Name = "lblMessage";
        this.lblMessage.Size = new Size(129, 16);
        this.lblMessage.TabIndex = 144;
        this.lblMessage.Text = "\r\nPlease Enjoy. \r\nPlease do like it!";
        this.lblMessage.TextAlign = ContentAlignment.BottomCenter;
        this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new Point(126, 137);
        this.btnCancel.Margin = new Padding(2);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(42, 24);
        this.btnCancel.TabIndex = 44;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new Point(94, 137);
        this.btnOk.Margin = new Padding(2);
        this.btnOk.Name = "btnOK";
        this.btnOk.Size = new Size(42, 24);
        this.btnOk.TabIndex = 10;
        this.btnOk.Text = "&OK";
        this.btnOk.UseVisualStyleBackColor = true;
        this.pnlBottom.BackColor = Color.FromArgb(0, 19, 20);
        this.pnlBottom.Dock = DockStyle.Bottom;
        this.pnlBottom.Location = new Point(0, 129);
        this.pnlBottom.Margin = new Padding(2);
        this.pnlBottom.Name = "panel1";
        this.pnlBottom.Size = new Size(169, 5);
        this.pnlBottom.TabIndex = 148;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = this.btnCancel;
        ClientSize = new Size(169, 134);
        Controls.Add(this.pnlBottom);
        Controls.Add(this.pnlMain);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        KeyPreview = true;
        Margin = new Padding(2);
        Name = "FormPivot";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Generate Cross Tabulation";
        this.KeyUp += new KeyEventHandler(this.OnKeyUp);
        this.pnlMain.ResumeLayout(false);
        this.pnlMain.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Filled once by FillLists, and each key combo gets its own copy of it.
    /// </summary>
    private List<string> keyNames;

    private IContainer components;

    private ComboBox cmChordKey2;

    private TextBox txtResult;

    private ComboBox cmChordModifier2;

    private ComboBox cmModifier1;

    private ComboBox cmChordKey1;

    private ComboBox cmModifier2;

    private ComboBox cmChordModifier1;

    private ComboBox cmKey;

    private Label lblSeparator1;

    private RadioButton rbChord;

    private Label lblSeparator2;

    private RadioButton rbSingle;

    private Label lblSeparator3;

    private Label lblSeparator4;

    private Label lblSeparator5;

    private Label lblTitle;

    private Panel pnlMain;

    private Button btnCancel;
    private Button btnOk;

    private Label lblMessage;

    private Panel pnlBottom;
}
