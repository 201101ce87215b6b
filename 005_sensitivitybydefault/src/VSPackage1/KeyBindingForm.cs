/*
 * Shows a dialog where a key binding is built either as a two-part chord or as a single shortcut
 * with up to two modifiers, and exposes the composed text through Result. The constructor creates
 * the controls, fills the combo boxes from the Keys enumeration, then parses any given binding
 * string into combo selections and picks the matching mode. Each combo-box selection change, and
 * the chord radio button, leads to UpdateResult, which rebuilds the read-only result box from the
 * active group of boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

public class KeyBindingForm : Form
{
	/// <summary>
	/// Key names shared by all key combo boxes; FillComboBoxes builds this before GetKeyList copies
	/// from it.
	/// </summary>
	private List<string> keyNames;
	private System.ComponentModel.IContainer components;
	private ComboBox chordSecondKeyComboBox;
	private TextBox resultTextBox;
	private ComboBox chordSecondModifierComboBox;
	private ComboBox shortcutFirstModifierComboBox;
	private ComboBox chordFirstKeyComboBox;
	private ComboBox shortcutSecondModifierComboBox;
	private ComboBox chordFirstModifierComboBox;
	private ComboBox shortcutKeyComboBox;
	private Label captionLabel1;
	private RadioButton chordRadioButton;
	private Label captionLabel2;
	private RadioButton shortcutRadioButton;
	private Label captionLabel3;
	private Label captionLabel4;
	private Label captionLabel5;
	private Label headerLabel;
	private Panel mainPanel;
	private Button cancelButton;
	private Button okButton;
	private Label warningLabel;
	private Panel bottomPanel;

	/// <summary>
	/// Order matters: controls must exist before data sources are bound, and the lists must be
	/// filled before LoadBinding selects items from them.
	/// </summary>
	public KeyBindingForm(string header, string shortcut)
	{
		this.InitializeComponent();
		this.FillComboBoxes();
		this.LoadBinding(header, shortcut);
	}

	/// <summary>
	/// Opens with no existing binding, so only the header is set.
	/// </summary>
	public KeyBindingForm(string header) : this(header, "")
	{
	}

	public string Result
	{
		get
		{
			return resultTextBox.Text;
		}
	}

	public string Header
	{
		get
		{
			return headerLabel.Text;
		}
	}

	/// <summary>
	/// KeyPreview is set in InitializeComponent, so the form sees this key before the focused
	/// control; the matching key cancels and closes the dialog.
	/// </summary>
	private void OnFormKeyUp(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == (Keys)IntConstants.fi(10))
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}

	private void LoadBinding(string header, string shortcut)
	{
		this.headerLabel.Text = header;
		// An empty binding returns before any mode switch or result rebuild, leaving the designer
		// defaults in place.
		if (shortcut == "")
		{
			return;
		}

		// One lookup substring is stripped everywhere, then the presence of another decides
		// between chord and single-shortcut parsing.
		shortcut = shortcut.Replace(ResourceDecryptor.LookupString(25123), "");
		if (shortcut.Contains(ResourceDecryptor.LookupString(25121)))
		{
			// The binding is split into parts on one separator character, and each part is split
			// again on a second one.
			string[] chords = shortcut.Split((char)IntConstants.fi(104));
			string[] keys;
			if (chords.Length == 1)
			{
				keys = chords[0].Split((char)IntConstants.fi(105));
				this.chordFirstModifierComboBox.SelectedItem = keys[0];
				this.chordFirstKeyComboBox.SelectedItem = keys[1];
			}
			else
			{
				// A part with one piece sets only the key, so its modifier box keeps its current
				// item; the last piece is always the key.
				keys = chords[0].Split((char)IntConstants.fi(105));
				if (keys.Length > 1)
					this.chordFirstModifierComboBox.SelectedItem = keys[0];
				this.chordFirstKeyComboBox.SelectedItem = keys[keys.Length - 1];
				keys = chords[1].Split((char)IntConstants.fi(105));
				if (keys.Length > 1)
					this.chordSecondModifierComboBox.SelectedItem = keys[0];
				this.chordSecondKeyComboBox.SelectedItem = keys[keys.Length - 1];
			}

			this.SetChordMode(true);
		}
		else
		{
			// One piece fills the key; two fill the first modifier and the key; three or more fill
			// both modifiers and the key from the first three pieces.
			string[] keys = shortcut.Split((char)IntConstants.fi(105));
			if (keys.Length == 1)
			{
				this.shortcutKeyComboBox.SelectedItem = keys[0];
			}
			else if (keys.Length == 2)
			{
				this.shortcutFirstModifierComboBox.SelectedItem = keys[0];
				this.shortcutKeyComboBox.SelectedItem = keys[1];
			}
			else
			{
				this.shortcutFirstModifierComboBox.SelectedItem = keys[0];
				this.shortcutSecondModifierComboBox.SelectedItem = keys[1];
				this.shortcutKeyComboBox.SelectedItem = keys[2];
			}

			this.SetChordMode(false);
		}

		// The selections above may already have raised change events; this call makes the result
		// match the final state.
		this.UpdateResult();
	}

	private void FillComboBoxes()
	{
		this.keyNames = this.BuildKeyNames();
		this.chordSecondKeyComboBox.DataSource = this.GetKeyList(false);
		this.chordSecondModifierComboBox.DataSource = this.GetModifierList(false);
		this.shortcutSecondModifierComboBox.DataSource = this.GetModifierList(true);
		this.shortcutKeyComboBox.DataSource = this.GetKeyList(true);
		this.chordFirstModifierComboBox.DataSource = this.GetModifierList(false);
		this.chordFirstKeyComboBox.DataSource = this.GetKeyList(false);
		this.shortcutFirstModifierComboBox.DataSource = this.GetModifierList(true);
	}

	/// <summary>
	/// Builds the key name list in two groups: range-based names come first, followed by a second
	/// group of extra names.
	/// </summary>
	private List<string> BuildKeyNames()
	{
		List<string> specialKeys = new List<string>();
		List<string> result = new List<string>();
		string[] names = Enum.GetNames(typeof (Keys));
		for (int index = 0; index < names.Length; index++)
		{
			string name = names[index];
			// Enum.GetNames lists alias names separately, so each alias sharing a value is tested
			// on its own and can be listed.
			int value = (int)Enum.Parse(typeof (Keys), name);
			// Names whose values fall in either range are added at once, in enum order.
			if ((value >= IntConstants.fi(76) && value <= IntConstants.fi(106)) || (value >= IntConstants.fi(107) && value <= IntConstants.fi(108)))
			{
				result.Add(name);
				continue;
			}

			// A name is skipped when its value is outside this fixed set and it is none of the
			// three looked-up names; the rest become extra names.
			if (value != IntConstants.fi(109) && value != IntConstants.fi(39) && value != IntConstants.fi(40) && value != IntConstants.fi(110) && value != IntConstants.fi(111) && value != IntConstants.fi(112) && value != IntConstants.fi(19) && value != IntConstants.fi(113) && value != IntConstants.fi(114) && value != IntConstants.fi(115) && value != IntConstants.fi(116) && value != IntConstants.fi(25) && value != IntConstants.fi(117) && value != IntConstants.fi(83) && value != IntConstants.fi(118) && value != IntConstants.fi(119) && value != IntConstants.fi(109) && value != IntConstants.fi(39) && value != IntConstants.fi(120) && value != IntConstants.fi(58) && value != IntConstants.fi(10))
			{
				if (name != ResourceDecryptor.LookupString(25127) && name != ResourceDecryptor.LookupString(25182) && name != ResourceDecryptor.LookupString(25175))
				{
					continue;
				}
			}

			specialKeys.Add(name);
		}

		// Only the extra names are sorted alphabetically; they are appended after the range-based
		// names.
		IOrderedEnumerable<string> sorted = from name in specialKeys orderby name select name;
		result.AddRange(sorted);
		return result;
	}

	/// <summary>
	/// The blank entry lets a shortcut key box show no key; chord key boxes are built without it.
	/// </summary>
	private List<string> GetKeyList(bool withBlank)
	{
		List<string> list = new List<string>();
		if (withBlank)
		{
			list.Add("");
		}

		list.AddRange(this.keyNames);
		return list;
	}

	/// <summary>
	/// Shortcut modifier boxes get a leading blank meaning no modifier; chord modifier boxes have
	/// no blank, so only the three modifiers are offered there.
	/// </summary>
	private List<string> GetModifierList(bool withBlank)
	{
		List<string> list = new List<string>();
		if (withBlank)
		{
			list.Add("");
		}

		list.Add(ResourceDecryptor.LookupString(25161));
		list.Add(((Keys)IntConstants.fi(121)).ToString());
		list.Add(((Keys)IntConstants.fi(122)).ToString());
		return list;
	}

	private void SetChordMode(bool chord)
	{
		bool chordEnabled;
		// Chained assignments keep the chord radio button and its four boxes in one state, and the
		// shortcut radio button and its three boxes in the opposite state.
		this.chordSecondKeyComboBox.Enabled = chordEnabled = this.chordRadioButton.Checked = chord;
		this.chordFirstKeyComboBox.Enabled = chordEnabled;
		this.chordSecondModifierComboBox.Enabled = chordEnabled;
		this.chordFirstModifierComboBox.Enabled = chordEnabled;
		bool shortcutEnabled;
		this.shortcutRadioButton.Checked = shortcutEnabled = !chord;
		this.shortcutKeyComboBox.Enabled = shortcutEnabled;
		this.shortcutSecondModifierComboBox.Enabled = shortcutEnabled;
		this.shortcutFirstModifierComboBox.Enabled = shortcutEnabled;
	}

	private void UpdateResult()
	{
		// Shortcut mode prepends each non-blank modifier with a separator, second modifier first,
		// so the first modifier ends up leftmost. For example, first modifier X, second blank and
		// key K give X, separator, K.
		if (!this.chordRadioButton.Checked)
		{
			string shortcut = this.shortcutKeyComboBox.Text;
			if (this.shortcutSecondModifierComboBox.Text != "")
			{
				shortcut = this.shortcutSecondModifierComboBox.Text + ResourceDecryptor.LookupString(25154) + shortcut;
			}

			if (this.shortcutFirstModifierComboBox.Text != "")
			{
				shortcut = this.shortcutFirstModifierComboBox.Text + ResourceDecryptor.LookupString(25154) + shortcut;
			}

			this.resultTextBox.Text = shortcut;
			return;
		}

		// Chord mode always joins all seven pieces, even when a box is blank, with one separator
		// inside each part and another between the two parts.
		string[] parts = new string[7];
		parts[0] = this.chordFirstModifierComboBox.Text;
		parts[1] = ResourceDecryptor.LookupString(25154);
		parts[2] = this.chordFirstKeyComboBox.Text;
		parts[3] = ResourceDecryptor.LookupString(25152);
		parts[4] = this.chordSecondModifierComboBox.Text;
		parts[5] = ResourceDecryptor.LookupString(25154);
		parts[6] = this.chordSecondKeyComboBox.Text;
		this.resultTextBox.Text = string.Concat(parts);
	}

	private void OnModeChanged(object sender, EventArgs e)
	{
		// Only the chord radio button is wired to this handler, so its Checked value serves as the
		// chord flag.
		this.SetChordMode((sender as RadioButton).Checked);
		this.UpdateResult();
	}

	private void OnChordFirstModifierChanged(object sender, EventArgs e)
	{
		this.UpdateResult();
	}

	private void OnChordFirstKeyChanged(object sender, EventArgs e)
	{
		this.UpdateResult();
	}

	private void OnChordSecondModifierChanged(object sender, EventArgs e)
	{
		this.UpdateResult();
	}

	private void OnChordSecondKeyChanged(object sender, EventArgs e)
	{
		this.UpdateResult();
	}

	private void OnShortcutFirstModifierChanged(object sender, EventArgs e)
	{
		this.UpdateResult();
	}

	private void OnShortcutSecondModifierChanged(object sender, EventArgs e)
	{
		this.UpdateResult();
	}

	private void OnShortcutKeyChanged(object sender, EventArgs e)
	{
		this.UpdateResult();
	}

	protected override void Dispose(bool disposing)
	{
		// components is disposed only on an explicit dispose and when it is non-null.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds and places every control, with layout suspended until all are added. Each combo box's
	/// selection-change event is wired to a handler that calls UpdateResult.
	/// </summary>
	private void InitializeComponent()
	{
		this.chordSecondKeyComboBox = new ComboBox();
		this.resultTextBox = new TextBox();
		this.chordSecondModifierComboBox = new ComboBox();
		this.shortcutFirstModifierComboBox = new ComboBox();
		this.chordFirstKeyComboBox = new ComboBox();
		this.shortcutSecondModifierComboBox = new ComboBox();
		this.chordFirstModifierComboBox = new ComboBox();
		this.shortcutKeyComboBox = new ComboBox();
		this.captionLabel1 = new Label();
		this.chordRadioButton = new RadioButton();
		this.captionLabel2 = new Label();
		this.shortcutRadioButton = new RadioButton();
		this.captionLabel3 = new Label();
		this.captionLabel4 = new Label();
		this.captionLabel5 = new Label();
		this.headerLabel = new Label();
		this.mainPanel = new Panel();
		this.warningLabel = new Label();
		this.cancelButton = new Button();
		this.okButton = new Button();
		this.bottomPanel = new Panel();
		this.mainPanel.SuspendLayout();
		this.SuspendLayout();
		this.chordSecondKeyComboBox.BackColor = System.Drawing.SystemColors.Control;
		this.chordSecondKeyComboBox.DropDownHeight = IntConstants.fi(123);
		this.chordSecondKeyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.chordSecondKeyComboBox.DropDownWidth = IntConstants.fi(106);
		this.chordSecondKeyComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.chordSecondKeyComboBox.FormattingEnabled = true;
		this.chordSecondKeyComboBox.IntegralHeight = false;
		this.chordSecondKeyComboBox.Location = new System.Drawing.Point(IntConstants.fi(124), IntConstants.fi(116));
		this.chordSecondKeyComboBox.Margin = new Padding(2);
		this.chordSecondKeyComboBox.MaxDropDownItems = IntConstants.fi(125);
		this.chordSecondKeyComboBox.Name = ResourceDecryptor.LookupString(25159);
		this.chordSecondKeyComboBox.Size = new System.Drawing.Size(IntConstants.fi(109), IntConstants.fi(13));
		this.chordSecondKeyComboBox.TabIndex = 4;
		this.chordSecondKeyComboBox.SelectedIndexChanged += new EventHandler(this.OnChordSecondKeyChanged);
		this.resultTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.resultTextBox.BackColor = System.Drawing.SystemColors.Window;
		this.resultTextBox.Font = new System.Drawing.Font(ResourceDecryptor.LookupString(25212), IntConstants.fk(4), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.resultTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.resultTextBox.Location = new System.Drawing.Point(IntConstants.fi(49), IntConstants.fi(106));
		this.resultTextBox.Margin = new Padding(2);
		this.resultTextBox.Name = ResourceDecryptor.LookupString(25185);
		this.resultTextBox.ReadOnly = true;
		this.resultTextBox.Size = new System.Drawing.Size(IntConstants.fi(126), IntConstants.fi(13));
		this.resultTextBox.TabIndex = IntConstants.fi(58);
		this.chordSecondModifierComboBox.BackColor = System.Drawing.SystemColors.Control;
		this.chordSecondModifierComboBox.DropDownHeight = IntConstants.fi(123);
		this.chordSecondModifierComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.chordSecondModifierComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.chordSecondModifierComboBox.FormattingEnabled = true;
		this.chordSecondModifierComboBox.IntegralHeight = false;
		this.chordSecondModifierComboBox.Location = new System.Drawing.Point(IntConstants.fi(127), IntConstants.fi(116));
		this.chordSecondModifierComboBox.Margin = new Padding(2);
		this.chordSecondModifierComboBox.MaxDropDownItems = IntConstants.fi(125);
		this.chordSecondModifierComboBox.Name = ResourceDecryptor.LookupString(25501);
		this.chordSecondModifierComboBox.Size = new System.Drawing.Size(IntConstants.fi(109), IntConstants.fi(13));
		this.chordSecondModifierComboBox.TabIndex = 3;
		this.chordSecondModifierComboBox.SelectedValueChanged += new EventHandler(this.OnChordSecondModifierChanged);
		this.shortcutFirstModifierComboBox.BackColor = System.Drawing.SystemColors.Control;
		this.shortcutFirstModifierComboBox.DropDownHeight = IntConstants.fi(123);
		this.shortcutFirstModifierComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.shortcutFirstModifierComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.shortcutFirstModifierComboBox.FormattingEnabled = true;
		this.shortcutFirstModifierComboBox.IntegralHeight = false;
		this.shortcutFirstModifierComboBox.Location = new System.Drawing.Point(IntConstants.fi(66), IntConstants.fi(128));
		this.shortcutFirstModifierComboBox.Margin = new Padding(2);
		this.shortcutFirstModifierComboBox.MaxDropDownItems = IntConstants.fi(125);
		this.shortcutFirstModifierComboBox.Name = ResourceDecryptor.LookupString(25485);
		this.shortcutFirstModifierComboBox.Size = new System.Drawing.Size(IntConstants.fi(109), IntConstants.fi(13));
		this.shortcutFirstModifierComboBox.TabIndex = 6;
		this.shortcutFirstModifierComboBox.SelectedIndexChanged += new EventHandler(this.OnShortcutFirstModifierChanged);
		this.chordFirstKeyComboBox.BackColor = System.Drawing.SystemColors.Control;
		this.chordFirstKeyComboBox.DropDownHeight = IntConstants.fi(123);
		this.chordFirstKeyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.chordFirstKeyComboBox.DropDownWidth = IntConstants.fi(106);
		this.chordFirstKeyComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.chordFirstKeyComboBox.FormattingEnabled = true;
		this.chordFirstKeyComboBox.IntegralHeight = false;
		this.chordFirstKeyComboBox.Location = new System.Drawing.Point(IntConstants.fi(110), IntConstants.fi(116));
		this.chordFirstKeyComboBox.Margin = new Padding(2);
		this.chordFirstKeyComboBox.MaxDropDownItems = IntConstants.fi(125);
		this.chordFirstKeyComboBox.Name = ResourceDecryptor.LookupString(25533);
		this.chordFirstKeyComboBox.Size = new System.Drawing.Size(IntConstants.fi(109), IntConstants.fi(13));
		this.chordFirstKeyComboBox.TabIndex = 2;
		this.chordFirstKeyComboBox.SelectedValueChanged += new EventHandler(this.OnChordFirstKeyChanged);
		this.shortcutSecondModifierComboBox.BackColor = System.Drawing.SystemColors.Control;
		this.shortcutSecondModifierComboBox.DropDownHeight = IntConstants.fi(123);
		this.shortcutSecondModifierComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.shortcutSecondModifierComboBox.DropDownWidth = IntConstants.fi(109);
		this.shortcutSecondModifierComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.shortcutSecondModifierComboBox.FormattingEnabled = true;
		this.shortcutSecondModifierComboBox.IntegralHeight = false;
		this.shortcutSecondModifierComboBox.Location = new System.Drawing.Point(IntConstants.fi(110), IntConstants.fi(128));
		this.shortcutSecondModifierComboBox.Margin = new Padding(2);
		this.shortcutSecondModifierComboBox.MaxDropDownItems = IntConstants.fi(125);
		this.shortcutSecondModifierComboBox.Name = ResourceDecryptor.LookupString(25514);
		this.shortcutSecondModifierComboBox.Size = new System.Drawing.Size(IntConstants.fi(109), IntConstants.fi(13));
		this.shortcutSecondModifierComboBox.TabIndex = 7;
		this.shortcutSecondModifierComboBox.SelectedIndexChanged += new EventHandler(this.OnShortcutSecondModifierChanged);
		this.chordFirstModifierComboBox.DropDownHeight = IntConstants.fi(123);
		this.chordFirstModifierComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.chordFirstModifierComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.chordFirstModifierComboBox.FormattingEnabled = true;
		this.chordFirstModifierComboBox.IntegralHeight = false;
		this.chordFirstModifierComboBox.Location = new System.Drawing.Point(IntConstants.fi(66), IntConstants.fi(116));
		this.chordFirstModifierComboBox.MaxDropDownItems = IntConstants.fi(125);
		this.chordFirstModifierComboBox.Name = ResourceDecryptor.LookupString(25562);
		this.chordFirstModifierComboBox.Size = new System.Drawing.Size(IntConstants.fi(109), IntConstants.fi(13));
		this.chordFirstModifierComboBox.TabIndex = 1;
		this.chordFirstModifierComboBox.SelectedValueChanged += new EventHandler(this.OnChordFirstModifierChanged);
		this.shortcutKeyComboBox.BackColor = System.Drawing.SystemColors.Control;
		this.shortcutKeyComboBox.DropDownHeight = IntConstants.fi(123);
		this.shortcutKeyComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.shortcutKeyComboBox.DropDownWidth = IntConstants.fi(106);
		this.shortcutKeyComboBox.ForeColor = System.Drawing.SystemColors.ControlText;
		this.shortcutKeyComboBox.FormattingEnabled = true;
		this.shortcutKeyComboBox.IntegralHeight = false;
		this.shortcutKeyComboBox.Location = new System.Drawing.Point(IntConstants.fi(127), IntConstants.fi(128));
		this.shortcutKeyComboBox.Margin = new Padding(2);
		this.shortcutKeyComboBox.MaxDropDownItems = IntConstants.fi(125);
		this.shortcutKeyComboBox.Name = ResourceDecryptor.LookupString(25546);
		this.shortcutKeyComboBox.Size = new System.Drawing.Size(IntConstants.fi(109), IntConstants.fi(13));
		this.shortcutKeyComboBox.TabIndex = IntConstants.fi(120);
		this.shortcutKeyComboBox.SelectedIndexChanged += new EventHandler(this.OnShortcutKeyChanged);
		this.captionLabel1.AutoSize = true;
		this.captionLabel1.BackColor = System.Drawing.SystemColors.Control;
		this.captionLabel1.FlatStyle = FlatStyle.Flat;
		this.captionLabel1.Font = new System.Drawing.Font(ResourceDecryptor.LookupString(25212), IntConstants.fk(0), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.captionLabel1.Location = new System.Drawing.Point(IntConstants.fi(129), IntConstants.fi(83));
		this.captionLabel1.Margin = new Padding(2, 0, 2, 0);
		this.captionLabel1.Name = ResourceDecryptor.LookupString(25539);
		this.captionLabel1.Size = new System.Drawing.Size(14, 13);
		this.captionLabel1.TabIndex = IntConstants.fi(110);
		this.captionLabel1.Text = ResourceDecryptor.LookupString(25594);
		this.chordRadioButton.AutoSize = true;
		this.chordRadioButton.Checked = true;
		this.chordRadioButton.Location = new System.Drawing.Point(IntConstants.fi(49), IntConstants.fi(117));
		this.chordRadioButton.Margin = new Padding(2);
		this.chordRadioButton.Name = ResourceDecryptor.LookupString(25592);
		this.chordRadioButton.Size = new System.Drawing.Size(14, 13);
		this.chordRadioButton.TabIndex = 0;
		this.chordRadioButton.TabStop = true;
		this.chordRadioButton.UseVisualStyleBackColor = true;
		this.chordRadioButton.CheckedChanged += new EventHandler(this.OnModeChanged);
		this.captionLabel2.AutoSize = true;
		this.captionLabel2.BackColor = System.Drawing.SystemColors.Control;
		this.captionLabel2.FlatStyle = FlatStyle.Flat;
		this.captionLabel2.Font = new System.Drawing.Font(ResourceDecryptor.LookupString(25212), IntConstants.fk(0), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.captionLabel2.Location = new System.Drawing.Point(IntConstants.fi(130), IntConstants.fi(83));
		this.captionLabel2.Margin = new Padding(2, 0, 2, 0);
		this.captionLabel2.Name = ResourceDecryptor.LookupString(25584);
		this.captionLabel2.Size = new System.Drawing.Size(IntConstants.fi(49), 13);
		this.captionLabel2.TabIndex = IntConstants.fi(111);
		this.captionLabel2.Text = ResourceDecryptor.LookupString(25579);
		this.shortcutRadioButton.AutoSize = true;
		this.shortcutRadioButton.Location = new System.Drawing.Point(IntConstants.fi(49), IntConstants.fi(131));
		this.shortcutRadioButton.Margin = new Padding(2);
		this.shortcutRadioButton.Name = ResourceDecryptor.LookupString(25577);
		this.shortcutRadioButton.Size = new System.Drawing.Size(14, 13);
		this.shortcutRadioButton.TabIndex = 5;
		this.shortcutRadioButton.UseVisualStyleBackColor = true;
		this.captionLabel3.AutoSize = true;
		this.captionLabel3.BackColor = System.Drawing.SystemColors.Control;
		this.captionLabel3.FlatStyle = FlatStyle.Flat;
		this.captionLabel3.Font = new System.Drawing.Font(ResourceDecryptor.LookupString(25212), IntConstants.fk(0), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.captionLabel3.Location = new System.Drawing.Point(IntConstants.fi(132), IntConstants.fi(83));
		this.captionLabel3.Margin = new Padding(2, 0, 2, 0);
		this.captionLabel3.Name = ResourceDecryptor.LookupString(25568);
		this.captionLabel3.Size = new System.Drawing.Size(14, 13);
		this.captionLabel3.TabIndex = IntConstants.fi(106);
		this.captionLabel3.Text = ResourceDecryptor.LookupString(25594);
		this.captionLabel4.AutoSize = true;
		this.captionLabel4.BackColor = System.Drawing.SystemColors.Control;
		this.captionLabel4.FlatStyle = FlatStyle.Flat;
		this.captionLabel4.Font = new System.Drawing.Font(ResourceDecryptor.LookupString(25212), IntConstants.fk(0), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.captionLabel4.Location = new System.Drawing.Point(IntConstants.fi(133), IntConstants.fi(134));
		this.captionLabel4.Margin = new Padding(2, 0, 2, 0);
		this.captionLabel4.Name = ResourceDecryptor.LookupString(25371);
		this.captionLabel4.Size = new System.Drawing.Size(14, 13);
		this.captionLabel4.TabIndex = IntConstants.fi(135);
		this.captionLabel4.Text = ResourceDecryptor.LookupString(25594);
		this.captionLabel5.AutoSize = true;
		this.captionLabel5.BackColor = System.Drawing.SystemColors.Control;
		this.captionLabel5.FlatStyle = FlatStyle.Flat;
		this.captionLabel5.Font = new System.Drawing.Font(ResourceDecryptor.LookupString(25212), IntConstants.fk(0), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.captionLabel5.Location = new System.Drawing.Point(IntConstants.fi(129), IntConstants.fi(134));
		this.captionLabel5.Margin = new Padding(2, 0, 2, 0);
		this.captionLabel5.Name = ResourceDecryptor.LookupString(25362);
		this.captionLabel5.Size = new System.Drawing.Size(14, 13);
		this.captionLabel5.TabIndex = IntConstants.fi(68);
		this.captionLabel5.Text = ResourceDecryptor.LookupString(25594);
		this.headerLabel.AutoSize = true;
		this.headerLabel.Location = new System.Drawing.Point(IntConstants.fi(58), IntConstants.fi(41));
		this.headerLabel.Margin = new Padding(2, 0, 2, 0);
		this.headerLabel.Name = ResourceDecryptor.LookupString(25365);
		this.headerLabel.Size = new System.Drawing.Size(IntConstants.fi(136), 13);
		this.headerLabel.TabIndex = IntConstants.fi(137);
		this.headerLabel.Text = ResourceDecryptor.LookupString(25404);
		this.mainPanel.Controls.Add(this.warningLabel);
		this.mainPanel.Controls.Add(this.cancelButton);
		this.mainPanel.Controls.Add(this.okButton);
		this.mainPanel.Controls.Add(this.headerLabel);
		this.mainPanel.Controls.Add(this.captionLabel5);
		this.mainPanel.Controls.Add(this.captionLabel4);
		this.mainPanel.Controls.Add(this.captionLabel3);
		this.mainPanel.Controls.Add(this.shortcutRadioButton);
		this.mainPanel.Controls.Add(this.captionLabel2);
		this.mainPanel.Controls.Add(this.chordRadioButton);
		this.mainPanel.Controls.Add(this.captionLabel1);
		this.mainPanel.Controls.Add(this.shortcutKeyComboBox);
		this.mainPanel.Controls.Add(this.chordFirstModifierComboBox);
		this.mainPanel.Controls.Add(this.shortcutSecondModifierComboBox);
		this.mainPanel.Controls.Add(this.chordFirstKeyComboBox);
		this.mainPanel.Controls.Add(this.shortcutFirstModifierComboBox);
		this.mainPanel.Controls.Add(this.chordSecondModifierComboBox);
		this.mainPanel.Controls.Add(this.resultTextBox);
		this.mainPanel.Controls.Add(this.chordSecondKeyComboBox);
		this.mainPanel.Dock = DockStyle.Fill;
		this.mainPanel.Location = new System.Drawing.Point(0, 0);
		this.mainPanel.Margin = new Padding(2);
		this.mainPanel.Name = ResourceDecryptor.LookupString(25380);
		this.mainPanel.Size = new System.Drawing.Size(IntConstants.fi(138), IntConstants.fi(139));
		this.mainPanel.TabIndex = IntConstants.fi(140);
		this.warningLabel.BackColor = System.Drawing.Color.White;
		this.warningLabel.BorderStyle = BorderStyle.FixedSingle;
		this.warningLabel.Font = new System.Drawing.Font(ResourceDecryptor.LookupString(25212), IntConstants.fk(0), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)IntConstants.fi(42));
		this.warningLabel.ForeColor = System.Drawing.Color.DarkRed;
		this.warningLabel.Location = new System.Drawing.Point(IntConstants.fi(49), IntConstants.fi(141));
		this.warningLabel.Name = ResourceDecryptor.LookupString(25439);
		this.warningLabel.Size = new System.Drawing.Size(IntConstants.fi(142), IntConstants.fi(143));
		this.warningLabel.TabIndex = IntConstants.fi(144);
		this.warningLabel.Text = ResourceDecryptor.LookupString(25430);
		this.warningLabel.TextAlign = (System.Drawing.ContentAlignment)IntConstants.fi(40);
		this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(IntConstants.fi(145), IntConstants.fi(146));
		this.cancelButton.Margin = new Padding(2);
		this.cancelButton.Name = ResourceDecryptor.LookupString(25468);
		this.cancelButton.Size = new System.Drawing.Size(IntConstants.fi(76), IntConstants.fi(46));
		this.cancelButton.TabIndex = IntConstants.fi(49);
		this.cancelButton.Text = ResourceDecryptor.LookupString(25450);
		this.cancelButton.UseVisualStyleBackColor = true;
		this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(IntConstants.fi(147), IntConstants.fi(146));
		this.okButton.Margin = new Padding(2);
		this.okButton.Name = ResourceDecryptor.LookupString(25453);
		this.okButton.Size = new System.Drawing.Size(IntConstants.fi(76), IntConstants.fi(46));
		this.okButton.TabIndex = 10;
		this.okButton.Text = ResourceDecryptor.LookupString(25447);
		this.okButton.UseVisualStyleBackColor = true;
		this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, IntConstants.fi(19), IntConstants.fi(20));
		this.bottomPanel.Dock = DockStyle.Bottom;
		this.bottomPanel.Location = new System.Drawing.Point(0, IntConstants.fi(142));
		this.bottomPanel.Margin = new Padding(2);
		this.bottomPanel.Name = ResourceDecryptor.LookupString(24730);
		this.bottomPanel.Size = new System.Drawing.Size(IntConstants.fi(138), IntConstants.fi(11));
		this.bottomPanel.TabIndex = IntConstants.fi(148);
		this.AutoScaleDimensions = new System.Drawing.SizeF(IntConstants.fk(1), IntConstants.fk(2));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(IntConstants.fi(138), IntConstants.fi(139));
		this.Controls.Add(this.bottomPanel);
		this.Controls.Add(this.mainPanel);
		this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		this.KeyPreview = true;
		this.Margin = new Padding(2);
		this.Name = ResourceDecryptor.LookupString(24733);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceDecryptor.LookupString(24718);
		this.KeyUp += new KeyEventHandler(this.OnFormKeyUp);
		this.mainPanel.ResumeLayout(false);
		this.mainPanel.PerformLayout();
		this.ResumeLayout(false);
	}
}
