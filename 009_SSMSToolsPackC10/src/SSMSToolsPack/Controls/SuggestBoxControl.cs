/*
 * A search toolbar control: three mode buttons, a text box and a hit-count label. Button clicks go
 * through HandleButton, which restyles the box, shows or hides a separate option panel, and raises
 * searchRequested with a NameCountEventArgs whose number gives the mode: 1 for an option-panel
 * selection, 2 for typed text, 3 for reset to "(all)". selectedIndex holds the last button pressed
 * (0, 1 or 2), or 3 once the box loses focus. Each click handler calls HandleButton before
 * updating selectedIndex, so HandleButton sees the previous mode and a repeated click can act
 * differently from the first.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class SearchControl : UserControl
{
	/// <summary>
	/// Subscribers receive mode 1, 2 or 3 events; the add and remove methods update this field with
	/// a lock-free compare-exchange loop.
	/// </summary>
	private EventHandler<NameCountEventArgs> searchRequested;
	private OptionPanel optionPanel;
	private int selectedIndex;
	private System.ComponentModel.IContainer components;
	private ToolTip toolTip;
	private Panel topLinePanel;
	private Button optionsButton;
	private Button searchButton;
	private Button resetButton;
	private TextBox searchBox;
	private FlowLayoutPanel buttonPanel;
	private Panel bottomLinePanel;
	private Label hintLabel;
	private Label statusLabel;
	private Label captionLabel;

	internal void AddSearchHandler(EventHandler<NameCountEventArgs> handler)
	{

		EventHandler<NameCountEventArgs> current = searchRequested;
		EventHandler<NameCountEventArgs> previous;

		do
		{
			previous = current;
			EventHandler<NameCountEventArgs> combined =
				(EventHandler<NameCountEventArgs>)Delegate.Combine(previous, handler);
			// CompareExchange returns the value it found; if another thread changed the field
			// after it was read, the loop rebuilds the combined delegate from the newer value and
			// tries again.
			current = Interlocked.CompareExchange(ref searchRequested,
				combined, previous);
		} while (current != previous);
	}

	internal void RemoveSearchHandler(EventHandler<NameCountEventArgs> handler)
	{

		EventHandler<NameCountEventArgs> current = searchRequested;
		EventHandler<NameCountEventArgs> previous;

		do
		{
			previous = current;
			EventHandler<NameCountEventArgs> combined =
				(EventHandler<NameCountEventArgs>)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref searchRequested,
				combined, previous);
		} while (current != previous);
	}

	internal SearchControl()
	{

		InitializeComponent();

		optionPanel = new OptionPanel();

		optionPanel.AddSelectionChanged(new EventHandler<NameCountEventArgs>(OptionPanel_SelectionChanged));

		// -1 makes the constructor's HandleButton call take the toggle branch: the panel, just set
		// visible, is toggled hidden and the method returns early, so no selection event is
		// raised.
		selectedIndex = -1;

		toolTip.SetToolTip(resetButton, "Reset the popup window size to the original size");

		toolTip.SetToolTip(searchButton, "Highlight search characters in orange");

		toolTip.SetToolTip(optionsButton, "Toggle the display of the suggestion window");

		optionPanel.Visible = true;

		HandleButton(optionsButton);
	}

	internal string GetStatus()
	{

		string result = statusLabel.Text;

		return result;
	}

	internal void SetStatus(string status)
	{
		// Only four or more characters are capped: "999" shows as is, while "1000" shows "999+".
		if (status.Length > 3)
		{
			statusLabel.Text = "999+";
		}
		else
		{
			statusLabel.Text = status;
		}
	}

	internal string GetSearchText()
	{

		string result = searchBox.Text;

		return result;
	}

	internal int GetSelectedIndex()
	{
		return selectedIndex;
	}

	private void OptionPanel_SelectionChanged(object sender, NameCountEventArgs e)
	{
		if (searchRequested != null)
		{
			searchBox.Text = optionPanel.GetSelectedText();

			searchRequested(sender, e);
		}
	}

	private void OptionsButton_Click(object sender, EventArgs e)
	{
		// The panel is added to this control's parent instead of to this 44-pixel strip, which
		// lets it be placed outside the strip's bounds.
		if (Parent != null)
		{
			if (optionPanel.Parent == null)
			{
				Parent.Controls.Add(optionPanel);
			}
		}

		HandleButton(sender as Button);

		selectedIndex = 0;
	}

	private void SearchButton_Click(object sender, EventArgs e)
	{
		HandleButton(sender as Button);

		selectedIndex = 1;
	}

	private void ResetButton_Click(object sender, EventArgs e)
	{
		HandleButton(sender as Button);

		selectedIndex = 2;
	}

	private void HandleButton(Button button)
	{
		searchBox.ReadOnly = true;

		if (button == optionsButton)
		{
			searchBox.Text = optionPanel.GetSelectedText();
			searchBox.BackColor = Color.DarkGreen;

			// The panel is toggled only when options was the last mode; when switching from
			// another mode, the current selection is re-raised without showing the panel.
			if (selectedIndex <= 0)
			{
				optionPanel.Visible = !optionPanel.Visible;

				if (!optionPanel.Visible)
				{
					return;
				}

				searchBox.BackColor = Color.White;
				optionPanel.BringToFront();
				// With the designer layout, the button's Right is 39 and its Bottom is 39, so the
				// panel goes to (44, 23).
				optionPanel.Location = new Point(button.Right + 5, button.Bottom - button.Height / 2 + 2);
				optionPanel.Focus();
			}

			OptionPanel_SelectionChanged(optionPanel, new NameCountEventArgs(optionPanel.GetSelectedText(), 1));
		}
		else if (button == searchButton)
		{
			optionPanel.Visible = false;
			searchBox.ReadOnly = false;
			searchBox.BackColor = Color.RoyalBlue;
			searchBox.ForeColor = Color.White;

			// A second click while still in search mode runs the search, text kept after leaving
			// the box stays, and any other prior mode clears the box.
			if (selectedIndex == 1)
			{
				ApplySearch(searchBox);
			}
			else if (selectedIndex != 3)
			{
				searchBox.Text = "";
			}

			searchBox.Focus();
		}
		else if (button == resetButton)
		{
			searchBox.ForeColor = Color.White;
			searchBox.BackColor = Color.DarkRed;
			searchBox.Font = new Font(searchBox.Font, FontStyle.Regular);
			optionPanel.Visible = false;
			searchBox.Text = "(all)";

			if (searchRequested != null)
			{
				searchRequested(this, new NameCountEventArgs("All", 3));
			}
		}
	}

	private void SearchBox_KeyUp(object sender, KeyEventArgs e)
	{
		TextBox textBox = sender as TextBox;

		// Any other key turns the font back to regular, so bold shows that the current text has
		// been searched.
		if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
		{
			ApplySearch(textBox);
		}
		else
		{
			textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Regular);
		}
	}

	private void ApplySearch(TextBox textBox)
	{
		// Empty text raises no event; the caret is moved to the end so typing can continue.
		if (textBox.Text.Length > 0)
		{
			textBox.Font = new Font(textBox.Font.FontFamily, textBox.Font.Size, FontStyle.Bold);
			textBox.SelectionStart = textBox.Text.Length;
			textBox.SelectionLength = 0;

			if (searchRequested != null)
			{
				searchRequested(this, new NameCountEventArgs(textBox.Text, 2));
			}
		}
	}

	private void SearchBox_Leave(object sender, EventArgs e)
	{
		selectedIndex = 3;
	}

	protected override void Dispose(bool disposing)
	{
		// The container owns the tooltip created in InitializeComponent.
		if (disposing == true && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		toolTip = new ToolTip(components);
		topLinePanel = new Panel();
		searchBox = new TextBox();
		buttonPanel = new FlowLayoutPanel();
		optionsButton = new Button();
		searchButton = new Button();
		resetButton = new Button();
		bottomLinePanel = new Panel();
		hintLabel = new Label();
		statusLabel = new Label();
		captionLabel = new Label();
		buttonPanel.SuspendLayout();
		SuspendLayout();
		//
		// toolTip
		//
		toolTip.AutoPopDelay = 10000;
		toolTip.InitialDelay = 200;
		toolTip.ReshowDelay = 200;
		//
		// topLinePanel
		//
		topLinePanel.BackColor = Color.Black;
		topLinePanel.Dock = DockStyle.Top;
		topLinePanel.Location = new Point(0, 0);
		topLinePanel.Name = "topLinePanel";
		topLinePanel.Size = new Size(460, 1);
		topLinePanel.TabIndex = 3;
		//
		// searchBox
		//
		searchBox.AutoCompleteMode = AutoCompleteMode.Suggest;
		searchBox.AutoCompleteSource = AutoCompleteSource.RecentlyUsedList;
		searchBox.BackColor = Color.Gainsboro;
		searchBox.BorderStyle = BorderStyle.FixedSingle;
		searchBox.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		searchBox.ForeColor = Color.White;
		searchBox.Location = new Point(155, 11);
		searchBox.Name = "searchBox";
		searchBox.Size = new Size(150, 22);
		searchBox.TabIndex = 4;
		searchBox.TextAlign = HorizontalAlignment.Center;
		searchBox.KeyUp += new KeyEventHandler(SearchBox_KeyUp);
		searchBox.Leave += new EventHandler(SearchBox_Leave);
		//
		// buttonPanel
		//
		buttonPanel.Controls.Add(optionsButton);
		buttonPanel.Controls.Add(searchButton);
		buttonPanel.Controls.Add(resetButton);
		buttonPanel.Location = new Point(13, 0);
		buttonPanel.Margin = new Padding(0);
		buttonPanel.Name = "buttonPanel";
		buttonPanel.Size = new Size(135, 43);
		buttonPanel.TabIndex = 7;
		//
		// optionsButton
		//
		optionsButton.BackColor = Color.White;
		optionsButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapI();
		optionsButton.Location = new Point(3, 3);
		optionsButton.Margin = new Padding(3, 3, 6, 3);
		optionsButton.Name = "optionsButton";
		optionsButton.Size = new Size(36, 36);
		optionsButton.TabIndex = 1;
		optionsButton.UseVisualStyleBackColor = false;
		optionsButton.Click += new EventHandler(OptionsButton_Click);
		//
		// searchButton
		//
		searchButton.BackColor = Color.White;
		searchButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapP();
		searchButton.Location = new Point(48, 3);
		searchButton.Margin = new Padding(3, 3, 6, 3);
		searchButton.Name = "searchButton";
		searchButton.Size = new Size(36, 36);
		searchButton.TabIndex = 2;
		searchButton.UseVisualStyleBackColor = false;
		searchButton.Click += new EventHandler(SearchButton_Click);
		//
		// resetButton
		//
		resetButton.BackColor = Color.White;
		resetButton.Image = SSMSToolsPackFeatures.Properties.Resources.GetBitmapO();
		resetButton.Location = new Point(93, 3);
		resetButton.Margin = new Padding(3, 3, 6, 3);
		resetButton.Name = "resetButton";
		resetButton.Size = new Size(36, 36);
		resetButton.TabIndex = 3;
		resetButton.UseVisualStyleBackColor = false;
		resetButton.Click += new EventHandler(ResetButton_Click);
		//
		// bottomLinePanel
		//
		bottomLinePanel.BackColor = Color.Black;
		bottomLinePanel.Dock = DockStyle.Bottom;
		bottomLinePanel.Location = new Point(0, 43);
		bottomLinePanel.Name = "bottomLinePanel";
		bottomLinePanel.Size = new Size(460, 1);
		bottomLinePanel.TabIndex = 4;
		//
		// hintLabel
		//
		hintLabel.AutoSize = true;
		hintLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		hintLabel.Location = new Point(405, 5);
		hintLabel.Name = "hintLabel";
		hintLabel.Size = new Size(24, 13);
		hintLabel.TabIndex = 6;
		hintLabel.Text = "hits";
		//
		// statusLabel
		//
		statusLabel.BackColor = Color.LightYellow;
		statusLabel.BorderStyle = BorderStyle.FixedSingle;
		statusLabel.FlatStyle = FlatStyle.Flat;
		statusLabel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		statusLabel.Location = new Point(355, 11);
		statusLabel.Name = "statusLabel";
		statusLabel.Size = new Size(40, 22);
		statusLabel.TabIndex = 8;
		statusLabel.Text = "0";
		statusLabel.TextAlign = ContentAlignment.MiddleCenter;
		//
		// captionLabel
		//
		captionLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		captionLabel.Location = new Point(310, 2);
		captionLabel.Name = "captionLabel";
		captionLabel.Size = new Size(40, 32);
		captionLabel.TabIndex = 5;
		captionLabel.Text = "Search";
		captionLabel.TextAlign = ContentAlignment.MiddleLeft;
		//
		// SearchControl
		//
		AutoScaleMode = AutoScaleMode.None;
		BackColor = Color.Gainsboro;
		Controls.Add(statusLabel);
		Controls.Add(bottomLinePanel);
		Controls.Add(topLinePanel);
		Controls.Add(buttonPanel);
		Controls.Add(searchBox);
		Controls.Add(captionLabel);
		Controls.Add(hintLabel);
		Name = "SearchControl";
		Size = new Size(460, 44);
		buttonPanel.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}
}
