/*
 * Windows Forms dialog that builds a keyboard shortcut, either as a two-step chord or as one key
 * with up to two modifiers, and exposes the composed text through ResultText. The constructor
 * creates the controls, fills the combos from the Keys enumeration, then parses any incoming
 * shortcut into combo selections and mode. Each combo change and the chord radio button lead to
 * UpdateResult, which rebuilds the read-only result box from whichever control set Lock has
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class ShortcutDialog : Form
{
    /// <summary>
    /// Key names from GetOperators, set once in PopulateCombos and copied into every GetFunctions
    /// list; it must be set first, since AddRange on a null list throws.
    /// </summary>
    private List<string> lr;
    private IContainer components;
    private ComboBox comboSecondKey;
    private TextBox textBoxResult;
    private ComboBox comboSecondModifier;
    private ComboBox comboModifier1;
    private ComboBox comboFirstKey;
    private ComboBox comboModifier2;
    private ComboBox comboFirstModifier;
    private ComboBox comboKey;
    private Label labelSeparator1;
    private RadioButton radioChord;
    private Label labelChordSeparator;
    private RadioButton radioCombination;
    private Label labelSeparator2;
    private Label labelSeparator3;
    private Label labelSeparator4;
    private Label labelHeader;
    private Panel panelMain;
    private Button buttonCancel;
    private Button buttonOk;
    private Label labelNote;
    private Panel panelBottom;

    #region Конструкторы

    /// <summary>
    /// Order matters: combos must exist before lists are bound, and lists must be bound before
    /// Parse, because SelectedItem can only pick an item already in a combo.
    /// </summary>
    public ShortcutDialog(string header, string shortcut)
    {
        InitializeComponent();
        PopulateCombos();
        Parse(header, shortcut);
    }

    public ShortcutDialog(string header) : this(header, "")
    {
    }

    #endregion

    #region Свойства

    public string ResultText
    {
        get { return textBoxResult.Text; }
    }

    public string HeaderText
    {
        get { return labelHeader.Text; }
    }

    #endregion

    #region Обработчики событий

    /// <summary>
    /// Handles form-level KeyUp (KeyPreview lets it see keys typed in child controls); one key code
    /// sets DialogResult and closes, every other key is ignored.
    /// </summary>
    private void DialogKeyPressed(object sender, KeyEventArgs ev)
    {
        if ((int) ev.KeyCode != IntConstants.fj(24))
            return;
        DialogResult = (DialogResult) IntConstants.fj(5);
        Close();
    }

    #endregion

    #region Разбор исходного сочетания

    /// <summary>
    /// Removes one substring, then the presence of another chooses chord or combination parsing;
    /// the split part counts decide which combos get values, and the final UpdateResult rebuilds
    /// the text after Lock has settled the mode.
    /// </summary>
    private void Parse(string header, string shortcut)
    {
        labelHeader.Text = header;
        if (shortcut == "")
            return;
        shortcut = shortcut.Replace(StringTable.ff(35871), "");
        if (shortcut.Contains(StringTable.ff(35865)))
        {
            string[] steps = shortcut.Split(new char[]
            {
                (char) IntConstants.fj(93)
            });
            string[] parts;
            if (steps.Length == IntConstants.fj(1))
            {
                parts = steps[IntConstants.fj(0)].Split(new char[]
                {
                    (char) IntConstants.fj(94)
                });
                comboFirstModifier.SelectedItem = parts[IntConstants.fj(0)];
                comboFirstKey.SelectedItem = parts[IntConstants.fj(1)];
            }
            else
            {
                parts = steps[IntConstants.fj(0)].Split(new char[]
                {
                    (char) IntConstants.fj(94)
                });
                // A chord step may lack a modifier: the last part is always the key and the first
                // becomes the modifier only when there are several, so [M, K] fills both combos
                // while [K] fills just the key.
                if (parts.Length > IntConstants.fj(1))
                    comboFirstModifier.SelectedItem = parts[IntConstants.fj(0)];
                comboFirstKey.SelectedItem = parts[parts.Length - IntConstants.fj(1)];
                parts = steps[IntConstants.fj(1)].Split(new char[]
                {
                    (char) IntConstants.fj(94)
                });
                if (parts.Length > IntConstants.fj(1))
                    comboSecondModifier.SelectedItem = parts[IntConstants.fj(0)];
                comboSecondKey.SelectedItem = parts[parts.Length - IntConstants.fj(1)];
            }
            Lock(IntConstants.fj(1) != 0);
        }
        else
        {
            string[] m79 =
            shortcut.Split(new char[]
            {
                (char) IntConstants.fj(94)
            });
            // A single part is only the key; otherwise leading parts fill comboModifier1, then
            // comboModifier2, with the key after them.
            if (m79.Length == IntConstants.fj(1))
            {
                comboKey.SelectedItem = m79[IntConstants.fj(0)];
            }
            else if (m79.Length == IntConstants.fj(5))
            {
                comboModifier1.SelectedItem = m79[IntConstants.fj(0)];
                comboKey.SelectedItem = m79[IntConstants.fj(1)];
            }
            else
            {
                comboModifier1.SelectedItem = m79[IntConstants.fj(0)];
                comboModifier2.SelectedItem = m79[IntConstants.fj(1)];
                comboKey.SelectedItem = m79[IntConstants.fj(5)];
            }
            Lock(IntConstants.fj(0) != 0);
        }
        UpdateResult();
    }

    #endregion

    #region Загрузка списков

    /// <summary>
    ///     Populates the combo boxes with appropriate values
    /// </summary>
    private void PopulateCombos()
    {
        // The bool passed to GetFunctions and Operators decides whether a list starts with an
        // empty entry, which UpdateResult skips for combination modifiers.
        lr = GetOperators();

        comboFirstKey.DataSource = GetFunctions(IntConstants.fj(0) != 0);
        comboKey.DataSource = GetFunctions(IntConstants.fj(1) != 0);
        comboSecondModifier.DataSource = Operators(IntConstants.fj(0) != 0);

        comboFirstModifier.DataSource = Operators(IntConstants.fj(0) != 0);
        comboSecondKey.DataSource = GetFunctions(IntConstants.fj(0) != 0);

        comboModifier1.DataSource = Operators(IntConstants.fj(1) != 0);
        comboModifier2.DataSource = Operators(IntConstants.fj(1) != 0);
    }

    /// <summary>
    /// Walks every Keys name, parses it back to its value and tests that value. Names in either of
    /// two value ranges come first in enumeration order; names matching a fixed value set or three
    /// specific names are sorted with OrderBy and appended. Keys has names sharing one value, so
    /// each such name is tested on its own.
    /// </summary>
    private List<string> GetOperators()
    {
        List<string> ops = new List<string>();
        List<string> others = new List<string>();
        string[] kc = Enum.GetNames(typeof(Keys));
        for (int i = 0; i < kc.Length; i += IntConstants.fj(1))
        {
            string k = kc[i];
            int kv = (int) Enum.Parse(typeof(Keys), k);
            if ((kv >= IntConstants.fj(66) && kv <= IntConstants.fj(95)) ||
                (kv >= IntConstants.fj(96) && kv <= IntConstants.fj(97)))
                ops.Add(k);
            else if (kv == IntConstants.fj(98) || kv == IntConstants.fj(99) || kv == IntConstants.fj(29) ||
                     kv == IntConstants.fj(100) || kv == IntConstants.fj(101) || kv == IntConstants.fj(102) ||
                     kv == IntConstants.fj(26) || kv == IntConstants.fj(103) || kv == IntConstants.fj(104) ||
                     kv == IntConstants.fj(105) || kv == IntConstants.fj(106) || kv == IntConstants.fj(13) ||
                     kv == IntConstants.fj(107) || kv == IntConstants.fj(72) || kv == IntConstants.fj(108) ||
                     kv == IntConstants.fj(109) || kv == IntConstants.fj(98) || kv == IntConstants.fj(99) ||
                     kv == IntConstants.fj(110) || kv == IntConstants.fj(46) || kv == IntConstants.fj(24) ||
                     k == StringTable.ff(35867) || k == StringTable.ff(35856) || k == StringTable.ff(35947))
                others.Add(k);
        }
        ops.AddRange(others.OrderBy(a => a));
        return ops;
    }

    /// <summary>
    /// Returns a new list per call, so no two combos share one; with f true and 40 names in lr it
    /// has 41 entries, the first empty.
    /// </summary>
    private List<string> GetFunctions(bool f)
    {
        List<string> functions = new List<string>();

        if (f)
            functions.Add(@"");

        functions.AddRange(lr);

        return functions;
    }

    /// <summary>
    /// One string-table entry plus two Keys names: three entries, or four when f adds a leading
    /// empty one.
    /// </summary>
    private List<string> Operators(bool f)
    {
        var tempFunctions = new List<string>();
        Keys keys;
        if (f)
            tempFunctions.Add(@"");
        tempFunctions.Add(StringTable.ff(35937));
        keys = (Keys) IntConstants.fj(111);
        tempFunctions.Add(keys.ToString());
        keys = (Keys) IntConstants.fj(112);
        tempFunctions.Add(keys.ToString());
        return tempFunctions;
    }

    #endregion

    #region Переключение режима и вывод результата

    /// <summary>
    /// True checks radioChord and enables the four chord combos; false checks radioCombination and
    /// enables the three combination combos, so only one set is ever editable.
    /// </summary>
    private void Lock(bool enabled)
    {
        comboSecondKey.Enabled = radioChord.Checked = enabled;
        comboFirstKey.Enabled = comboSecondModifier.Enabled = comboFirstModifier.Enabled = enabled;

        radioCombination.Checked = enabled == false;
        comboKey.Enabled = comboModifier2.Enabled = comboModifier1.Enabled = enabled == false;
    }

    /// <summary>
    /// Chord mode joins all four chord combos even when a modifier is blank. Combination mode
    /// prepends only non-empty modifiers: modifier1 blank, modifier2 M, key K gives M, separator,
    /// K; both blank gives just K.
    /// </summary>
    private void UpdateResult()
    {
        if (radioChord.Checked)
        {
            textBoxResult.Text = comboFirstModifier.Text + StringTable.ff(35964) + comboFirstKey.Text +
                                 StringTable.ff(35966) + comboSecondModifier.Text + StringTable.ff(35964) +
                                 comboSecondKey.Text;
            return;
        }
        string openValue = comboKey.Text;
        if (comboModifier2.Text != "")
            openValue = comboModifier2.Text + StringTable.ff(35964) + openValue;
        if (comboModifier1.Text != "")
            openValue = comboModifier1.Text + StringTable.ff(35964) + openValue;
        textBoxResult.Text = openValue;
    }
    #endregion

    #region Смена выбора в списке

    /// <summary>
    /// radioCombination needs no handler: both radios sit in panelMain, so checking either flips
    /// radioChord and this runs, passing its new state to Lock.
    /// </summary>
    private void radioChord_CheckedChanged(object sender, System.EventArgs e)
    {
        Lock((sender as RadioButton).Checked);
        UpdateResult();
    }

    private void comboFirstModifier_SelectedValueChanged(object sender, System.EventArgs e)
    {
        UpdateResult();
    }

    private void comboFirstKey_SelectedValueChanged(object sender, System.EventArgs e)
    {
        UpdateResult();
    }

    private void comboSecondModifier_SelectedValueChanged(object sender, System.EventArgs e)
    {
        UpdateResult();
    }

    private void comboSecondKey_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        UpdateResult();
    }

    private void comboModifier1_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        UpdateResult();
    }

    private void comboModifier2_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        UpdateResult();
    }

    private void comboKey_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        UpdateResult();
    }
    #endregion

    #region Очистка неиспользуемых ресурсов

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// <see langword="true" /> if managed resources should be disposed; otherwise, <see langword="false" />.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        // Disposes components only on explicit disposal when it is non-null, then lets the base
        // form release its controls.
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }
    #endregion

    #region Разметка формы

    /// <summary>
    /// Layout stays suspended until the end so all property changes apply in one pass. Besides
    /// placing controls, it wires the combo, radio and KeyUp handlers, sets KeyPreview and
    /// CancelButton, and gives OK and Cancel DialogResult values that end a ShowDialog call.
    /// </summary>
    private void InitializeComponent()
    {
        this.comboSecondKey = new ComboBox();
        this.textBoxResult = new TextBox();
        this.comboSecondModifier = new ComboBox();
        this.comboModifier1 = new ComboBox();
        this.comboFirstKey = new ComboBox();
        this.comboModifier2 = new ComboBox();
        this.comboFirstModifier = new ComboBox();
        this.comboKey = new ComboBox();
        this.labelSeparator1 = new Label();
        this.radioChord = new RadioButton();
        this.labelChordSeparator = new Label();
        this.radioCombination = new RadioButton();
        this.labelSeparator2 = new Label();
        this.labelSeparator3 = new Label();
        this.labelSeparator4 = new Label();
        this.labelHeader = new Label();
        this.panelMain = new Panel();
        this.labelNote = new Label();
        this.buttonCancel = new Button();
        this.buttonOk = new Button();
        this.panelBottom = new Panel();
        this.panelMain.SuspendLayout();
        this.SuspendLayout();
        // 
        // comboSecondKey
        // 
        this.comboSecondKey.BackColor = SystemColors.Control;
        this.comboSecondKey.DropDownHeight = IntConstants.fj(113);
        this.comboSecondKey.DropDownStyle = (ComboBoxStyle) IntConstants.fj(5);
        this.comboSecondKey.DropDownWidth = IntConstants.fj(95);
        this.comboSecondKey.ForeColor = SystemColors.ControlText;
        this.comboSecondKey.FormattingEnabled = IntConstants.fj(1) != 0;
        this.comboSecondKey.IntegralHeight = IntConstants.fj(0) != 0;
        this.comboSecondKey.Location = new Point(IntConstants.fj(114), IntConstants.fj(106));
        this.comboSecondKey.Margin = new Padding(IntConstants.fj(5));
        this.comboSecondKey.MaxDropDownItems = IntConstants.fj(115);
        this.comboSecondKey.Name = StringTable.ff(35963);
        this.comboSecondKey.Size = new Size(IntConstants.fj(98), IntConstants.fj(116));
        this.comboSecondKey.TabIndex = IntConstants.fj(8);
        this.comboSecondKey.SelectedIndexChanged += new EventHandler(this.comboSecondKey_SelectedIndexChanged);
        // 
        // textBoxResult
        // 
        this.textBoxResult.Anchor = (AnchorStyles) IntConstants.fj(50);
        this.textBoxResult.BackColor = SystemColors.Window;
        this.textBoxResult.Font = new Font(StringTable.ff(35954), IntConstants.fl(3), (FontStyle) IntConstants.fj(0), (GraphicsUnit) IntConstants.fj(4), (byte) IntConstants.fj(30));
        this.textBoxResult.ForeColor = SystemColors.ControlText;
        this.textBoxResult.Location = new Point(IntConstants.fj(37), IntConstants.fj(95));
        this.textBoxResult.Margin = new Padding(IntConstants.fj(5));
        this.textBoxResult.Name = StringTable.ff(35929);
        this.textBoxResult.ReadOnly = IntConstants.fj(1) != 0;
        this.textBoxResult.Size = new Size(IntConstants.fj(117), IntConstants.fj(116));
        this.textBoxResult.TabIndex = IntConstants.fj(46);
        // 
        // comboSecondModifier
        // 
        this.comboSecondModifier.BackColor = SystemColors.Control;
        this.comboSecondModifier.DropDownHeight = IntConstants.fj(113);
        this.comboSecondModifier.DropDownStyle = (ComboBoxStyle) IntConstants.fj(5);
        this.comboSecondModifier.ForeColor = SystemColors.ControlText;
        this.comboSecondModifier.FormattingEnabled = IntConstants.fj(1) != 0;
        this.comboSecondModifier.IntegralHeight = IntConstants.fj(0) != 0;
        this.comboSecondModifier.Location = new Point(IntConstants.fj(118), IntConstants.fj(106));
        this.comboSecondModifier.Margin = new Padding(IntConstants.fj(5));
        this.comboSecondModifier.MaxDropDownItems = IntConstants.fj(115);
        this.comboSecondModifier.Name = StringTable.ff(36269);
        this.comboSecondModifier.Size = new Size(IntConstants.fj(98), IntConstants.fj(116));
        this.comboSecondModifier.TabIndex = IntConstants.fj(4);
        this.comboSecondModifier.SelectedValueChanged += new EventHandler(this.comboSecondModifier_SelectedValueChanged);
        // 
        // comboModifier1
        // 
        this.comboModifier1.BackColor = SystemColors.Control;
        this.comboModifier1.DropDownHeight = IntConstants.fj(113);
        this.comboModifier1.DropDownStyle = (ComboBoxStyle) IntConstants.fj(5);
        this.comboModifier1.ForeColor = SystemColors.ControlText;
        this.comboModifier1.FormattingEnabled = IntConstants.fj(1) != 0;
        this.comboModifier1.IntegralHeight = IntConstants.fj(0) != 0;
        this.comboModifier1.Location = new Point(IntConstants.fj(55), IntConstants.fj(119));
        this.comboModifier1.Margin = new Padding(IntConstants.fj(5));
        this.comboModifier1.MaxDropDownItems = IntConstants.fj(115);
        this.comboModifier1.Name = StringTable.ff(36285);
        this.comboModifier1.Size = new Size(IntConstants.fj(98), IntConstants.fj(116));
        this.comboModifier1.TabIndex = IntConstants.fj(10);
        this.comboModifier1.SelectedIndexChanged += new EventHandler(this.comboModifier1_SelectedIndexChanged);
        // 
        // comboFirstKey
        // 
        this.comboFirstKey.BackColor = SystemColors.Control;
        this.comboFirstKey.DropDownHeight = IntConstants.fj(113);
        this.comboFirstKey.DropDownStyle = (ComboBoxStyle) IntConstants.fj(5);
        this.comboFirstKey.DropDownWidth = IntConstants.fj(95);
        this.comboFirstKey.ForeColor = SystemColors.ControlText;
        this.comboFirstKey.FormattingEnabled = IntConstants.fj(1) != 0;
        this.comboFirstKey.IntegralHeight = IntConstants.fj(0) != 0;
        this.comboFirstKey.Location = new Point(IntConstants.fj(100), IntConstants.fj(106));
        this.comboFirstKey.Margin = new Padding(IntConstants.fj(5));
        this.comboFirstKey.MaxDropDownItems = IntConstants.fj(115);
        this.comboFirstKey.Name = StringTable.ff(36237);
        this.comboFirstKey.Size = new Size(IntConstants.fj(98), IntConstants.fj(116));
        this.comboFirstKey.TabIndex = IntConstants.fj(5);
        this.comboFirstKey.SelectedValueChanged += new EventHandler(this.comboFirstKey_SelectedValueChanged);
        // 
        // comboModifier2
        // 
        this.comboModifier2.BackColor = SystemColors.Control;
        this.comboModifier2.DropDownHeight = IntConstants.fj(113);
        this.comboModifier2.DropDownStyle = (ComboBoxStyle) IntConstants.fj(5);
        this.comboModifier2.ForeColor = SystemColors.ControlText;
        this.comboModifier2.FormattingEnabled = IntConstants.fj(1) != 0;
        this.comboModifier2.IntegralHeight = IntConstants.fj(0) != 0;
        this.comboModifier2.Location = new Point(IntConstants.fj(100), IntConstants.fj(119));
        this.comboModifier2.Margin = new Padding(IntConstants.fj(5));
        this.comboModifier2.MaxDropDownItems = IntConstants.fj(115);
        this.comboModifier2.Name = StringTable.ff(36228);
        this.comboModifier2.Size = new Size(IntConstants.fj(98), IntConstants.fj(116));
        this.comboModifier2.TabIndex = IntConstants.fj(7);
        this.comboModifier2.SelectedIndexChanged += new EventHandler(this.comboModifier2_SelectedIndexChanged);
        // 
        // comboFirstModifier
        // 
        this.comboFirstModifier.DropDownHeight = IntConstants.fj(113);
        this.comboFirstModifier.DropDownStyle = (ComboBoxStyle) IntConstants.fj(5);
        this.comboFirstModifier.ForeColor = SystemColors.ControlText;
        this.comboFirstModifier.FormattingEnabled = IntConstants.fj(1) != 0;
        this.comboFirstModifier.IntegralHeight = IntConstants.fj(0) != 0;
        this.comboFirstModifier.Location = new Point(IntConstants.fj(55), IntConstants.fj(106));
        this.comboFirstModifier.MaxDropDownItems = IntConstants.fj(115);
        this.comboFirstModifier.Name = StringTable.ff(36244);
        this.comboFirstModifier.Size = new Size(IntConstants.fj(98), IntConstants.fj(116));
        this.comboFirstModifier.TabIndex = IntConstants.fj(1);
        this.comboFirstModifier.SelectedValueChanged += new EventHandler(this.comboFirstModifier_SelectedValueChanged);
        // 
        // comboKey
        // 
        this.comboKey.BackColor = SystemColors.Control;
        this.comboKey.DropDownHeight = IntConstants.fj(113);
        this.comboKey.DropDownStyle = (ComboBoxStyle) IntConstants.fj(5);
        this.comboKey.DropDownWidth = IntConstants.fj(95);
        this.comboKey.ForeColor = SystemColors.ControlText;
        this.comboKey.FormattingEnabled = IntConstants.fj(1) != 0;
        this.comboKey.IntegralHeight = IntConstants.fj(0) != 0;
        this.comboKey.Location = new Point(IntConstants.fj(118), IntConstants.fj(119));
        this.comboKey.Margin = new Padding(IntConstants.fj(5));
        this.comboKey.MaxDropDownItems = IntConstants.fj(115);
        this.comboKey.Name = StringTable.ff(36324);
        this.comboKey.Size = new Size(IntConstants.fj(98), IntConstants.fj(116));
        this.comboKey.TabIndex = IntConstants.fj(110);
        this.comboKey.SelectedIndexChanged += new EventHandler(this.comboKey_SelectedIndexChanged);
        // 
        // labelSeparator1
        // 
        this.labelSeparator1.AutoSize = IntConstants.fj(1) != 0;
        this.labelSeparator1.BackColor = SystemColors.Control;
        this.labelSeparator1.FlatStyle = (FlatStyle) IntConstants.fj(0);
        this.labelSeparator1.Font = new Font(StringTable.ff(35954), IntConstants.fl(4), (FontStyle) IntConstants.fj(1), (GraphicsUnit) IntConstants.fj(4), (byte) IntConstants.fj(30));
        this.labelSeparator1.Location = new Point(IntConstants.fj(120), IntConstants.fj(72));
        this.labelSeparator1.Margin = new Padding(IntConstants.fj(5), IntConstants.fj(0), IntConstants.fj(5), IntConstants.fj(0));
        this.labelSeparator1.Name = StringTable.ff(36351);
        this.labelSeparator1.Size = new Size(IntConstants.fj(45), IntConstants.fj(50));
        this.labelSeparator1.TabIndex = IntConstants.fj(100);
        this.labelSeparator1.Text = StringTable.ff(36340);
        // 
        // radioChord
        // 
        this.radioChord.AutoSize = IntConstants.fj(1) != 0;
        this.radioChord.Checked = IntConstants.fj(1) != 0;
        this.radioChord.Location = new Point(IntConstants.fj(37), IntConstants.fj(107));
        this.radioChord.Margin = new Padding(IntConstants.fj(5));
        this.radioChord.Name = StringTable.ff(36342);
        this.radioChord.Size = new Size(IntConstants.fj(45), IntConstants.fj(50));
        this.radioChord.TabIndex = IntConstants.fj(0);
        this.radioChord.TabStop = IntConstants.fj(1) != 0;
        this.radioChord.UseVisualStyleBackColor = IntConstants.fj(1) != 0;
        this.radioChord.CheckedChanged += new EventHandler(this.radioChord_CheckedChanged);
        // 
        // labelChordSeparator
        // 
        this.labelChordSeparator.AutoSize = IntConstants.fj(1) != 0;
        this.labelChordSeparator.BackColor = SystemColors.Control;
        this.labelChordSeparator.FlatStyle = (FlatStyle) IntConstants.fj(0);
        this.labelChordSeparator.Font = new Font(StringTable.ff(35954), IntConstants.fl(4), (FontStyle) IntConstants.fj(1), (GraphicsUnit) IntConstants.fj(4), (byte) IntConstants.fj(30));
        this.labelChordSeparator.Location = new Point(IntConstants.fj(121), IntConstants.fj(72));
        this.labelChordSeparator.Margin = new Padding(IntConstants.fj(5), IntConstants.fj(0), IntConstants.fj(5), IntConstants.fj(0));
        this.labelChordSeparator.Name = StringTable.ff(36302);
        this.labelChordSeparator.Size = new Size(IntConstants.fj(37), IntConstants.fj(50));
        this.labelChordSeparator.TabIndex = IntConstants.fj(101);
        this.labelChordSeparator.Text = StringTable.ff(36295);
        // 
        // radioCombination
        // 
        this.radioCombination.AutoSize = IntConstants.fj(1) != 0;
        this.radioCombination.Location = new Point(IntConstants.fj(37), IntConstants.fj(122));
        this.radioCombination.Margin = new Padding(IntConstants.fj(5));
        this.radioCombination.Name = StringTable.ff(36289);
        this.radioCombination.Size = new Size(IntConstants.fj(45), IntConstants.fj(50));
        this.radioCombination.TabIndex = IntConstants.fj(9);
        this.radioCombination.UseVisualStyleBackColor = IntConstants.fj(1) != 0;
        // 
        // labelSeparator2
        // 
        this.labelSeparator2.AutoSize = IntConstants.fj(1) != 0;
        this.labelSeparator2.BackColor = SystemColors.Control;
        this.labelSeparator2.FlatStyle = (FlatStyle) IntConstants.fj(0);
        this.labelSeparator2.Font = new Font(StringTable.ff(35954), IntConstants.fl(4), (FontStyle) IntConstants.fj(1), (GraphicsUnit) IntConstants.fj(4), (byte) IntConstants.fj(30));
        this.labelSeparator2.Location = new Point(IntConstants.fj(123), IntConstants.fj(72));
        this.labelSeparator2.Margin = new Padding(IntConstants.fj(5), IntConstants.fj(0), IntConstants.fj(5), IntConstants.fj(0));
        this.labelSeparator2.Name = StringTable.ff(36318);
        this.labelSeparator2.Size = new Size(IntConstants.fj(45), IntConstants.fj(50));
        this.labelSeparator2.TabIndex = IntConstants.fj(95);
        this.labelSeparator2.Text = StringTable.ff(36340);
        // 
        // labelSeparator3
        // 
        this.labelSeparator3.AutoSize = IntConstants.fj(1) != 0;
        this.labelSeparator3.BackColor = SystemColors.Control;
        this.labelSeparator3.FlatStyle = (FlatStyle) IntConstants.fj(0);
        this.labelSeparator3.Font = new Font(StringTable.ff(35954), IntConstants.fl(4), (FontStyle) IntConstants.fj(1), (GraphicsUnit) IntConstants.fj(4), (byte) IntConstants.fj(30));
        this.labelSeparator3.Location = new Point(IntConstants.fj(124), IntConstants.fj(125));
        this.labelSeparator3.Margin = new Padding(IntConstants.fj(5), IntConstants.fj(0), IntConstants.fj(5), IntConstants.fj(0));
        this.labelSeparator3.Name = StringTable.ff(36311);
        this.labelSeparator3.Size = new Size(IntConstants.fj(45), IntConstants.fj(50));
        this.labelSeparator3.TabIndex = IntConstants.fj(126);
        this.labelSeparator3.Text = StringTable.ff(36340);
        // 
        // labelSeparator4
        // 
        this.labelSeparator4.AutoSize = IntConstants.fj(1) != 0;
        this.labelSeparator4.BackColor = SystemColors.Control;
        this.labelSeparator4.FlatStyle = (FlatStyle) IntConstants.fj(0);
        this.labelSeparator4.Font = new Font(StringTable.ff(35954), IntConstants.fl(4), (FontStyle) IntConstants.fj(1), (GraphicsUnit) IntConstants.fj(4), (byte) IntConstants.fj(30));
        this.labelSeparator4.Location = new Point(IntConstants.fj(120), IntConstants.fj(125));
        this.labelSeparator4.Margin = new Padding(IntConstants.fj(5), IntConstants.fj(0), IntConstants.fj(5), IntConstants.fj(0));
        this.labelSeparator4.Name = StringTable.ff(36140);
        this.labelSeparator4.Size = new Size(IntConstants.fj(45), IntConstants.fj(50));
        this.labelSeparator4.TabIndex = IntConstants.fj(57);
        this.labelSeparator4.Text = StringTable.ff(36340);
        // 
        // labelHeader
        // 
        this.labelHeader.AutoSize = IntConstants.fj(1) != 0;
        this.labelHeader.Location = new Point(IntConstants.fj(46), IntConstants.fj(11));
        this.labelHeader.Margin = new Padding(IntConstants.fj(5), IntConstants.fj(0), IntConstants.fj(5), IntConstants.fj(0));
        this.labelHeader.Name = StringTable.ff(36133);
        this.labelHeader.Size = new Size(IntConstants.fj(127), IntConstants.fj(50));
        this.labelHeader.TabIndex = IntConstants.fj(128);
        this.labelHeader.Text = StringTable.ff(36146);
        // 
        // panelMain
        // 
        this.panelMain.Controls.Add(this.labelNote);
        this.panelMain.Controls.Add(this.buttonCancel);
        this.panelMain.Controls.Add(this.buttonOk);
        this.panelMain.Controls.Add(this.labelHeader);
        this.panelMain.Controls.Add(this.labelSeparator4);
        this.panelMain.Controls.Add(this.labelSeparator3);
        this.panelMain.Controls.Add(this.labelSeparator2);
        this.panelMain.Controls.Add(this.radioCombination);
        this.panelMain.Controls.Add(this.labelChordSeparator);
        this.panelMain.Controls.Add(this.radioChord);
        this.panelMain.Controls.Add(this.labelSeparator1);
        this.panelMain.Controls.Add(this.comboKey);
        this.panelMain.Controls.Add(this.comboFirstModifier);
        this.panelMain.Controls.Add(this.comboModifier2);
        this.panelMain.Controls.Add(this.comboFirstKey);
        this.panelMain.Controls.Add(this.comboModifier1);
        this.panelMain.Controls.Add(this.comboSecondModifier);
        this.panelMain.Controls.Add(this.textBoxResult);
        this.panelMain.Controls.Add(this.comboSecondKey);
        this.panelMain.Dock = (DockStyle) IntConstants.fj(9);
        this.panelMain.Location = new Point(IntConstants.fj(0), IntConstants.fj(0));
        this.panelMain.Margin = new Padding(IntConstants.fj(5));
        this.panelMain.Name = StringTable.ff(36122);
        this.panelMain.Size = new Size(IntConstants.fj(129), IntConstants.fj(130));
        this.panelMain.TabIndex = IntConstants.fj(131);
        // 
        // labelNote
        // 
        this.labelNote.BackColor = Color.White;
        this.labelNote.BorderStyle = (BorderStyle) IntConstants.fj(1);
        this.labelNote.Font = new Font(StringTable.ff(35954), IntConstants.fl(4), (FontStyle) IntConstants.fj(0), (GraphicsUnit) IntConstants.fj(4), (byte) IntConstants.fj(30));
        this.labelNote.ForeColor = Color.DarkRed;
        this.labelNote.Location = new Point(IntConstants.fj(37), IntConstants.fj(132));
        this.labelNote.Name = StringTable.ff(36115);
        this.labelNote.Size = new Size(IntConstants.fj(133), IntConstants.fj(134));
        this.labelNote.TabIndex = IntConstants.fj(135);
        this.labelNote.Text = StringTable.ff(36200);
        this.labelNote.TextAlign = (ContentAlignment) IntConstants.fj(29);
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = (AnchorStyles) IntConstants.fj(0);
        this.buttonCancel.DialogResult = (DialogResult) IntConstants.fj(5);
        this.buttonCancel.Location = new Point(IntConstants.fj(136), IntConstants.fj(137));
        this.buttonCancel.Margin = new Padding(IntConstants.fj(5));
        this.buttonCancel.Name = StringTable.ff(36210);
        this.buttonCancel.Size = new Size(IntConstants.fj(66), IntConstants.fj(34));
        this.buttonCancel.TabIndex = IntConstants.fj(37);
        this.buttonCancel.Text = StringTable.ff(36164);
        this.buttonCancel.UseVisualStyleBackColor = IntConstants.fj(1) != 0;
        // 
        // buttonOk
        // 
        this.buttonOk.Anchor = (AnchorStyles) IntConstants.fj(0);
        this.buttonOk.DialogResult = (DialogResult) IntConstants.fj(1);
        this.buttonOk.Location = new Point(IntConstants.fj(138), IntConstants.fj(137));
        this.buttonOk.Margin = new Padding(IntConstants.fj(5));
        this.buttonOk.Name = StringTable.ff(36189);
        this.buttonOk.Size = new Size(IntConstants.fj(66), IntConstants.fj(34));
        this.buttonOk.TabIndex = IntConstants.fj(11);
        this.buttonOk.Text = StringTable.ff(36187);
        this.buttonOk.UseVisualStyleBackColor = IntConstants.fj(1) != 0;
        // 
        // panelBottom
        // 
        this.panelBottom.BackColor = Color.FromArgb(IntConstants.fj(0), IntConstants.fj(26), IntConstants.fj(27));
        this.panelBottom.Dock = (DockStyle) IntConstants.fj(5);
        this.panelBottom.Location = new Point(IntConstants.fj(0), IntConstants.fj(133));
        this.panelBottom.Margin = new Padding(IntConstants.fj(5));
        this.panelBottom.Name = StringTable.ff(36180);
        this.panelBottom.Size = new Size(IntConstants.fj(129), IntConstants.fj(9));
        this.panelBottom.TabIndex = IntConstants.fj(139);
        // 
        // ShortcutDialog
        // 
        this.AutoScaleDimensions = new SizeF(IntConstants.fl(1), IntConstants.fl(2));
        this.AutoScaleMode = (AutoScaleMode) IntConstants.fj(1);
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new Size(IntConstants.fj(129), IntConstants.fj(130));
        this.Controls.Add(this.panelBottom);
        this.Controls.Add(this.panelMain);
        this.FormBorderStyle = (FormBorderStyle) IntConstants.fj(9);
        this.KeyPreview = IntConstants.fj(1) != 0;
        this.Margin = new Padding(IntConstants.fj(5));
        this.Name = StringTable.ff(36525);
        this.StartPosition = (FormStartPosition) IntConstants.fj(1);
        this.Text = StringTable.ff(36512);
        this.KeyUp += new KeyEventHandler(this.DialogKeyPressed);
        this.panelMain.ResumeLayout(IntConstants.fj(0) != 0);
        this.panelMain.PerformLayout();
        this.ResumeLayout(IntConstants.fj(0) != 0);
    }

    #endregion
}
