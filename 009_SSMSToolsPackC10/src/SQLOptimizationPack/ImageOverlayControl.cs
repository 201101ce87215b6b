/*
 * Builds a WinForms user control with an image box, a hidden "x" label, a hidden side panel and a
 * hidden docked panel, and stores an integer index and a caption that callers set and read back.
 * Clicks and double-clicks on the control itself, the image box or the label are routed into two
 * shared delegate fields. Those fields are raised with the control as sender, so listeners never
 * see which inner surface was hit. Listeners join or leave through compare-exchange loops rather
 * than through the standard event syntax.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

internal sealed class ImageOverlayControl : UserControl
{
	/// <summary>
	/// Multicast delegate shared by all three click surfaces; it is null while no listener is
	/// attached.
	/// </summary>
	private EventHandler clickHandler;
	private EventHandler doubleClickHandler;
	private int imageIndex;
	private string caption;
	private IContainer components;
	private Label closeLabel;
	private Panel rightSidePanel;
	private PictureBox leftImageBox;
	private Panel loadingBarPanel;

	public ImageOverlayControl(int imageIndex)
	{
		InitializeComponent();
		SetImageIndex(imageIndex);
	}

	public void AddClickListener(EventHandler handler)
	{
		// Lock-free add: the code combines the delegate it last read and swaps it in only if the
		// field still holds that value. Otherwise it retries with the newly seen value, so a
		// concurrent add or remove is not overwritten.
		EventHandler eventHandler = clickHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref clickHandler, (EventHandler)Delegate.Combine(eventHandler2, handler), eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void RemoveClickListener(EventHandler handler)
	{
		// The same retry loop using Delegate.Remove; removing a handler that was never added
		// leaves the field as it was.
		EventHandler eventHandler = clickHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref clickHandler, (EventHandler)Delegate.Remove(eventHandler2, handler), eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void AddDoubleClickListener(EventHandler handler)
	{
		EventHandler eventHandler = doubleClickHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			// The same loop as the click add, applied to the separate double-click delegate.
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref doubleClickHandler, (EventHandler)Delegate.Combine(eventHandler2, handler), eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public void RemoveDoubleClickListener(EventHandler handler)
	{
		EventHandler eventHandler = doubleClickHandler;
		EventHandler eventHandler2;
		do
		{
			eventHandler2 = eventHandler;
			eventHandler = Interlocked.CompareExchange<EventHandler>(ref doubleClickHandler, (EventHandler)Delegate.Remove(eventHandler2, handler), eventHandler2);
		}
		while (eventHandler != eventHandler2);
	}

	public int GetImageIndex()
	{
		return imageIndex;
	}

	private void SetImageIndex(int value)
	{
		imageIndex = value;
	}

	public void SetImage(Bitmap image)
	{
		// A null image keeps whatever background image was set before and instead reveals the "x"
		// label.
		if (image != null)
		{
			leftImageBox.BackgroundImageLayout = (ImageLayout)ResourceTables.IntAt(18);
			leftImageBox.BackgroundImage = image;
		}
		else
		{
			closeLabel.Visible = true;
		}
	}

	public bool IsOverlayVisible()
	{
		return rightSidePanel.Visible;
	}

	public void SetOverlayVisible(bool visible)
	{
		rightSidePanel.Visible = visible;
	}

	public string GetCaption()
	{
		return caption;
	}

	public void SetCaption(string value)
	{
		caption = value;
	}

	public void HideInfoPanel()
	{
		loadingBarPanel.Visible = false;
	}

	public void ShowInfoPanel()
	{
		loadingBarPanel.Visible = true;
	}

	public bool IsInfoPanelVisible()
	{
		return loadingBarPanel.Visible;
	}

	private void OnImageClick(object sender, EventArgs e)
	{
		if (clickHandler != null)
		{
			// Passes this as sender rather than the inner control, so every surface looks the same
			// to listeners.
			clickHandler(this, e);
		}
	}

	private void OnControlClick(object sender, EventArgs e)
	{
		if (clickHandler != null)
		{
			clickHandler(this, e);
		}
	}

	private void OnCloseLabelClick(object sender, EventArgs e)
	{
		if (clickHandler != null)
		{
			clickHandler(this, e);
		}
	}

	private void OnCloseLabelDoubleClick(object sender, EventArgs e)
	{
		if (doubleClickHandler != null)
		{
			doubleClickHandler(this, e);
		}
	}

	private void OnControlDoubleClick(object sender, EventArgs e)
	{
		if (doubleClickHandler != null)
		{
			doubleClickHandler(this, e);
		}
	}

	private void OnImageDoubleClick(object sender, EventArgs e)
	{
		if (doubleClickHandler != null)
		{
			doubleClickHandler(this, e);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Batches all child setup between BeginInit/SuspendLayout and EndInit/ResumeLayout, so layout
	/// runs once at the end. Each child's Click and DoubleClick is wired to the forwarding methods
	/// above.
	/// </summary>
	private void InitializeComponent()
	{
		closeLabel = new Label();
		rightSidePanel = new Panel();
		leftImageBox = new PictureBox();
		loadingBarPanel = new Panel();
		((ISupportInitialize)leftImageBox).BeginInit();
		SuspendLayout();
		closeLabel.BackColor = System.Drawing.Color.White;
		closeLabel.Font = new Font("Arial", ResourceTables.FloatAt(5), (FontStyle)ResourceTables.IntAt(1), (GraphicsUnit)ResourceTables.IntAt(18), (byte)ResourceTables.IntAt(50));
		closeLabel.ForeColor = System.Drawing.Color.DarkRed;
		closeLabel.Location = new Point(ResourceTables.IntAt(42), ResourceTables.IntAt(42));
		closeLabel.Name = "lblClose";
		closeLabel.Size = new Size(ResourceTables.IntAt(217), ResourceTables.IntAt(217));
		closeLabel.TabIndex = ResourceTables.IntAt(33);
		closeLabel.Text = "x";
		closeLabel.TextAlign = (ContentAlignment)ResourceTables.IntAt(32);
		closeLabel.Visible = false;
		closeLabel.Click += new EventHandler(OnCloseLabelClick);
		closeLabel.DoubleClick += new EventHandler(OnCloseLabelDoubleClick);
		rightSidePanel.BackColor = System.Drawing.Color.DarkRed;
		rightSidePanel.BorderStyle = (System.Windows.Forms.BorderStyle)ResourceTables.IntAt(1);
		rightSidePanel.Location = new Point(ResourceTables.IntAt(151), ResourceTables.IntAt(23));
		rightSidePanel.Name = "pnlRightSide";
		rightSidePanel.Size = new Size(ResourceTables.IntAt(34), ResourceTables.IntAt(38));
		rightSidePanel.TabIndex = ResourceTables.IntAt(19);
		rightSidePanel.Visible = false;
		leftImageBox.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
		leftImageBox.BackColor = System.Drawing.Color.White;
		leftImageBox.BorderStyle = (System.Windows.Forms.BorderStyle)ResourceTables.IntAt(1);
		leftImageBox.Location = new Point(ResourceTables.IntAt(23), ResourceTables.IntAt(23));
		leftImageBox.Name = "pbxLeftImage";
		leftImageBox.Size = new Size(ResourceTables.IntAt(68), ResourceTables.IntAt(68));
		leftImageBox.TabIndex = ResourceTables.IntAt(17);
		leftImageBox.TabStop = false;
		leftImageBox.Click += new EventHandler(OnImageClick);
		leftImageBox.DoubleClick += new EventHandler(OnImageDoubleClick);
		loadingBarPanel.BackColor = System.Drawing.Color.FromArgb(ResourceTables.IntAt(0), ResourceTables.IntAt(102), ResourceTables.IntAt(103));
		loadingBarPanel.Dock = (DockStyle)ResourceTables.IntAt(4);
		loadingBarPanel.Location = new Point(ResourceTables.IntAt(0), ResourceTables.IntAt(160));
		loadingBarPanel.Name = "pnlLoadingBar";
		loadingBarPanel.Size = new Size(ResourceTables.IntAt(57), ResourceTables.IntAt(33));
		loadingBarPanel.TabIndex = ResourceTables.IntAt(18);
		loadingBarPanel.Visible = false;
		AutoScaleDimensions = new SizeF(ResourceTables.FloatAt(2), ResourceTables.FloatAt(3));
		AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ResourceTables.IntAt(1);
		BackColor = System.Drawing.Color.WhiteSmoke;
		Controls.Add(closeLabel);
		Controls.Add(rightSidePanel);
		Controls.Add(loadingBarPanel);
		Controls.Add(leftImageBox);
		Name = "uscPopupControl";
		Size = new Size(ResourceTables.IntAt(57), ResourceTables.IntAt(57));
		Click += new EventHandler(OnControlClick);
		DoubleClick += new EventHandler(OnControlDoubleClick);
		((ISupportInitialize)leftImageBox).EndInit();
		ResumeLayout(false);
	}
}
