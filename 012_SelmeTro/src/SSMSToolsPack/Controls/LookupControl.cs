/*
 * Combines a text box, three buttons and an OperatorPickerPanel into one control that reports user
 * actions to a single list of TextNumberEventArgs handlers. Each button click runs
 * textbox_active_input_state for that button before storing a new textboxState, so that method
 * sees the previous state. The picker's selection is copied into the box before subscribers hear
 * of it, Enter sends the typed text with number 2, and the d button sends "delete" with number 3.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

internal sealed class LookupControl : UserControl
{
	/// <summary>
	/// Every raise checks this for null, so the control works with no subscribers.
	/// </summary>
	private EventHandler<TextNumberEventArgs> changeHandler;
	private OperatorPickerPanel picker;
	/// <summary>
	/// Starts at -1, becomes 0, 1 or 2 after the i, u or d button, and 3 after the text box loses
	/// focus.
	/// </summary>
	private int textboxState;
	private IContainer components;
	private ToolTip toolTip;
	private Panel panel1;
	private Button i_button;
	private Button u_button;
	private Button d_button;
	private TextBox textBox;
	private FlowLayoutPanel flowLayoutPanel1;
	private Panel panel2;
	private Label l_label;
	private Label ctl_label;
	private Label title;

	internal void AddChangeHandler(EventHandler<TextNumberEventArgs> handler)
	{
		this.changeHandler += handler;
	}

	internal void RemoveChangeHandler(EventHandler<TextNumberEventArgs> handler)
	{
		this.changeHandler -= handler;
	}

	internal LookupControl()
	{
		this.InitializeComponent();
		this.toolTip.SetToolTip(this.i_button, "Browse");
		this.toolTip.SetToolTip(this.u_button, "Up");
		this.toolTip.SetToolTip(this.d_button, "Delete");
		// With the state at -1 and the picker visible, the call below toggles the picker hidden
		// and returns early, so the control starts with the picker closed and no event raised.
		this.textboxState = -1;
		this.picker = new OperatorPickerPanel();
		this.picker.AddSelectionChanged(this.picker_SelectionChanged);
		this.picker.Visible = true;
		this.textbox_active_input_state(this.i_button);
	}

	internal string GetStatus()
	{
		return this.ctl_label.Text;
	}

	internal void SetStatus(string text)
	{
		// Text of four or more characters is replaced by a fixed message.
		if (text.Length > 3)
		{
			this.ctl_label.Text = "Text is too long to be displayed in this box";
		}
		else
		{
			this.ctl_label.Text = text;
		}
	}

	internal string GetInput()
	{
		return this.textBox.Text;
	}

	internal int GetSelectedIndex()
	{
		return this.textboxState;
	}

	private void picker_SelectionChanged(object sender, TextNumberEventArgs e)
	{
		// Without subscribers the picker's text is not copied into the box either.
		if (this.changeHandler != null)
		{
			this.textBox.Text = this.picker.GetSelectedText();
			this.changeHandler(sender, e);
		}
	}

	private void toTalkingState(object sender, EventArgs e)
	{
		if (this.Parent != null)
		{
			// The picker joins the parent's controls only once, and only if this control already
			// has a parent.
			if (this.picker.Parent == null)
			{
				this.Parent.Controls.Add(this.picker);
			}
		}
		this.textbox_active_input_state(sender as Button);
		this.textboxState = 0;
	}

	private void toNothingState(object sender, EventArgs e)
	{
		this.textbox_active_input_state(sender as Button);
		this.textboxState = 1;
	}

	private void toPickerState(object sender, EventArgs e)
	{
		this.textbox_active_input_state(sender as Button);
		this.textboxState = 2;
	}

	private void textbox_active_input_state(Button b)
	{
		this.textBox.ReadOnly = true;
		if (b == this.i_button)
		{
			this.textBox.Text = this.picker.GetSelectedText();
			this.textBox.BackColor = System.Drawing.Color.White;
			this.textBox.BackColor = System.Drawing.Color.DarkGreen;
			// Only from state -1 or 0 does a press toggle the picker; when opened it goes to 10
			// pixels right of the button and 36 down, e.g. x 64 + 10 = 74 for the first button.
			// From state 1 or 2 the picker is left alone and the selection is just resent with
			// number 1.
			if (this.textboxState <= 0)
			{
				this.picker.Visible = !this.picker.Visible;
				if (!this.picker.Visible)
				{
					return;
				}
				this.picker.BringToFront();
				this.picker.Location = new System.Drawing.Point(b.Right + 10, b.Bottom - b.Height / 2 + 2);
				this.picker.Focus();
			}
			this.picker_SelectionChanged(this.picker, new TextNumberEventArgs(this.picker.GetSelectedText(), 1));
		}
		else if (b == this.u_button)
		{
			this.picker.Visible = false;
			this.textBox.ReadOnly = false;
			this.textBox.ForeColor = System.Drawing.Color.White;
			this.textBox.BackColor = System.Drawing.Color.RoyalBlue;
			// A repeat press (state 1) resubmits the text, state 3 keeps it, any other state
			// clears it.
			if (this.textboxState == 1)
			{
				this.textbox_action(this.textBox);
			}
			else if (this.textboxState != 3)
			{
				this.textBox.Text = "";
			}
			this.textBox.Focus();
		}
		else if (b == this.d_button)
		{
			this.textBox.ForeColor = System.Drawing.Color.White;
			this.textBox.BackColor = System.Drawing.Color.DarkRed;
			this.picker.Visible = false;
			this.textBox.Text = "> unload";
			this.textBox.Font = new System.Drawing.Font(this.textBox.Font, System.Drawing.FontStyle.Regular);
			if (this.changeHandler != null)
			{
				this.changeHandler(this, new TextNumberEventArgs("delete", 3));
			}
		}
	}

	private void textbox_KeyUp(object sender, KeyEventArgs e)
	{
		TextBox textBox = sender as TextBox;
		// Any key other than Enter drops the bold style that marks submitted text.
		if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
		{
			this.textbox_action(textBox);
		}
		else
		{
			textBox.Font = new System.Drawing.Font(textBox.Font.FontFamily, textBox.Font.Size, System.Drawing.FontStyle.Regular);
		}
	}

	private void textbox_action(TextBox textBox)
	{
		// Empty text raises nothing; otherwise it is bolded, the caret moved to its end, and sent
		// with number 2.
		if (textBox.Text.Length > 0)
		{
			textBox.Font = new System.Drawing.Font(textBox.Font.FontFamily, textBox.Font.Size, System.Drawing.FontStyle.Bold);
			textBox.SelectionStart = textBox.Text.Length;
			textBox.SelectionLength = 0;
			if (this.changeHandler != null)
			{
				this.changeHandler(this, new TextNumberEventArgs(textBox.Text, 2));
			}
		}
	}

	/// <summary>
	/// Runs on the text box's Leave event, so a later u press keeps the text.
	/// </summary>
	private void toDefaultState(object s, EventArgs e)
	{
		this.textboxState = 3;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Wires the text box's KeyUp and Leave events and each button's Click to one state handler.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.panel1 = new System.Windows.Forms.Panel();
		this.textBox = new System.Windows.Forms.TextBox();
		this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
		this.i_button = new System.Windows.Forms.Button();
		this.u_button = new System.Windows.Forms.Button();
		this.d_button = new System.Windows.Forms.Button();
		this.panel2 = new System.Windows.Forms.Panel();
		this.l_label = new System.Windows.Forms.Label();
		this.ctl_label = new System.Windows.Forms.Label();
		this.title = new System.Windows.Forms.Label();
		this.flowLayoutPanel1.SuspendLayout();
		this.SuspendLayout();
		this.toolTip.AutoPopDelay = 3200;
		this.toolTip.InitialDelay = 1000;
		this.toolTip.ReshowDelay = 1000;
		this.panel1.BackColor = System.Drawing.Color.Black;
		this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel1.Location = new System.Drawing.Point(0, 0);
		this.panel1.Name = "panel1";
		this.panel1.Size = new System.Drawing.Size(345, 1);
		this.panel1.TabIndex = 3;
		this.textBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
		this.textBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllSystemSources;
		this.textBox.BackColor = System.Drawing.Color.Gainsboro;
		this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
		this.textBox.ForeColor = System.Drawing.Color.White;
		this.textBox.Location = new System.Drawing.Point(41, 25);
		this.textBox.Name = "textBox";
		this.textBox.Size = new System.Drawing.Size(250, 19);
		this.textBox.TabIndex = 7;
		this.textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		this.textBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textbox_KeyUp);
		this.textBox.Leave += new System.EventHandler(this.toDefaultState);
		this.flowLayoutPanel1.Controls.Add(this.i_button);
		this.flowLayoutPanel1.Controls.Add(this.u_button);
		this.flowLayoutPanel1.Controls.Add(this.d_button);
		this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 0);
		this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
		this.flowLayoutPanel1.Name = "flowLayoutPanel1";
		this.flowLayoutPanel1.Size = new System.Drawing.Size(304, 75);
		this.flowLayoutPanel1.TabIndex = 45;
		this.i_button.BackColor = System.Drawing.Color.White;
		this.i_button.Image = global::SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap12();
		this.i_button.Location = new System.Drawing.Point(3, 3);
		this.i_button.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
		this.i_button.Name = "i_button";
		this.i_button.Size = new System.Drawing.Size(61, 61);
		this.i_button.TabIndex = 1;
		this.i_button.UseVisualStyleBackColor = false;
		this.i_button.Click += new System.EventHandler(this.toTalkingState);
		this.u_button.BackColor = System.Drawing.Color.White;
		this.u_button.Image = global::SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap20();
		this.u_button.Location = new System.Drawing.Point(102, 3);
		this.u_button.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
		this.u_button.Name = "u_button";
		this.u_button.Size = new System.Drawing.Size(61, 61);
		this.u_button.TabIndex = 2;
		this.u_button.UseVisualStyleBackColor = false;
		this.u_button.Click += new System.EventHandler(this.toNothingState);
		this.d_button.BackColor = System.Drawing.Color.White;
		this.d_button.Image = global::SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap19();
		this.d_button.Location = new System.Drawing.Point(201, 3);
		this.d_button.Margin = new System.Windows.Forms.Padding(3, 3, 35, 3);
		this.d_button.Name = "d_button";
		this.d_button.Size = new System.Drawing.Size(61, 61);
		this.d_button.TabIndex = 3;
		this.d_button.UseVisualStyleBackColor = false;
		this.d_button.Click += new System.EventHandler(this.toPickerState);
		this.panel2.BackColor = System.Drawing.Color.Black;
		this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.panel2.Location = new System.Drawing.Point(0, 75);
		this.panel2.Name = "panel2";
		this.panel2.Size = new System.Drawing.Size(345, 1);
		this.panel2.TabIndex = 7;
		this.l_label.AutoSize = true;
		this.l_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.l_label.Location = new System.Drawing.Point(19, 120);
		this.l_label.Name = "l_label";
		this.l_label.Size = new System.Drawing.Size(90, 13);
		this.l_label.TabIndex = 35;
		this.l_label.Text = "Load an image";
		this.ctl_label.BackColor = System.Drawing.Color.LightYellow;
		this.ctl_label.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.ctl_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.ctl_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.ctl_label.Location = new System.Drawing.Point(291, 25);
		this.ctl_label.Name = "ctl_label";
		this.ctl_label.Size = new System.Drawing.Size(100, 19);
		this.ctl_label.TabIndex = 80;
		this.ctl_label.Text = "no images";
		this.ctl_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		this.title.Location = new System.Drawing.Point(208, 2);
		this.title.Name = "title";
		this.title.Size = new System.Drawing.Size(135, 32);
		this.title.TabIndex = 47;
		this.title.Text = "loadimage";
		this.title.TextAlign = System.Drawing.ContentAlignment.TopRight;
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackColor = System.Drawing.Color.Gainsboro;
		this.Controls.Add(this.ctl_label);
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.panel1);
		this.Controls.Add(this.flowLayoutPanel1);
		this.Controls.Add(this.textBox);
		this.Controls.Add(this.title);
		this.Controls.Add(this.l_label);
		this.Name = "TextBoxWithTooltip";
		this.Size = new System.Drawing.Size(345, 76);
		this.flowLayoutPanel1.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
