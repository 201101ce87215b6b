/*
 * Modal dialog that edits a command's key binding as text, in one of two shapes: a two-step chord
 * such as "CTRL+K, CTRL+C", or a single combination of up to two modifiers and a key such as
 * "CTRL+Shift+F5". The constructor builds the key-name list, fills each combo box, then parses the
 * incoming binding into combo selections. Each combo change and the chord radio button route to
 * CreateKeyboardCode, which rebuilds the read-only text box. The caller reads that text through
 * ResultText after the OK button closes the form with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// Form that lets the user choose the key binding for a command.
/// </summary>
public class KeyComboDialog : Form
{
    /// <summary>
    /// Names of keys offered in the key combo boxes, built once by CreateComboxboxLists; it must be
    /// filled before GetFirstKeyComboxboxList runs, because List.AddRange throws on null.
    /// </summary>
    private List<string> _keyList;

    private IContainer components;
    private ComboBox cbKey2;
    private TextBox tbComment;
    private ComboBox cbControlAlt2;
    private ComboBox cbModifier1;
    private ComboBox cbKey1;
    private ComboBox cbModifier2;
    private ComboBox cbControlAlt1;
    private ComboBox cbKey3;
    private Label labelPlus1;
    private RadioButton radioButtonChord;
    private Label labelComma;
    private RadioButton radioButtonSingle;
    private Label labelPlus2;
    private Label labelPlus4;
    private Label labelPlus3;
    private Label lName;
    private Panel panelMain;
    private Button btnCancel;
    private Button btnOk;
    private Label labelInfo;
    private Panel panelBottom;

    /// <summary>
    /// Create Key Code Dialog.
    /// </summary>
    /// <param name="name">
    /// Command name.
    /// </param>
    /// <param name="keyBinding">
    /// Current key binding.
    /// </param>
    public KeyComboDialog(string name, string keyBinding)
    {
        InitializeComponent();

        // Order matters: the key list must exist before the combo boxes are bound, and the boxes
        // must hold their items before ParseKeyBinding can select entries in them.
        this.CreateComboxboxLists();
        this.PopulateComboBoxes();
        this.ParseKeyBinding(name, keyBinding);
    }

    /// <summary>
    /// Create Key Code Dialog.
    /// </summary>
    /// <param name="name">
    /// Command name.
    /// </param>
    public KeyComboDialog(string name) : this(name, "")
    {
    }

    /// <summary>
    /// String that represents the new key binding.
    /// </summary>
    public string ResultText
    {
        get
        {
            // Holds the text last built by CreateKeyboardCode; the box is read-only, so the user
            // changes it only through the combo boxes.
            return tbComment.Text;
        }
    }

    /// <summary>
    /// String that represents the Command Name.
    /// </summary>
    public string Title
    {
        get
        {
            // Returns the command name that ParseKeyBinding placed in the label.
            return lName.Text;
        }
    }

    #region Event Handlers
    private void CloseOnEsc(object sender, KeyEventArgs e)
    {
        // KeyPreview is set on the form, so this KeyUp handler sees Escape even when a combo box
        // has focus.
        if (e.KeyCode == Keys.Escape)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }

    #endregion

    #region Keybinding Helpers

    #region Create Text/Combobox Fields
    private void ParseKeyBinding(string name, string comment)
    {
        lName.Text = name;

        // An empty binding leaves chord mode on with the combo boxes' default selections and
        // returns before CreateKeyboardCode runs.
        if (comment == "")
        {
            this.SetEnabled(true);
            return;
        }

        // Spaces are stripped so "CTRL+K, CTRL+C" splits into "CTRL+K" and "CTRL+C"; entries are
        // then selected by exact, case-sensitive string match against the combo box items.
        comment = comment.Replace(@" ", "");

        if (comment.Contains(","))
        {
            string[] chords = comment.Split(',');

            if (chords.Length == 1)
            {
                string[] split = chords[0].Split('+');
                cbControlAlt1.SelectedItem = split[0];
                cbKey1.SelectedItem = split[1];
            }
            else
            {
                // Each chord takes its last '+' part as the key and its first as the modifier when
                // there is more than one part; "CTRL+K,CTRL+C" selects CTRL and K, then CTRL and
                // C. Parts after a second comma are ignored.
                string[] split = chords[0].Split('+');
                if (split.Length > 1)
                {
                    cbControlAlt1.SelectedItem = split[0];
                }
                cbKey1.SelectedItem = split[split.Length - 1];

                split = chords[1].Split('+');
                if (split.Length > 1)
                {
                    cbControlAlt2.SelectedItem = split[0];
                }
                cbKey2.SelectedItem = split[split.Length - 1];
            }

            this.SetEnabled(true);
        }
        else
        {
            // Up to three '+' parts are mapped: "F5" sets only the key, "Alt+F5" adds the first
            // modifier, and "CTRL+Shift+F5" fills both modifiers; parts beyond the third are
            // ignored.
            string[] split = comment.Split('+');
            if (split.Length == 1)
            {
                cbKey3.SelectedItem = split[0];
            }
            else if (split.Length == 2)
            {
                cbModifier1.SelectedItem = split[0];
                cbKey3.SelectedItem = split[1];
            }
            else
            {
                cbModifier1.SelectedItem = split[0];
                cbModifier2.SelectedItem = split[1];
                cbKey3.SelectedItem = split[2];
            }

            // Turning chord mode off unchecks radioButtonChord, whose CheckedChanged handler also
            // runs SetEnabled and CreateKeyboardCode before the call below.
            this.SetEnabled(false);
        }
        this.CreateKeyboardCode();
    }

    /// <summary>
    /// Letters and digits come first in enum value order (D0 to D9 at 48 to 57, then A to Z at 65
    /// to 90), followed by the other accepted keys sorted by name, e.g. Back, Delete, End, Escape,
    /// F1, F10, F11, F12, F2.
    /// </summary>
    private List<string> GetAllKeyNames()
    {
        var res = new List<string>();
        var otherKeys = new List<string>();

        var keyList = Enum.GetNames(typeof(System.Windows.Forms.Keys));
        int i = 0;
        while (i < keyList.Length)
        {
            var key = keyList[i];
            var vk = (int)Enum.Parse(typeof(System.Windows.Forms.Keys), key);
            var k = (System.Windows.Forms.Keys)vk;

            if ((vk >= 48 && vk <= 57) || (vk >= 65 && vk <= 90))
            {
                res.Add(key);
            }
            else if (k == Keys.Back
                || k == Keys.Escape
                || k == Keys.Space
                || k == Keys.Insert
                || k == Keys.Delete
                || k == Keys.Home
                || k == Keys.End
                || k == Keys.F1
                || k == Keys.F2
                || k == Keys.F3
                || k == Keys.F4
                || k == Keys.F5
                || k == Keys.F6
                || k == Keys.F7
                || k == Keys.F8
                || k == Keys.F9
                || k == Keys.F10
                || k == Keys.F11
                || k == Keys.F12
                ||    key == Keys.Scroll.ToString()
                ||    key == Keys.NumLock.ToString()
                ||    key == Keys.Tab.ToString())
            {
                otherKeys.Add(key);
            }
            i++;
        }
        res.AddRange(otherKeys.OrderBy(a => a));
        return res;
    }

    private void CreateComboxboxLists()
    {
        _keyList = this.GetAllKeyNames();
    }

    /// <summary>
    /// Prepends an empty entry when asked, so a box can show no key; only cbKey3 gets it, so both
    /// chord key boxes always hold a key.
    /// </summary>
    private List<string> GetFirstKeyComboxboxList(bool createNullObject)
    {
        var res = new List<string>();

        if (createNullObject)
        {
            res.Add("");
        }

        res.AddRange(_keyList);
        return res;
    }

    /// <summary>
    /// Returns CTRL, Shift and Alt, optionally after an empty entry; the chord boxes get no blank,
    /// so each chord always has a modifier, while the single-mode modifier boxes may be left empty.
    /// </summary>
    private List<string> GetModifierKeyComboxboxList(bool addNull)
    {
        var res = new List<string>();
        if (addNull)
        {
            res.Add("");
        }
        res.Add("CTRL");
        res.Add(Keys.Shift.ToString());
        res.Add(Keys.Alt.ToString());

        return res;
    }
    #endregion

    #region Event Hanlders

    private void LabelRadioButton(object sender, EventArgs e)
    {
        // Only radioButtonChord raises this handler, so its Checked state decides the mode whether
        // the user clicked the chord or the single button.
        this.SetEnabled((sender as RadioButton).Checked);
        this.CreateKeyboardCode();
    }

    private void cbControlAlt1_SelectedValueChanged(object sender, EventArgs e)
    {
        this.CreateKeyboardCode();
    }

    private void cbKey1_SelectedValueChanged(object sender, EventArgs e)
    {
        this.CreateKeyboardCode();
    }

    private void cbControlAlt2_SelectedValueChanged(object sender, EventArgs e)
    {
        this.CreateKeyboardCode();
    }

    private void cbKey2_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.CreateKeyboardCode();
    }

    private void cbModifier1_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.CreateKeyboardCode();
    }

    private void cbModifier2_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.CreateKeyboardCode();
    }

    private void cbKey3_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.CreateKeyboardCode();
    }

    #endregion

    /// <summary>
    /// Chord mode always writes both halves: CTRL, K, Shift, C gives "CTRL+K, Shift+C". Single mode
    /// prefixes the key with each non-empty modifier, second modifier first so the first ends up
    /// leftmost: CTRL, empty, F5 gives "CTRL+F5".
    /// </summary>
    private void CreateKeyboardCode()
    {
        bool val = radioButtonChord.Checked;
        if (val)
        {
            tbComment.Text = cbControlAlt1.Text + "+" + cbKey1.Text
                            + ", " + cbControlAlt2.Text + "+" + cbKey2.Text;
        }
        else
        {
            var predicateText = cbKey3.Text;

            if (cbModifier2.Text != "")
            {
                predicateText = cbModifier2.Text + "+" + predicateText;
            }

            if (cbModifier1.Text != "")
            {
                predicateText = cbModifier1.Text + "+" + predicateText;
            }

            tbComment.Text = predicateText;
        }
    }

    private void SetEnabled(bool val)
    {
        // Chained assignment: true enables the chord boxes and checks the chord radio button, and
        // the single-mode boxes and radio button get the opposite value.
        cbKey2.Enabled = cbKey1.Enabled = cbControlAlt2.Enabled = cbControlAlt1.Enabled = radioButtonChord.Checked = val;

        cbKey3.Enabled = cbModifier2.Enabled = cbModifier1.Enabled = radioButtonSingle.Checked = !val;
    }

    #region Additional Comboboxes

    /// <summary>
    /// Each box receives its own new list, since controls bound to the same list object share one
    /// binding position and would change selection together.
    /// </summary>
    private void PopulateComboBoxes()
    {
        // add to collections
        cbControlAlt1.DataSource = this.GetModifierKeyComboxboxList(false);
        cbModifier1.DataSource = this.GetModifierKeyComboxboxList(true);
        cbModifier2.DataSource = this.GetModifierKeyComboxboxList(true);
        cbKey2.DataSource = this.GetFirstKeyComboxboxList(false);
        cbKey3.DataSource = this.GetFirstKeyComboxboxList(true);
        cbControlAlt2.DataSource = this.GetModifierKeyComboxboxList(false);
        cbKey1.DataSource = this.GetFirstKeyComboxboxList(false);
    }
    #endregion

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Creates and lays out the controls and wires the chord radio button's CheckedChanged, each
    /// combo box's change event and the form's Escape KeyUp handler; the single radio button has no
    /// handler of its own.
    /// </summary>
    private void InitializeComponent()
    {
        this.cbKey2 = new System.Windows.Forms.ComboBox();
        this.tbComment = new System.Windows.Forms.TextBox();
        this.cbControlAlt2 = new System.Windows.Forms.ComboBox();
        this.cbModifier1 = new System.Windows.Forms.ComboBox();
        this.cbKey1 = new System.Windows.Forms.ComboBox();
        this.cbModifier2 = new System.Windows.Forms.ComboBox();
        this.cbControlAlt1 = new System.Windows.Forms.ComboBox();
        this.cbKey3 = new System.Windows.Forms.ComboBox();
        this.labelPlus1 = new System.Windows.Forms.Label();
        this.radioButtonChord = new System.Windows.Forms.RadioButton();
        this.labelComma = new System.Windows.Forms.Label();
        this.radioButtonSingle = new System.Windows.Forms.RadioButton();
        this.labelPlus2 = new System.Windows.Forms.Label();
        this.labelPlus4 = new System.Windows.Forms.Label();
        this.labelPlus3 = new System.Windows.Forms.Label();
        this.lName = new System.Windows.Forms.Label();
        this.panelMain = new System.Windows.Forms.Panel();
        this.labelInfo = new System.Windows.Forms.Label();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOk = new System.Windows.Forms.Button();
        this.panelBottom = new System.Windows.Forms.Panel();
        this.panelMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // cbKey2
        // 
        this.cbKey2.BackColor = System.Drawing.SystemColors.Control;
        this.cbKey2.DropDownHeight = 200;
        this.cbKey2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbKey2.DropDownWidth = 90;
        this.cbKey2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cbKey2.FormattingEnabled = true;
        this.cbKey2.IntegralHeight = false;
        this.cbKey2.Location = new System.Drawing.Point(352, 35);
        this.cbKey2.Margin = new System.Windows.Forms.Padding(2);
        this.cbKey2.MaxDropDownItems = 20;
        this.cbKey2.Name = "cbKey2";
        this.cbKey2.Size = new System.Drawing.Size(88, 21);
        this.cbKey2.TabIndex = 4;
        this.cbKey2.SelectedIndexChanged += new System.EventHandler(this.cbKey2_SelectedIndexChanged);
        // 
        // tbComment
        // 
        this.tbComment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right)));
        this.tbComment.BackColor = System.Drawing.SystemColors.Window;
        this.tbComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.tbComment.ForeColor = System.Drawing.SystemColors.ControlText;
        this.tbComment.Location = new System.Drawing.Point(12, 90);
        this.tbComment.Margin = new System.Windows.Forms.Padding(2);
        this.tbComment.Name = "tbComment";
        this.tbComment.ReadOnly = true;
        this.tbComment.Size = new System.Drawing.Size(428, 21);
        this.tbComment.TabIndex = 9;
        // 
        // cbControlAlt2
        // 
        this.cbControlAlt2.BackColor = System.Drawing.SystemColors.Control;
        this.cbControlAlt2.DropDownHeight = 200;
        this.cbControlAlt2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbControlAlt2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cbControlAlt2.FormattingEnabled = true;
        this.cbControlAlt2.IntegralHeight = false;
        this.cbControlAlt2.Location = new System.Drawing.Point(246, 35);
        this.cbControlAlt2.Margin = new System.Windows.Forms.Padding(2);
        this.cbControlAlt2.MaxDropDownItems = 20;
        this.cbControlAlt2.Name = "cbControlAlt2";
        this.cbControlAlt2.Size = new System.Drawing.Size(88, 21);
        this.cbControlAlt2.TabIndex = 3;
        this.cbControlAlt2.SelectedValueChanged += new System.EventHandler(this.cbControlAlt2_SelectedValueChanged);
        // 
        // cbModifier1
        // 
        this.cbModifier1.BackColor = System.Drawing.SystemColors.Control;
        this.cbModifier1.DropDownHeight = 200;
        this.cbModifier1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbModifier1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cbModifier1.FormattingEnabled = true;
        this.cbModifier1.IntegralHeight = false;
        this.cbModifier1.Location = new System.Drawing.Point(34, 62);
        this.cbModifier1.Margin = new System.Windows.Forms.Padding(2);
        this.cbModifier1.MaxDropDownItems = 20;
        this.cbModifier1.Name = "cbModifier1";
        this.cbModifier1.Size = new System.Drawing.Size(88, 21);
        this.cbModifier1.TabIndex = 6;
        this.cbModifier1.SelectedIndexChanged += new System.EventHandler(this.cbModifier1_SelectedIndexChanged);
        // 
        // cbKey1
        // 
        this.cbKey1.BackColor = System.Drawing.SystemColors.Control;
        this.cbKey1.DropDownHeight = 200;
        this.cbKey1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbKey1.DropDownWidth = 90;
        this.cbKey1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cbKey1.FormattingEnabled = true;
        this.cbKey1.IntegralHeight = false;
        this.cbKey1.Location = new System.Drawing.Point(140, 35);
        this.cbKey1.Margin = new System.Windows.Forms.Padding(2);
        this.cbKey1.MaxDropDownItems = 20;
        this.cbKey1.Name = "cbKey1";
        this.cbKey1.Size = new System.Drawing.Size(88, 21);
        this.cbKey1.TabIndex = 2;
        this.cbKey1.SelectedValueChanged += new System.EventHandler(this.cbKey1_SelectedValueChanged);
        // 
        // cbModifier2
        // 
        this.cbModifier2.BackColor = System.Drawing.SystemColors.Control;
        this.cbModifier2.DropDownHeight = 200;
        this.cbModifier2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbModifier2.DropDownWidth = 88;
        this.cbModifier2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cbModifier2.FormattingEnabled = true;
        this.cbModifier2.IntegralHeight = false;
        this.cbModifier2.Location = new System.Drawing.Point(140, 62);
        this.cbModifier2.Margin = new System.Windows.Forms.Padding(2);
        this.cbModifier2.MaxDropDownItems = 20;
        this.cbModifier2.Name = "cbModifier2";
        this.cbModifier2.Size = new System.Drawing.Size(88, 21);
        this.cbModifier2.TabIndex = 7;
        this.cbModifier2.SelectedIndexChanged += new System.EventHandler(this.cbModifier2_SelectedIndexChanged);
        // 
        // cbControlAlt1
        // 
        this.cbControlAlt1.DropDownHeight = 200;
        this.cbControlAlt1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbControlAlt1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cbControlAlt1.FormattingEnabled = true;
        this.cbControlAlt1.IntegralHeight = false;
        this.cbControlAlt1.Location = new System.Drawing.Point(34, 35);
        this.cbControlAlt1.MaxDropDownItems = 20;
        this.cbControlAlt1.Name = "cbControlAlt1";
        this.cbControlAlt1.Size = new System.Drawing.Size(88, 21);
        this.cbControlAlt1.TabIndex = 1;
        this.cbControlAlt1.SelectedValueChanged += new System.EventHandler(this.cbControlAlt1_SelectedValueChanged);
        // 
        // cbKey3
        // 
        this.cbKey3.BackColor = System.Drawing.SystemColors.Control;
        this.cbKey3.DropDownHeight = 200;
        this.cbKey3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbKey3.DropDownWidth = 90;
        this.cbKey3.ForeColor = System.Drawing.SystemColors.ControlText;
        this.cbKey3.FormattingEnabled = true;
        this.cbKey3.IntegralHeight = false;
        this.cbKey3.Location = new System.Drawing.Point(246, 62);
        this.cbKey3.Margin = new System.Windows.Forms.Padding(2);
        this.cbKey3.MaxDropDownItems = 20;
        this.cbKey3.Name = "cbKey3";
        this.cbKey3.Size = new System.Drawing.Size(88, 21);
        this.cbKey3.TabIndex = 8;
        this.cbKey3.SelectedIndexChanged += new System.EventHandler(this.cbKey3_SelectedIndexChanged);
        // 
        // labelPlus1
        // 
        this.labelPlus1.AutoSize = true;
        this.labelPlus1.BackColor = System.Drawing.SystemColors.Control;
        this.labelPlus1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.labelPlus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPlus1.Location = new System.Drawing.Point(124, 38);
        this.labelPlus1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelPlus1.Name = "labelPlus1";
        this.labelPlus1.Size = new System.Drawing.Size(14, 13);
        this.labelPlus1.TabIndex = 13;
        this.labelPlus1.Text = "+";
        // 
        // radioButtonChord
        // 
        this.radioButtonChord.AutoSize = true;
        this.radioButtonChord.Checked = true;
        this.radioButtonChord.Location = new System.Drawing.Point(12, 39);
        this.radioButtonChord.Margin = new System.Windows.Forms.Padding(2);
        this.radioButtonChord.Name = "radioButtonChord";
        this.radioButtonChord.Size = new System.Drawing.Size(14, 13);
        this.radioButtonChord.TabIndex = 0;
        this.radioButtonChord.TabStop = true;
        this.radioButtonChord.UseVisualStyleBackColor = true;
        this.radioButtonChord.CheckedChanged += new System.EventHandler(this.LabelRadioButton);
        // 
        // labelComma
        // 
        this.labelComma.AutoSize = true;
        this.labelComma.BackColor = System.Drawing.SystemColors.Control;
        this.labelComma.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.labelComma.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelComma.Location = new System.Drawing.Point(231, 38);
        this.labelComma.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelComma.Name = "labelComma";
        this.labelComma.Size = new System.Drawing.Size(12, 13);
        this.labelComma.TabIndex = 14;
        this.labelComma.Text = ",";
        // 
        // radioButtonSingle
        // 
        this.radioButtonSingle.AutoSize = true;
        this.radioButtonSingle.Location = new System.Drawing.Point(12, 66);
        this.radioButtonSingle.Margin = new System.Windows.Forms.Padding(2);
        this.radioButtonSingle.Name = "radioButtonSingle";
        this.radioButtonSingle.Size = new System.Drawing.Size(14, 13);
        this.radioButtonSingle.TabIndex = 5;
        this.radioButtonSingle.UseVisualStyleBackColor = true;
        // 
        // labelPlus2
        // 
        this.labelPlus2.AutoSize = true;
        this.labelPlus2.BackColor = System.Drawing.SystemColors.Control;
        this.labelPlus2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.labelPlus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPlus2.Location = new System.Drawing.Point(337, 38);
        this.labelPlus2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelPlus2.Name = "labelPlus2";
        this.labelPlus2.Size = new System.Drawing.Size(14, 13);
        this.labelPlus2.TabIndex = 15;
        this.labelPlus2.Text = "+";
        // 
        // labelPlus4
        // 
        this.labelPlus4.AutoSize = true;
        this.labelPlus4.BackColor = System.Drawing.SystemColors.Control;
        this.labelPlus4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.labelPlus4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPlus4.Location = new System.Drawing.Point(230, 65);
        this.labelPlus4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelPlus4.Name = "labelPlus4";
        this.labelPlus4.Size = new System.Drawing.Size(14, 13);
        this.labelPlus4.TabIndex = 16;
        this.labelPlus4.Text = "+";
        // 
        // labelPlus3
        // 
        this.labelPlus3.AutoSize = true;
        this.labelPlus3.BackColor = System.Drawing.SystemColors.Control;
        this.labelPlus3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.labelPlus3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelPlus3.Location = new System.Drawing.Point(124, 65);
        this.labelPlus3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.labelPlus3.Name = "labelPlus3";
        this.labelPlus3.Size = new System.Drawing.Size(14, 13);
        this.labelPlus3.TabIndex = 17;
        this.labelPlus3.Text = "+";
        // 
        // lName
        // 
        this.lName.AutoSize = true;
        this.lName.Location = new System.Drawing.Point(9, 10);
        this.lName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
        this.lName.Name = "lName";
        this.lName.Size = new System.Drawing.Size(81, 13);
        this.lName.TabIndex = 18;
        this.lName.Text = "Command name";
        // 
        // panelMain
        // 
        this.panelMain.Controls.Add(this.labelInfo);
        this.panelMain.Controls.Add(this.btnCancel);
        this.panelMain.Controls.Add(this.btnOk);
        this.panelMain.Controls.Add(this.lName);
        this.panelMain.Controls.Add(this.labelPlus3);
        this.panelMain.Controls.Add(this.labelPlus4);
        this.panelMain.Controls.Add(this.labelPlus2);
        this.panelMain.Controls.Add(this.radioButtonSingle);
        this.panelMain.Controls.Add(this.labelComma);
        this.panelMain.Controls.Add(this.radioButtonChord);
        this.panelMain.Controls.Add(this.labelPlus1);
        this.panelMain.Controls.Add(this.cbKey3);
        this.panelMain.Controls.Add(this.cbControlAlt1);
        this.panelMain.Controls.Add(this.cbModifier2);
        this.panelMain.Controls.Add(this.cbKey1);
        this.panelMain.Controls.Add(this.cbModifier1);
        this.panelMain.Controls.Add(this.cbControlAlt2);
        this.panelMain.Controls.Add(this.tbComment);
        this.panelMain.Controls.Add(this.cbKey2);
        this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.panelMain.Location = new System.Drawing.Point(0, 0);
        this.panelMain.Margin = new System.Windows.Forms.Padding(2);
        this.panelMain.Name = "panelMain";
        this.panelMain.Size = new System.Drawing.Size(452, 205);
        this.panelMain.TabIndex = 19;
        // 
        // labelInfo
        // 
        this.labelInfo.BackColor = System.Drawing.Color.White;
        this.labelInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.labelInfo.ForeColor = System.Drawing.Color.DarkRed;
        this.labelInfo.Location = new System.Drawing.Point(12, 120);
        this.labelInfo.Name = "labelInfo";
        this.labelInfo.Size = new System.Drawing.Size(428, 40);
        this.labelInfo.TabIndex = 20;
        this.labelInfo.Text = "Choose either a two chord key combination or a single key combination.";
        this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(365, 170);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(75, 23);
        this.btnCancel.TabIndex = 12;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnOk
        // 
        this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.btnOk.Location = new System.Drawing.Point(284, 170);
        this.btnOk.Margin = new System.Windows.Forms.Padding(2);
        this.btnOk.Name = "btnOk";
        this.btnOk.Size = new System.Drawing.Size(75, 23);
        this.btnOk.TabIndex = 10;
        this.btnOk.Text = "OK";
        this.btnOk.UseVisualStyleBackColor = true;
        // 
        // panelBottom
        // 
        this.panelBottom.BackColor = System.Drawing.Color.FromArgb(0, 122, 204);
        this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelBottom.Location = new System.Drawing.Point(0, 200);
        this.panelBottom.Margin = new System.Windows.Forms.Padding(2);
        this.panelBottom.Name = "panelBottom";
        this.panelBottom.Size = new System.Drawing.Size(452, 5);
        this.panelBottom.TabIndex = 21;
        // 
        // KeyComboDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(452, 205);
        this.Controls.Add(this.panelBottom);
        this.Controls.Add(this.panelMain);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.KeyPreview = true;
        this.Margin = new System.Windows.Forms.Padding(2);
        this.Name = "KeyComboDialog";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "Add Comamnd Bindings";
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CloseOnEsc);
        this.panelMain.ResumeLayout(false);
        this.panelMain.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion
}
