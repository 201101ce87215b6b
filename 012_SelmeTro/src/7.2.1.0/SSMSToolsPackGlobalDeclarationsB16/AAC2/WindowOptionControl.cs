/*
 * A drop-down style panel that lists one radio button per entry in SelmeTroSettingRegistry.Entries
 * and reports the chosen entry's title to subscribers. The constructor builds the fixed child
 * controls, records the starting height, then _Load stacks the radio buttons downward from
 * nextOptionLocation, so the field ends up just past the last button. The toggle button uses that
 * final position to grow the panel enough to show every option, or to shrink it back. Picking an
 * option stores its text, raises selectionChanged and hides the panel; clicking the picture box or
 * the panel background also hides it.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.SqlEPA;

internal sealed class OperatorPickerPanel : UserControl
{
	private bool collapsed;

	/// <summary>
	/// Where the next radio button goes; _Load moves Y down 92 for each option, and
	/// OnToggleButtonClick reads the final value to size the expanded panel.
	/// </summary>
	private Point nextOptionLocation;

	/// <summary>
	/// Height right after FillUpControl (268 with the designer size), used as the collapsed height.
	/// </summary>
	private int collapsedHeight;

	private EventHandler<TextNumberEventArgs> selectionChanged;

	private string selectedText;

	private System.ComponentModel.IContainer components;

	private Button button1;

	private ToolTip toolTip1;

	private PictureBox pictureBox1;

	internal OperatorPickerPanel()
	{
		FillUpControl();
		collapsed = true;
		nextOptionLocation = new Point(5, 30);
		collapsedHeight = Height;
		pictureBox1.Image = SelmeTroResources.GetBitmap04();
		_Load();
	}

	/// <summary>
	/// Lock-free subscribe: builds the combined delegate from a snapshot and swaps it in only if
	/// the field still holds that snapshot, retrying when another thread changed it first.
	/// </summary>
	internal void AddSelectionChanged(EventHandler<TextNumberEventArgs> handler)
	{
		EventHandler<TextNumberEventArgs> eventHandler;
		EventHandler<TextNumberEventArgs> eventHandler2 = selectionChanged;
		do
		{
			eventHandler = eventHandler2;
			eventHandler2 = Interlocked.CompareExchange(ref selectionChanged, (EventHandler<TextNumberEventArgs>)Delegate.Combine(eventHandler, handler), eventHandler2);
		}
		while ((object)eventHandler2 != eventHandler);
	}

	/// <summary>
	/// Same compare-and-swap loop as AddSelectionChanged, but removing the handler.
	/// </summary>
	internal void RemoveSelectionChanged(EventHandler<TextNumberEventArgs> handler)
	{
		EventHandler<TextNumberEventArgs> eventHandler;
		EventHandler<TextNumberEventArgs> eventHandler2 = selectionChanged;
		do
		{
			eventHandler = eventHandler2;
			eventHandler2 = Interlocked.CompareExchange(ref selectionChanged, (EventHandler<TextNumberEventArgs>)Delegate.Remove(eventHandler, handler), eventHandler2);
		}
		while ((object)eventHandler2 != eventHandler);
	}

	internal string GetSelectedText()
	{
		return selectedText;
	}

	private void SetSelectedText(string text)
	{
		selectedText = text;
	}

	/// <summary>
	/// Expanding sets Height to nextOptionLocation.Y + 50; with three options Y is 30 + 3*92 = 306,
	/// so the panel grows from 268 to 356.
	/// </summary>
	private void OnToggleButtonClick(object sender, EventArgs e)
	{
		if (collapsed)
		{
			Height += nextOptionLocation.Y + 50 - collapsedHeight;
		}
		else
		{
			Height = collapsedHeight;
		}
		collapsed = !collapsed;
		// The arrow image is flipped on every toggle, so its direction alternates with the
		// collapsed state.
		button1.Image = toggleImage(button1.Image as Bitmap);
	}

	/// <summary>
	/// Returns a new bitmap rotated 180 degrees about its centre: move the origin to the centre,
	/// rotate, move back, then draw the source.
	/// </summary>
	private Bitmap toggleImage(Bitmap bitmap)
	{
		Bitmap result = new Bitmap(bitmap.Width, bitmap.Height);
		Graphics graphics = Graphics.FromImage(result);
		graphics.TranslateTransform((float)bitmap.Width / 2f, (float)bitmap.Height / 2f);
		graphics.RotateTransform(180f);
		graphics.TranslateTransform((float)(-bitmap.Width) / 2f, (float)(-bitmap.Height) / 2f);
		graphics.DrawImage(bitmap, new Point(0, 0));
		return result;
	}

	private void pictureBox1_MouseEnter(object sender, EventArgs e)
	{
		pictureBox1.Image = SelmeTroResources.GetBitmap03();
	}

	private void pictureBox1_MouseLeave(object sender, EventArgs e)
	{
		pictureBox1.Image = SelmeTroResources.GetBitmap04();
	}

	private void pictureBox1_Click(object sender, EventArgs e)
	{
		Hide();
	}

	/// <summary>
	/// CheckedChanged fires for both the button being cleared and the one being set; only the newly
	/// checked one passes the Checked test. With no subscriber attached, the selection is not
	/// recorded either.
	/// </summary>
	private void radioButton_CheckedChanged(object sender, EventArgs e)
	{
		RadioButton radioButton = sender as RadioButton;
		if (selectionChanged != null && radioButton.Checked)
		{
			SetSelectedText(radioButton.Text);
			// The number passed with the text is always 1 here.
			selectionChanged(this, new TextNumberEventArgs(GetSelectedText(), 1));
			Hide();
		}
	}

	private void _Load()
	{
		RadioButton radioButton;
		for (int i = 0; i < SelmeTroSettingRegistry.Entries.Count; i++)
		{
			SelmeTroSettingEntry entry = SelmeTroSettingRegistry.Entries[i];
			radioButton = new RadioButton();
			Controls.Add(radioButton);
			radioButton.Name = StringLookup.fh(31045) + i.ToString();
			radioButton.Text = entry.GetTitle();
			toolTip1.SetToolTip(radioButton, entry.GetValue());
			// The default option is checked before its CheckedChanged handler is attached, so the
			// initial selection sets the text without raising selectionChanged.
			if (i == EPACustomSettings.Instance().DefaultOperatorComparisonPropertyIndex)
			{
				radioButton.Checked = true;
				SetSelectedText(radioButton.Text);
			}
			radioButton.Location = nextOptionLocation;
			nextOptionLocation.Y += 92;
			radioButton.AutoSize = true;
			// Keeps the radio buttons behind the toggle button and picture box where they overlap.
			radioButton.SendToBack();
			radioButton.MouseLeave += radioButton_MouseLeave;
			radioButton.MouseEnter += radioButton_MouseEnter;
			radioButton.CheckedChanged += radioButton_CheckedChanged;
		}
	}

	private void radioButton_MouseLeave(object sender, EventArgs e)
	{
		(sender as RadioButton).BackColor = Color.White;
	}

	private void radioButton_MouseEnter(object sender, EventArgs e)
	{
		(sender as RadioButton).BackColor = Color.Wheat;
	}

	private void OperatorPickerPanel_MouseClick(object sender, MouseEventArgs e)
	{
		Hide();
	}

	/// <summary>
	/// components owns toolTip1, so disposing it releases the tooltip too.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates and lays out the toggle button, close picture box and tooltip; the constructor
	/// relies on it running first so that Height and toolTip1 are set before use.
	/// </summary>
	private void FillUpControl()
	{
		components = new System.ComponentModel.Container();
		toolTip1 = new System.Windows.Forms.ToolTip(components);
		pictureBox1 = new PictureBox();
		button1 = new Button();
		((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
		this.SuspendLayout();
		toolTip1.AutoPopDelay = 340;
		toolTip1.InitialDelay = 341;
		toolTip1.ReshowDelay = 66;
		pictureBox1.Location = new System.Drawing.Point(342, 1);
		pictureBox1.Name = "pictureBox1";
		pictureBox1.Size = new System.Drawing.Size(33, 33);
		pictureBox1.TabIndex = 1;
		pictureBox1.TabStop = false;
		pictureBox1.Click += new System.EventHandler(pictureBox1_Click);
		pictureBox1.MouseEnter += new System.EventHandler(pictureBox1_MouseEnter);
		pictureBox1.MouseLeave += new System.EventHandler(pictureBox1_MouseLeave);
		// Anchored left and right, so the button stretches with the panel's width.
		this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
		button1.BackColor = System.Drawing.Color.White;
		button1.FlatAppearance.BorderSize = 0;
		button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		button1.Image = SSMSToolsPackFeatures.Properties.SelmeTroResources.GetBitmap27();
		button1.Location = new System.Drawing.Point(-1, 194);
		button1.Name = "WindowOptionButton";
		button1.Size = new System.Drawing.Size(343, 50);
		button1.TabIndex = 0;
		button1.TabStop = false;
		button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		button1.UseVisualStyleBackColor = false;
		button1.Click += new System.EventHandler(OnToggleButtonClick);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackColor = System.Drawing.Color.White;
		this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.Controls.Add(button1);
		this.Controls.Add(pictureBox1);
		this.DoubleBuffered = true;
		this.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.Name = "WindowOptionControl";
		this.Size = new System.Drawing.Size(330, 268);
		this.MouseClick += new System.Windows.Forms.MouseEventHandler(OperatorPickerPanel_MouseClick);
		((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
		// Layout is resumed without an immediate relayout, matching the SuspendLayout call above.
		this.ResumeLayout(false);
	}
}
