/*
 * A custom-painted WinForms tab header that holds one caption label and draws a background and
 * border that depend on its Dock setting. The constructor and OnPaintBackground both size the
 * caption font from the label's height, and the paint pass also copies the current back color onto
 * the label. A resize calls Refresh, which repaints and so resizes the font again. The selected
 * flag and the tab object are only stored and returned for callers; painting never reads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;

internal sealed class GroupTabHeader : UserControl
{
	private Color backColor = Color.Empty;

	private bool noBorder;

	// Kept as object: the WPF tab (GroupControlTabItem) is only touched through the accessors, so this WinForms
	// control loads where WPF is absent (the Mono host stand-in); the harmful-statement dialog looks for it.
	private object tabItem;

	private bool selected;

	private Color foreColor;

	private IContainer components;

	private Label captionLabel;

	/// <summary>
	/// The cast back to the WPF type happens here, so only callers of this accessor or of
	/// SetTabItem need that type loaded.
	/// </summary>
	public GroupControlTabItem GetTabItem()
	{
		return (GroupControlTabItem)tabItem;
	}

	public void SetTabItem(GroupControlTabItem a)
	{
		tabItem = a;
	}

	public bool GetSelected()
	{
		return selected;
	}

	public void SetSelected(bool a)
	{
		selected = a;
	}

	public GroupTabHeader(bool a)
	{
		// InitializeComponent must run first because it creates captionLabel, whose height is read
		// a few lines below.
		InitializeComponent();
		noBorder = a;
		SetStyle((ControlStyles)EmbeddedDataReader.GetInt(28), true);
		SetStyle((ControlStyles)EmbeddedDataReader.GetInt(29), true);
		SetStyle((ControlStyles)EmbeddedDataReader.GetInt(30), true);
		SetStyle((ControlStyles)EmbeddedDataReader.GetInt(4), true);
		// A label that has not been laid out yet can report zero height; the embedded fallback
		// height keeps the font size from becoming zero or negative.
		int height = captionLabel.Height;
		if (height <= 0)
		{
			height = EmbeddedDataReader.GetInt(25);
		}
		captionLabel.Font = new Font(captionLabel.Font.Name, Convert.ToSingle(height * EmbeddedDataReader.GetDouble(0)));
		captionLabel.BackColor = GetBackColor();
	}

	/// <summary>
	/// Returns the stored fore color whenever it is not Color.Empty, and the stored back color
	/// otherwise. With SetForeColor never called, this gives whatever SetBackColor stored.
	/// </summary>
	public Color GetBackColor()
	{
		if (GetForeColor() != Color.Empty)
		{
			return GetForeColor();
		}
		return backColor;
	}

	public void SetBackColor(Color a)
	{
		backColor = a;
	}

	public Color GetForeColor()
	{
		return foreColor;
	}

	public void SetForeColor(Color a)
	{
		foreColor = a;
	}

	protected override void OnPaintBackground(PaintEventArgs a)
	{
		// Takes the larger of an embedded minimum height and the label's height, so a shrunken
		// label never drives the font below that floor.
		float fontSize = Convert.ToSingle(Math.Max(EmbeddedDataReader.GetInt(25), captionLabel.Height) * EmbeddedDataReader.GetDouble(1));
		// A new Font is built only when the unit or the size differs from the target, so repeated
		// paints at the same height reuse the existing font.
		if ((int)captionLabel.Font.Unit != EmbeddedDataReader.GetInt(4) || ((int)captionLabel.Font.Unit == EmbeddedDataReader.GetInt(4) && captionLabel.Font.Size != fontSize))
		{
			captionLabel.Font = new Font(captionLabel.Font.Name, fontSize, (GraphicsUnit)EmbeddedDataReader.GetInt(4));
		}
		if (captionLabel.BackColor != GetBackColor())
		{
			captionLabel.BackColor = GetBackColor();
		}
		// Each Dock case first fills the whole client area with the system control color, then
		// paints the back color over an inner rectangle. The branches differ only in that
		// rectangle's offsets and in the border lines drawn.
		if (Dock == DockStyle.Top)
		{
			captionLabel.Visible = true;
			if (noBorder)
			{
				// Shifted up one pixel, with no width trimmed and no border pen drawn in the
				// noBorder case.
				Rectangle rectangle = new Rectangle(ClientRectangle.X, ClientRectangle.Y - 1, ClientRectangle.Width, ClientRectangle.Height - EmbeddedDataReader.GetInt(4));
				using (Brush brush = new SolidBrush(SystemColors.Control))
				{
					a.Graphics.FillRectangle(brush, ClientRectangle);
				}
				using (Brush brush = new SolidBrush(GetBackColor()))
				{
					a.Graphics.FillRectangle(brush, rectangle);
				}
				return;
			}
			// One pixel narrower than the client area, so the right-hand border line drawn below
			// stays visible.
			Rectangle rectangle2 = new Rectangle(ClientRectangle.X, ClientRectangle.Y - 1, ClientRectangle.Width - 1, ClientRectangle.Height - EmbeddedDataReader.GetInt(4));
			using (Brush brush = new SolidBrush(SystemColors.Control))
			{
				a.Graphics.FillRectangle(brush, ClientRectangle);
			}
			using (Brush brush = new SolidBrush(GetBackColor()))
			{
				a.Graphics.FillRectangle(brush, rectangle2);
			}
			using (Pen pen = new Pen(SystemColors.ControlDark))
			{
				a.Graphics.DrawLine(pen, ClientRectangle.Left, ClientRectangle.Bottom - 1, ClientRectangle.Right, ClientRectangle.Bottom - 1);
				a.Graphics.DrawRectangle(pen, ClientRectangle.X, ClientRectangle.Y - 1, ClientRectangle.Width - 1, ClientRectangle.Height - EmbeddedDataReader.GetInt(8));
			}
			return;
		}
		if ((int)Dock == EmbeddedDataReader.GetInt(8))
		{
			captionLabel.Visible = false;
			Rectangle rectangle3 = new Rectangle(ClientRectangle.X, ClientRectangle.Y + 1, ClientRectangle.Width - 1, ClientRectangle.Height);
			using (Brush brush = new SolidBrush(SystemColors.Control))
			{
				a.Graphics.FillRectangle(brush, ClientRectangle);
			}
			using (Brush brush = new SolidBrush(GetBackColor()))
			{
				a.Graphics.FillRectangle(brush, rectangle3);
			}
			using (Pen pen = new Pen(SystemColors.ControlDark))
			{
				a.Graphics.DrawRectangle(pen, ClientRectangle.X, ClientRectangle.Y + 1, ClientRectangle.Width - EmbeddedDataReader.GetInt(4), ClientRectangle.Height - 1);
			}
			a.Graphics.DrawLine(Pens.White, ClientRectangle.X, ClientRectangle.Bottom - 1, ClientRectangle.Width - EmbeddedDataReader.GetInt(4), ClientRectangle.Bottom - 1);
			return;
		}
		if ((int)Dock == EmbeddedDataReader.GetInt(7))
		{
			captionLabel.Visible = false;
			Rectangle rectangle4 = new Rectangle(ClientRectangle.X + EmbeddedDataReader.GetInt(4), ClientRectangle.Y + EmbeddedDataReader.GetInt(4), ClientRectangle.Width - 1, ClientRectangle.Height - 1);
			using (Brush brush = new SolidBrush(SystemColors.Control))
			{
				a.Graphics.FillRectangle(brush, ClientRectangle);
			}
			using (Brush brush = new SolidBrush(GetBackColor()))
			{
				a.Graphics.FillRectangle(brush, rectangle4);
			}
			using (Pen pen = new Pen(SystemColors.ControlDark))
			{
				a.Graphics.DrawRectangle(pen, ClientRectangle.X + 1, ClientRectangle.Y + 1, ClientRectangle.Width - EmbeddedDataReader.GetInt(4), ClientRectangle.Height - EmbeddedDataReader.GetInt(4));
			}
			a.Graphics.DrawLine(Pens.White, ClientRectangle.X + 1, ClientRectangle.Bottom - 1, ClientRectangle.Width - 1, ClientRectangle.Bottom - 1);
			return;
		}
		// Any other Dock value shows the label and fills the whole client area with the back color
		// only.
		captionLabel.Visible = true;
		using (Brush brush = new SolidBrush(GetBackColor()))
		{
			a.Graphics.FillRectangle(brush, ClientRectangle);
		}
	}

	public void SetCaption(string a, Color A_2)
	{
		captionLabel.Text = a;
		captionLabel.ForeColor = A_2;
	}

	private void GroupTabHeader_SizeChanged(object a, EventArgs A_2)
	{
		// Refresh invalidates and repaints at once, so OnPaintBackground recomputes the font and
		// fill for the new size.
		Refresh();
	}

	protected override void Dispose(bool A_1)
	{
		if (A_1 && components != null)
		{
			components.Dispose();
		}
		base.Dispose(A_1);
	}

	/// <summary>
	/// Layout is suspended while the label and the control size are set, so no layout pass runs
	/// until all values are in place.
	/// </summary>
	private void InitializeComponent()
	{
		captionLabel = new Label();
		SuspendLayout();
		captionLabel.Anchor = (AnchorStyles)EmbeddedDataReader.GetInt(27);
		captionLabel.FlatStyle = FlatStyle.Flat;
		captionLabel.Location = new Point(EmbeddedDataReader.GetInt(31), -1);
		captionLabel.Margin = new Padding(0);
		captionLabel.Name = StringLookup.fh(8201);
		captionLabel.Size = new Size(EmbeddedDataReader.GetInt(32), EmbeddedDataReader.GetInt(33));
		captionLabel.TabIndex = 0;
		Controls.Add(captionLabel);
		DoubleBuffered = true;
		Name = StringLookup.fh(8209);
		Size = new Size(EmbeddedDataReader.GetInt(34), EmbeddedDataReader.GetInt(35));
		SizeChanged += GroupTabHeader_SizeChanged;
		ResumeLayout(false);
	}
}
