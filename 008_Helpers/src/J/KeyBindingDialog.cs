/*
 * A WinForms dialog in which the user builds a key-binding string in one of two modes, chosen by
 * two radio buttons. Chord mode uses CB_Shift, CB_KeyAction1, F_Command and F_KeyCode; plain mode
 * uses CB_Ctrl, CB_Alt and CB_KeyAction2. The constructor fills every combo, parses an existing
 * binding back into selections and picks the mode. Each selection change or radio toggle calls
 * changeTextBox, which rebuilds the read-only box B that ResultText returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

public class KeyBindingDialog : Form
{
    /// <summary>
    /// Key names built once by FindAlphabet. GetActions copies from this list, so FillCombos must
    /// set it before any GetActions call.
    /// </summary>
    private List<string> sKeys;

    private IContainer components;
    private ComboBox F_KeyCode;
    private TextBox B;
    private ComboBox F_Command;
    private ComboBox CB_Ctrl;
    private ComboBox CB_KeyAction1;
    private ComboBox CB_Alt;
    private ComboBox CB_Shift;
    private ComboBox CB_KeyAction2;
    private Label Label1;
    private RadioButton Checkbox1;
    private Label Label2;
    private RadioButton Checkbox2;
    private Label Label3;
    private Label Label4;
    private Label Label5;
    private Label FindCaption;
    private Panel MainPanel;
    private Button BtnCancel;
    private Button BtnOk;
    private Label Label6;
    private Panel BottomPanel;

    /// <summary>
    /// The binding text as last composed by changeTextBox. Callers read it after the dialog closes.
    /// </summary>
    public String ResultText
    {
        get
        {
            return this.B.Text;
        }
    }

    public String PreviewText
    {
        get { return this.FindCaption.Text; }
    }

    /// <summary>
    /// KeyPreview is on, so the form receives KeyUp before the focused combo does, and Escape
    /// cancels from any control.
    /// </summary>
    private void FormPreview(Object O, KeyEventArgs E)
    {
        if (E.KeyCode == Keys.Escape)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }

    /// <summary>
    /// A value containing "Command+" is parsed as a chord. For example, "SPACE+A,Command+B" gives
    /// Shift=SPACE, KeyAction1=A, Command="Command" and KeyCode=B. The part before the first comma
    /// is expected to have two '+'-separated pieces.
    /// </summary>
    public KeyBindingDialog(String actions, String value)
    {
        InitializeComponent();
        FillCombos();
        FindCaption.Text = actions;

        // An empty value starts in chord mode and returns before changeTextBox is called.
        if (value == "") { CheckboxPanel1(true); return; }

        // Every " Toggle+" is removed before the value is split.
        value = value.Replace(" Toggle+", "");
        if (value.Contains("Command+"))
        {
            String[] L = value.Split(',');
            String[] K = L[0].Split('+');
            CB_Shift.SelectedItem = K[0];
            CB_KeyAction1.SelectedItem = K[1];
            // After the comma, the last '+' piece goes to F_KeyCode. When there are two or more
            // pieces, the first also goes to F_Command.
            if (L.Length != 1)
            {
                K = L[1].Split('+');
                if (K.Length > 1)
                    F_Command.SelectedItem = K[0];
                F_KeyCode.SelectedItem = K[K.Length - 1];
            }
            CheckboxPanel1(true);
        }
        else
        {
            String[] L = value.Split('+');
            // Plain mode maps one piece to the key and two pieces to Ctrl then key. Three or more
            // pieces fill Ctrl, Alt and key, and any later pieces are ignored.
            if (L.Length == 1)
            {
                CB_KeyAction2.SelectedItem = L[0];
            }
            else if (L.Length == 2)
            {
                CB_Ctrl.SelectedItem = L[0];
                CB_KeyAction2.SelectedItem = L[1];
            }
            else
            {
                CB_Ctrl.SelectedItem = L[0];
                CB_Alt.SelectedItem = L[1];
                CB_KeyAction2.SelectedItem = L[2];
            }
            CheckboxPanel1(false);
        }
        changeTextBox();
    }

    public KeyBindingDialog(String actions)
        : this(actions, "")
    { }

    /// <summary>
    /// Each call returns a new list, so no two combos share one data source. A true argument
    /// prepends an empty entry, which lets that combo mean "none".
    /// </summary>
    private void FillCombos()
    {
        sKeys = FindAlphabet();
        CB_Shift.DataSource = GetActions2(false);
        CB_KeyAction2.DataSource = GetActions(true);
        CB_Ctrl.DataSource = GetActions2(true);
        CB_KeyAction1.DataSource = GetActions(false);
        F_Command.DataSource = GetActions2(false);
        F_KeyCode.DataSource = GetActions(false);
        CB_Alt.DataSource = GetActions2(true);
    }

    /// <summary>
    /// Key names whose codes fall in two ranges come first, in enum name order. After them come the
    /// names in the listed set, plus three names matched by text, sorted by name. A code with
    /// several enum names adds each of them.
    /// </summary>
    private List<string> FindAlphabet()
    {
        List<string> keys = new List<string>();
        List<string> others = new List<string>();
        string[] names = Enum.GetNames(typeof(Keys));
        foreach (string Key in names)
        {
            int code = (int)Enum.Parse(typeof(Keys), Key);
            if ((code >= IntConstants.fi(76) && code <= IntConstants.fi(106))
                || (code >= IntConstants.fi(107) && code <= IntConstants.fi(108)))
            {
                keys.Add(Key);
                continue;
            }
            bool listed = code == IntConstants.fi(109) || code == IntConstants.fi(39) || code == IntConstants.fi(40)
                || code == IntConstants.fi(110) || code == IntConstants.fi(111) || code == IntConstants.fi(112)
                || code == IntConstants.fi(19) || code == IntConstants.fi(113) || code == IntConstants.fi(114)
                || code == IntConstants.fi(115) || code == IntConstants.fi(116) || code == IntConstants.fi(25)
                || code == IntConstants.fi(117) || code == IntConstants.fi(83) || code == IntConstants.fi(118)
                || code == IntConstants.fi(119) || code == IntConstants.fi(109) || code == IntConstants.fi(39)
                || code == IntConstants.fi(120) || code == IntConstants.fi(58) || code == (int)Keys.Escape;
            if (listed || Key == StringTable.fe(9123) || Key == StringTable.fe(9144) || Key == StringTable.fe(9139))
            {
                others.Add(Key);
            }
        }
        keys.AddRange(from C in others orderby C select C);
        return keys;
    }

    private List<String> GetActions(bool First)
    {
        List<String> actions = new List<string>();
        if (First)
        {
            actions.Add("");
        }
        actions.AddRange(sKeys);
        return actions;
    }

    /// <summary>
    /// The choices are an optional empty entry, "SPACE" and two fixed Keys names.
    /// </summary>
    private List<String> GetActions2(bool First)
    {
        List<String> actions = new List<string>();

        if (First)
        {
            actions.Add("");
        }
        actions.Add("SPACE");
        actions.Add(((Keys)IntConstants.fi(121)).ToString());
        actions.Add(((Keys)IntConstants.fi(122)).ToString());
        return actions;
    }

    /// <summary>
    /// Exactly one group stays editable. Checkbox1 marks chord mode and Checkbox2 marks plain mode.
    /// </summary>
    private void CheckboxPanel1(bool chord)
    {
        F_KeyCode.Enabled = CB_KeyAction1.Enabled = F_Command.Enabled = CB_Shift.Enabled = Checkbox1.Checked = chord;
        CB_KeyAction2.Enabled = CB_Alt.Enabled = CB_Ctrl.Enabled = Checkbox2.Checked = !chord;
    }

    /// <summary>
    /// In plain mode, an empty Alt or Ctrl is left out. For example, Ctrl "SPACE", Alt "" and key
    /// "A" give "SPACE+A".
    /// </summary>
    private void changeTextBox()
    {
        if (Checkbox1.Checked)
        {
            String TextBox = String.Format("{0}+{1}{2}{3}+{4}", this.CB_Shift.Text, this.CB_KeyAction1.Text, StringTable.fe(9038), this.F_Command.Text, this.F_KeyCode.Text);
            B.Text = TextBox;
            return;
        }
        String Text = this.CB_KeyAction2.Text;
        if (this.CB_Alt.Text != "")
            Text = this.CB_Alt.Text + "+" + Text;
        if (this.CB_Ctrl.Text != "")
            Text = this.CB_Ctrl.Text + "+" + Text;
        B.Text = Text;
    }

    /// <summary>
    /// Only Checkbox1 is wired here. The two radios share a panel, so checking Checkbox2 unchecks
    /// Checkbox1, and that change still reaches this handler.
    /// </summary>
    private void RadioButtonChange(object sender, EventArgs E)
    {
        CheckboxPanel1((sender as RadioButton).Checked);
        changeTextBox();
    }

    /// <summary>
    /// This and the handlers below only refresh B after a combo change.
    /// </summary>
    private void ComboBox1_SelectedIndexChange(object sender, EventArgs E)
    {
        changeTextBox();
    }

    private void ComboBox2_SelectedIndexChanged(object sender, EventArgs E)
    {
        changeTextBox();
    }

    private void ComboBox3_SelectedValueChanged(object sender, EventArgs E)
    {
        changeTextBox();
    }

    private void ComboBox4_SelectedValueChanged(object sender, EventArgs E)
    {
        changeTextBox();
    }

    private void F_KeyCode_SelectedIndexChanged(object sender, EventArgs E)
    {
        changeTextBox();
    }

    private void CB_Action3_SelectedIndexChanged(object sender, EventArgs E)
    {
        changeTextBox();
    }

    private void CB_Action4_SelectedValueChanged(object sender, EventArgs E)
    {
        changeTextBox();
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
    /// Builds the controls, sets their layout and wires the handlers. Both buttons carry a
    /// DialogResult, so either one closes the modal dialog with that result.
    /// </summary>
    private void InitializeComponent()
    {
        this.F_KeyCode = new ComboBox();
        this.B = new TextBox();
        this.F_Command = new ComboBox();
        this.CB_Ctrl = new ComboBox();
        this.CB_KeyAction1 = new ComboBox();
        this.CB_Alt = new ComboBox();
        this.CB_Shift = new ComboBox();
        this.CB_KeyAction2 = new ComboBox();
        this.Label1 = new Label();
        this.Checkbox1 = new RadioButton();
        this.Label2 = new Label();
        this.Checkbox2 = new RadioButton();
        this.Label3 = new Label();
        this.Label4 = new Label();
        this.Label5 = new Label();
        this.FindCaption = new Label();
        this.MainPanel = new Panel();
        this.Label6 = new Label();
        this.BtnCancel = new Button();
        this.BtnOk = new Button();
        this.BottomPanel = new Panel();
        this.MainPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // F_KeyCode
        // 
        this.F_KeyCode.BackColor = SystemColors.Control;
        this.F_KeyCode.DropDownHeight = IntConstants.fi(123);
        this.F_KeyCode.DropDownStyle = ComboBoxStyle.DropDownList;
        this.F_KeyCode.DropDownWidth = IntConstants.fi(106);
        this.F_KeyCode.ForeColor = SystemColors.ControlText;
        this.F_KeyCode.FormattingEnabled = true;
        this.F_KeyCode.IntegralHeight = false;
        this.F_KeyCode.Location = new Point(IntConstants.fi(124), IntConstants.fi(116));
        this.F_KeyCode.Margin = new Padding(2);
        this.F_KeyCode.MaxDropDownItems = IntConstants.fi(125);
        this.F_KeyCode.Name = StringTable.fe(9027);
        this.F_KeyCode.Size = new Size(IntConstants.fi(109), IntConstants.fi(13));
        this.F_KeyCode.TabIndex = 4;
        this.F_KeyCode.SelectedIndexChanged += new EventHandler(this.F_KeyCode_SelectedIndexChanged);
        // 
        // B
        // 
        this.B.Anchor = (AnchorStyles)IntConstants.fi(9);
        this.B.BackColor = SystemColors.Window;
        this.B.Font = new Font(StringTable.fe(9050), IntConstants.fk(4), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
        this.B.ForeColor = SystemColors.ControlText;
        this.B.Location = new Point(IntConstants.fi(49), IntConstants.fi(106));
        this.B.Margin = new Padding(2);
        this.B.Name = StringTable.fe(9057);
        this.B.ReadOnly = true;
        this.B.Size = new Size(IntConstants.fi(126), IntConstants.fi(13));
        this.B.TabIndex = IntConstants.fi(58);
        // 
        // F_Command
        // 
        this.F_Command.BackColor = SystemColors.Control;
        this.F_Command.DropDownHeight = IntConstants.fi(123);
        this.F_Command.DropDownStyle = ComboBoxStyle.DropDownList;
        this.F_Command.ForeColor = SystemColors.ControlText;
        this.F_Command.FormattingEnabled = true;
        this.F_Command.IntegralHeight = false;
        this.F_Command.Location = new Point(IntConstants.fi(127), IntConstants.fi(116));
        this.F_Command.Margin = new Padding(2);
        this.F_Command.MaxDropDownItems = IntConstants.fi(125);
        this.F_Command.Name = StringTable.fe(9085);
        this.F_Command.Size = new Size(IntConstants.fi(109), IntConstants.fi(13));
        this.F_Command.TabIndex = 3;
        this.F_Command.SelectedValueChanged += new EventHandler(this.ComboBox3_SelectedValueChanged);
        // 
        // CB_Ctrl
        // 
        this.CB_Ctrl.BackColor = SystemColors.Control;
        this.CB_Ctrl.DropDownHeight = IntConstants.fi(123);
        this.CB_Ctrl.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CB_Ctrl.ForeColor = SystemColors.ControlText;
        this.CB_Ctrl.FormattingEnabled = true;
        this.CB_Ctrl.IntegralHeight = false;
        this.CB_Ctrl.Location = new Point(IntConstants.fi(66), IntConstants.fi(128));
        this.CB_Ctrl.Margin = new Padding(2);
        this.CB_Ctrl.MaxDropDownItems = IntConstants.fi(125);
        this.CB_Ctrl.Name = StringTable.fe(8973);
        this.CB_Ctrl.Size = new Size(IntConstants.fi(109), IntConstants.fi(13));
        this.CB_Ctrl.TabIndex = 6;
        this.CB_Ctrl.SelectedIndexChanged += new EventHandler(this.ComboBox1_SelectedIndexChange);
        // 
        // CB_KeyAction1
        // 
        this.CB_KeyAction1.BackColor = SystemColors.Control;
        this.CB_KeyAction1.DropDownHeight = IntConstants.fi(123);
        this.CB_KeyAction1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CB_KeyAction1.DropDownWidth = IntConstants.fi(106);
        this.CB_KeyAction1.ForeColor = SystemColors.ControlText;
        this.CB_KeyAction1.FormattingEnabled = true;
        this.CB_KeyAction1.IntegralHeight = false;
        this.CB_KeyAction1.Location = new Point(IntConstants.fi(110), IntConstants.fi(116));
        this.CB_KeyAction1.Margin = new Padding(2);
        this.CB_KeyAction1.MaxDropDownItems = IntConstants.fi(125);
        this.CB_KeyAction1.Name = StringTable.fe(8989);
        this.CB_KeyAction1.Size = new Size(IntConstants.fi(109), IntConstants.fi(13));
        this.CB_KeyAction1.TabIndex = 2;
        this.CB_KeyAction1.SelectedValueChanged += new EventHandler(this.CB_Action4_SelectedValueChanged);
        // 
        // CB_Alt
        // 
        this.CB_Alt.BackColor = SystemColors.Control;
        this.CB_Alt.DropDownHeight = IntConstants.fi(123);
        this.CB_Alt.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CB_Alt.DropDownWidth = IntConstants.fi(109);
        this.CB_Alt.ForeColor = SystemColors.ControlText;
        this.CB_Alt.FormattingEnabled = true;
        this.CB_Alt.IntegralHeight = false;
        this.CB_Alt.Location = new Point(IntConstants.fi(110), IntConstants.fi(128));
        this.CB_Alt.Margin = new Padding(2);
        this.CB_Alt.MaxDropDownItems = IntConstants.fi(125);
        this.CB_Alt.Name = StringTable.fe(8980);
        this.CB_Alt.Size = new Size(IntConstants.fi(109), IntConstants.fi(13));
        this.CB_Alt.TabIndex = 7;
        this.CB_Alt.SelectedIndexChanged += new EventHandler(this.CB_Action3_SelectedIndexChanged);
        // 
        // CB_Shift
        // 
        this.CB_Shift.DropDownHeight = IntConstants.fi(123);
        this.CB_Shift.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CB_Shift.ForeColor = SystemColors.ControlText;
        this.CB_Shift.FormattingEnabled = true;
        this.CB_Shift.IntegralHeight = false;
        this.CB_Shift.Location = new Point(IntConstants.fi(66), IntConstants.fi(116));
        this.CB_Shift.MaxDropDownItems = IntConstants.fi(125);
        this.CB_Shift.Name = StringTable.fe(8996);
        this.CB_Shift.Size = new Size(IntConstants.fi(109), IntConstants.fi(13));
        this.CB_Shift.TabIndex = 1;
        this.CB_Shift.SelectedValueChanged += new EventHandler(this.ComboBox4_SelectedValueChanged);
        // 
        // CB_KeyAction2
        // 
        this.CB_KeyAction2.BackColor = SystemColors.Control;
        this.CB_KeyAction2.DropDownHeight = IntConstants.fi(123);
        this.CB_KeyAction2.DropDownStyle = ComboBoxStyle.DropDownList;
        this.CB_KeyAction2.DropDownWidth = IntConstants.fi(106);
        this.CB_KeyAction2.ForeColor = SystemColors.ControlText;
        this.CB_KeyAction2.FormattingEnabled = true;
        this.CB_KeyAction2.IntegralHeight = false;
        this.CB_KeyAction2.Location = new Point(IntConstants.fi(127), IntConstants.fi(128));
        this.CB_KeyAction2.Margin = new Padding(2);
        this.CB_KeyAction2.MaxDropDownItems = IntConstants.fi(125);
        this.CB_KeyAction2.Name = StringTable.fe(9012);
        this.CB_KeyAction2.Size = new Size(IntConstants.fi(109), IntConstants.fi(13));
        this.CB_KeyAction2.TabIndex = IntConstants.fi(120);
        this.CB_KeyAction2.SelectedIndexChanged += new EventHandler(this.ComboBox2_SelectedIndexChanged);
        // 
        // Label1
        // 
        this.Label1.AutoSize = true;
        this.Label1.BackColor = SystemColors.Control;
        this.Label1.FlatStyle = FlatStyle.Flat;
        this.Label1.Font = new Font(StringTable.fe(9050), IntConstants.fk(0), FontStyle.Bold, GraphicsUnit.Point, (byte)IntConstants.fi(42));
        this.Label1.Location = new Point(IntConstants.fi(129), IntConstants.fi(83));
        this.Label1.Margin = new Padding(2, 0, 2, 0);
        this.Label1.Name = StringTable.fe(8911);
        this.Label1.Size = new Size(IntConstants.fi(57), IntConstants.fi(9));
        this.Label1.TabIndex = IntConstants.fi(110);
        this.Label1.Text = StringTable.fe(8900);
        // 
        // Checkbox1
        // 
        this.Checkbox1.AutoSize = true;
        this.Checkbox1.Checked = true;
        this.Checkbox1.Location = new Point(IntConstants.fi(49), IntConstants.fi(117));
        this.Checkbox1.Margin = new Padding(2);
        this.Checkbox1.Name = StringTable.fe(8902);
        this.Checkbox1.Size = new Size(IntConstants.fi(57), IntConstants.fi(9));
        this.Checkbox1.TabIndex = 0;
        this.Checkbox1.TabStop = true;
        this.Checkbox1.UseVisualStyleBackColor = true;
        this.Checkbox1.CheckedChanged += new EventHandler(this.RadioButtonChange);
        // 
        // Label2
        // 
        this.Label2.AutoSize = true;
        this.Label2.BackColor = SystemColors.Control;
        this.Label2.FlatStyle = FlatStyle.Flat;
        this.Label2.Font = new Font(StringTable.fe(9050), IntConstants.fk(0), FontStyle.Bold, GraphicsUnit.Point, (byte)IntConstants.fi(42));
        this.Label2.Location = new Point(IntConstants.fi(130), IntConstants.fi(83));
        this.Label2.Margin = new Padding(2, 0, 2, 0);
        this.Label2.Name = StringTable.fe(8926);
        this.Label2.Size = new Size(IntConstants.fi(49), IntConstants.fi(9));
        this.Label2.TabIndex = IntConstants.fi(111);
        this.Label2.Text = StringTable.fe(8919);
        // 
        // Checkbox2
        // 
        this.Checkbox2.AutoSize = true;
        this.Checkbox2.Location = new Point(IntConstants.fi(49), IntConstants.fi(131));
        this.Checkbox2.Margin = new Padding(2);
        this.Checkbox2.Name = StringTable.fe(8937);
        this.Checkbox2.Size = new Size(IntConstants.fi(57), IntConstants.fi(9));
        this.Checkbox2.TabIndex = 5;
        this.Checkbox2.UseVisualStyleBackColor = true;
        // 
        // Label3
        // 
        this.Label3.AutoSize = true;
        this.Label3.BackColor = SystemColors.Control;
        this.Label3.FlatStyle = FlatStyle.Flat;
        this.Label3.Font = new Font(StringTable.fe(9050), IntConstants.fk(0), FontStyle.Bold, GraphicsUnit.Point, (byte)IntConstants.fi(42));
        this.Label3.Location = new Point(IntConstants.fi(132), IntConstants.fi(83));
        this.Label3.Margin = new Padding(2, 0, 2, 0);
        this.Label3.Name = StringTable.fe(8942);
        this.Label3.Size = new Size(IntConstants.fi(57), IntConstants.fi(9));
        this.Label3.TabIndex = IntConstants.fi(106);
        this.Label3.Text = StringTable.fe(8900);
        // 
        // Label4
        // 
        this.Label4.AutoSize = true;
        this.Label4.BackColor = SystemColors.Control;
        this.Label4.FlatStyle = FlatStyle.Flat;
        this.Label4.Font = new Font(StringTable.fe(9050), IntConstants.fk(0), FontStyle.Bold, GraphicsUnit.Point, (byte)IntConstants.fi(42));
        this.Label4.Location = new Point(IntConstants.fi(133), IntConstants.fi(134));
        this.Label4.Margin = new Padding(2, 0, 2, 0);
        this.Label4.Name = StringTable.fe(8935);
        this.Label4.Size = new Size(IntConstants.fi(57), IntConstants.fi(9));
        this.Label4.TabIndex = IntConstants.fi(135);
        this.Label4.Text = StringTable.fe(8900);
        // 
        // Label5
        // 
        this.Label5.AutoSize = true;
        this.Label5.BackColor = SystemColors.Control;
        this.Label5.FlatStyle = FlatStyle.Flat;
        this.Label5.Font = new Font(StringTable.fe(9050), IntConstants.fk(0), FontStyle.Bold, GraphicsUnit.Point, (byte)IntConstants.fi(42));
        this.Label5.Location = new Point(IntConstants.fi(129), IntConstants.fi(134));
        this.Label5.Margin = new Padding(2, 0, 2, 0);
        this.Label5.Name = StringTable.fe(8956);
        this.Label5.Size = new Size(IntConstants.fi(57), IntConstants.fi(9));
        this.Label5.TabIndex = IntConstants.fi(68);
        this.Label5.Text = StringTable.fe(8900);
        // 
        // FindCaption
        // 
        this.FindCaption.AutoSize = true;
        this.FindCaption.Location = new Point(IntConstants.fi(58), IntConstants.fi(41));
        this.FindCaption.Margin = new Padding(2, 0, 2, 0);
        this.FindCaption.Name = StringTable.fe(8949);
        this.FindCaption.Size = new Size(IntConstants.fi(136), IntConstants.fi(9));
        this.FindCaption.TabIndex = IntConstants.fi(137);
        this.FindCaption.Text = StringTable.fe(8858);
        // 
        // MainPanel
        // 
        this.MainPanel.Controls.Add(this.Label6);
        this.MainPanel.Controls.Add(this.BtnCancel);
        this.MainPanel.Controls.Add(this.BtnOk);
        this.MainPanel.Controls.Add(this.FindCaption);
        this.MainPanel.Controls.Add(this.Label5);
        this.MainPanel.Controls.Add(this.Label4);
        this.MainPanel.Controls.Add(this.Label3);
        this.MainPanel.Controls.Add(this.Checkbox2);
        this.MainPanel.Controls.Add(this.Label2);
        this.MainPanel.Controls.Add(this.Checkbox1);
        this.MainPanel.Controls.Add(this.Label1);
        this.MainPanel.Controls.Add(this.CB_KeyAction2);
        this.MainPanel.Controls.Add(this.CB_Shift);
        this.MainPanel.Controls.Add(this.CB_Alt);
        this.MainPanel.Controls.Add(this.CB_KeyAction1);
        this.MainPanel.Controls.Add(this.CB_Ctrl);
        this.MainPanel.Controls.Add(this.F_Command);
        this.MainPanel.Controls.Add(this.B);
        this.MainPanel.Controls.Add(this.F_KeyCode);
        this.MainPanel.Dock = DockStyle.Fill;
        this.MainPanel.Location = new Point(0, 0);
        this.MainPanel.Margin = new Padding(2);
        this.MainPanel.Name = StringTable.fe(8866);
        this.MainPanel.Size = new Size(IntConstants.fi(138), IntConstants.fi(139));
        this.MainPanel.TabIndex = IntConstants.fi(140);
        // 
        // Label6
        // 
        this.Label6.BackColor = Color.White;
        this.Label6.BorderStyle = BorderStyle.FixedSingle;
        this.Label6.Font = new Font(StringTable.fe(9050), IntConstants.fk(0), FontStyle.Regular, GraphicsUnit.Point, (byte)IntConstants.fi(42));
        this.Label6.ForeColor = Color.DarkRed;
        this.Label6.Location = new Point(IntConstants.fi(49), IntConstants.fi(141));
        this.Label6.Name = StringTable.fe(8891);
        this.Label6.Size = new Size(IntConstants.fi(142), IntConstants.fi(143));
        this.Label6.TabIndex = IntConstants.fi(144);
        this.Label6.Text = StringTable.fe(8880);
        this.Label6.TextAlign = (ContentAlignment)IntConstants.fi(40);
        // 
        // BtnCancel
        // 
        this.BtnCancel.Anchor = (AnchorStyles)IntConstants.fi(41);
        this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.BtnCancel.Location = new Point(IntConstants.fi(145), IntConstants.fi(146));
        this.BtnCancel.Margin = new Padding(2);
        this.BtnCancel.Name = StringTable.fe(8794);
        this.BtnCancel.Size = new Size(IntConstants.fi(76), IntConstants.fi(46));
        this.BtnCancel.TabIndex = IntConstants.fi(49);
        this.BtnCancel.Text = StringTable.fe(8788);
        this.BtnCancel.UseVisualStyleBackColor = true;
        // 
        // BtnOk
        // 
        this.BtnOk.Anchor = (AnchorStyles)IntConstants.fi(41);
        this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.BtnOk.Location = new Point(IntConstants.fi(147), IntConstants.fi(146));
        this.BtnOk.Margin = new Padding(2);
        this.BtnOk.Name = StringTable.fe(8813);
        this.BtnOk.Size = new Size(IntConstants.fi(76), IntConstants.fi(46));
        this.BtnOk.TabIndex = IntConstants.fi(41);
        this.BtnOk.Text = StringTable.fe(8803);
        this.BtnOk.UseVisualStyleBackColor = true;
        // 
        // BottomPanel
        // 
        this.BottomPanel.BackColor = Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
        this.BottomPanel.Dock = DockStyle.Bottom;
        this.BottomPanel.Location = new Point(0, IntConstants.fi(142));
        this.BottomPanel.Margin = new Padding(2);
        this.BottomPanel.Name = StringTable.fe(8804);
        this.BottomPanel.Size = new Size(IntConstants.fi(138), 5);
        this.BottomPanel.TabIndex = IntConstants.fi(148);
        // 
        // KeyBindingDialog
        // 
        this.AutoScaleDimensions = new SizeF(IntConstants.fk(1), IntConstants.fk(2));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.BtnCancel;
        this.ClientSize = new Size(IntConstants.fi(138), IntConstants.fi(139));
        this.Controls.Add(this.BottomPanel);
        this.Controls.Add(this.MainPanel);
        this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.KeyPreview = true;
        this.Margin = new Padding(2);
        this.Name = StringTable.fe(8829);
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringTable.fe(8712);
        this.KeyUp += new KeyEventHandler(this.FormPreview);
        this.MainPanel.ResumeLayout(false);
        this.MainPanel.PerformLayout();
        this.ResumeLayout(false);
    }
}
