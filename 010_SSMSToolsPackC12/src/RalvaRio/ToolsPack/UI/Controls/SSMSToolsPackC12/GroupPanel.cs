/*
 * A header strip for a group of tabs that paints its own background, with a layout that depends on
 * which edge it is docked to. The inner area is filled with one effective colour: the custom
 * colour when one is set, otherwise the fallback colour. Callers set that colour, the owning tab
 * item and an active flag through plain getters and setters. A title label keeps its font in step
 * with its height on every background paint. The label is hidden when the strip is docked to the
 * bottom or right.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualStudio.PlatformUI.Shell.Controls;

internal sealed class C12GroupHeaderControl : UserControl
{
	private Color _BackgroundColor = Color.Empty;
	private bool _DockedVertically;
	private GroupControlTabItem _OwnerTab;
	private bool _Active;
	private Color _CustomColor;
	private IContainer components;
	private Label LabelTitle;

	/// <summary>
	/// The user-paint, all-painting-in-WM_PAINT and double-buffer styles route all drawing through
	/// the overridden OnPaintBackground without flicker. ResizeRedraw repaints on any size change.
	/// The dockedVertically flag only changes the top-docked drawing.
	/// </summary>
	public C12GroupHeaderControl( bool dockedVertically )
	{
		InitializeComponent();
		SetStyle( ControlStyles.UserPaint, true );
		SetStyle( ControlStyles.AllPaintingInWmPaint, true );
		SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
		SetStyle( ControlStyles.ResizeRedraw, true );
		_DockedVertically = dockedVertically;
		// Falls back to 10 when the label has no positive height; with the designer size set in
		// InitializeComponent the height is normally 30.
		var labelHeight = LabelTitle.Height > 0 ? LabelTitle.Height : 10;
#pragma warning disable CS0618 // Type or member is obsolete
		LabelTitle.Font = new Font( LabelTitle.Font.Name,
		                            Convert.ToSingle( labelHeight * GlobalConstants.FontToCharSizeRatio ) );
#pragma warning restore CS0618 // Type or member is obsolete
		// Both colours are still Color.Empty at this point, so the label gets Color.Empty here;
		// OnPaintBackground later brings it in line with the effective colour.
		LabelTitle.BackColor = GetEffectiveColor();
	}

	/// <summary>
	/// Refresh invalidates and repaints at once, so the docked-edge geometry is redrawn for the new
	/// size.
	/// </summary>
	private void GroupHeaderControl_SizeChanged( object sender, EventArgs e )
	{
		Refresh();
	}

	private void InitializeComponent()
	{
		LabelTitle = new Label();
		SuspendLayout();
		// 
		// LabelTitle
		// 
		LabelTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		LabelTitle.FlatStyle = FlatStyle.Flat;
		LabelTitle.Location = new Point( 28, -1 );
		LabelTitle.Margin = new Padding( 0 );
		LabelTitle.Name = "LabelTitle";
		LabelTitle.Size = new Size( 29, 30 );
		LabelTitle.TabIndex = 0;
		// 
		// GroupPanel
		// 
		DoubleBuffered = true;
		Controls.Add( LabelTitle );
		Name = "GroupPanel";
		Size = new Size( 31, 32 );
		SizeChanged += GroupHeaderControl_SizeChanged;
		ResumeLayout( false );
	}

	public GroupControlTabItem GetTabItem()
	{
		return _OwnerTab;
	}

	public void SetTabItem( GroupControlTabItem value )
	{
		_OwnerTab = value;
	}

	public bool IsActive()
	{
		return _Active;
	}

	public void SetActive( bool value )
	{
		_Active = value;
	}

	/// <summary>
	/// A custom colour wins whenever it differs from Color.Empty. For example, with no custom
	/// colour and a fallback of blue, the result is blue.
	/// </summary>
	public Color GetEffectiveColor()
	{
		if (GetCustomColor() != Color.Empty)
		{
			return GetCustomColor();
		}

		return _BackgroundColor;
	}

	public void SetFallbackColor( Color value )
	{
		_BackgroundColor = value;
	}

	public Color GetCustomColor()
	{
		return _CustomColor;
	}

	public void SetCustomColor( Color value )
	{
		_CustomColor = value;
	}

	public void SetLabelText( string value, Color textColor )
	{
		LabelTitle.Text = value;
		LabelTitle.ForeColor = textColor;
	}

	protected override void OnPaintBackground( PaintEventArgs e )
	{
		// Unlike the constructor, the height is clamped to at least 10, so a label 4 pixels high
		// still yields 10 times the ratio.
		var baseFontSize = Convert.ToSingle( Math.Max( 10, LabelTitle.Height ) * GlobalConstants.FontToCharSizeRatio );

		// The font is rebuilt only when its unit is not points or its size has drifted, so an
		// unchanged label does not get a new Font on every paint.
		if (LabelTitle.Font.Unit != GraphicsUnit.Point || ( LabelTitle.Font.Unit == GraphicsUnit.Point && LabelTitle.Font.Size != baseFontSize ))
		{
			LabelTitle.Font = new Font( LabelTitle.Font.Name, baseFontSize, GraphicsUnit.Point );
		}

		// The colour is assigned only when it differs, which avoids resetting the label on each
		// repaint.
		if (LabelTitle.BackColor != GetEffectiveColor())
		{
			LabelTitle.BackColor = GetEffectiveColor();
		}

		if (Dock == DockStyle.Top)
		{
			LabelTitle.Visible = true;

			// In the vertical variant the fill spans the full width and no border lines are drawn.
			if (_DockedVertically)
			{
				using (var back1 = new SolidBrush( SystemColors.Control ))
				{
					e.Graphics.FillRectangle( back1, ClientRectangle );
				}

				using (var panelInside = new SolidBrush( GetEffectiveColor() ))
				{
					// The fill starts one pixel above the client area and is 4 pixels shorter. On
					// a height of 32 this covers rows 0 to 26, leaving rows 27 to 31 in the
					// control colour.
					e.Graphics.FillRectangle( panelInside,
					                          new Rectangle( ClientRectangle.X,
					                                         ClientRectangle.Y - 1,
					                                         ClientRectangle.Width,
					                                         ClientRectangle.Height - 4 ) );
				}
			}
			else
			{
				using (var back1 = new SolidBrush( SystemColors.Control ))
				{
					e.Graphics.FillRectangle( back1, ClientRectangle );
				}

				using (var panelInside = new SolidBrush( GetEffectiveColor() ))
				{
					e.Graphics.FillRectangle( panelInside,
					                          new Rectangle( ClientRectangle.X,
					                                         ClientRectangle.Y - 1,
					                                         ClientRectangle.Width - 1,
					                                         ClientRectangle.Height - 4 ) );
				}

				using (var pen1 = new Pen( SystemColors.ControlDark ))
				{
					// A dark line runs along the bottom row, with a dark outline 8 pixels shorter
					// than the client area above it.
					e.Graphics.DrawLine( pen1, ClientRectangle.Left, ClientRectangle.Bottom - 1, ClientRectangle.Right, ClientRectangle.Bottom - 1 );
					e.Graphics.DrawRectangle( pen1,
					                          ClientRectangle.X,
					                          ClientRectangle.Y - 1,
					                          ClientRectangle.Width - 1,
					                          ClientRectangle.Height - 8 );
				}
			}
		}
		else if (Dock == DockStyle.Bottom)
		{
			// Bottom and right docking show only the coloured block and its borders, with no
			// title.
			LabelTitle.Visible = false;

			using (var back1 = new SolidBrush( SystemColors.Control ))
			{
				e.Graphics.FillRectangle( back1, ClientRectangle );
			}

			using (var panelInside = new SolidBrush( GetEffectiveColor() ))
			{
				e.Graphics.FillRectangle( panelInside,
				                          new Rectangle( ClientRectangle.X,
				                                         ClientRectangle.Y + 1,
				                                         ClientRectangle.Width - 1,
				                                         ClientRectangle.Height ) );
			}

			using (var pen1 = new Pen( SystemColors.ControlDark ))
			{
				e.Graphics.DrawRectangle( pen1,
				                          new Rectangle( ClientRectangle.X,
				                                         ClientRectangle.Y + 1,
				                                         ClientRectangle.Width - 4,
				                                         ClientRectangle.Height - 1 ) );
			}

			// A white line along the bottom row is drawn last, on top of the fill and outline.
			e.Graphics.DrawLine( Pens.White,
			                     ClientRectangle.X,
			                     ClientRectangle.Bottom - 1,
			                     ClientRectangle.Width - 4,
			                     ClientRectangle.Bottom - 1 );
		}
		else if (Dock == DockStyle.Right)
		{
			LabelTitle.Visible = false;

			using (var back1 = new SolidBrush( SystemColors.Control ))
			{
				e.Graphics.FillRectangle( back1, ClientRectangle );
			}

			using (var panelInside = new SolidBrush( GetEffectiveColor() ))
			{
				e.Graphics.FillRectangle( panelInside,
				                          new Rectangle( ClientRectangle.X + 4,
				                                         ClientRectangle.Y + 4,
				                                         ClientRectangle.Width - 1,
				                                         ClientRectangle.Height - 1 ) );
			}

			using (var pen1 = new Pen( SystemColors.ControlDark ))
			{
				e.Graphics.DrawRectangle( pen1,
				                          new Rectangle( ClientRectangle.X + 1,
				                                         ClientRectangle.Y + 1,
				                                         ClientRectangle.Width - 4,
				                                         ClientRectangle.Height - 4 ) );
			}

			e.Graphics.DrawLine( Pens.White,
			                     ClientRectangle.X + 1,
			                     ClientRectangle.Bottom - 1,
			                     ClientRectangle.Width - 1,
			                     ClientRectangle.Bottom - 1 );
		}
		else
		{
			// Fill, left and undocked cases paint the whole client area in the effective colour,
			// with no system background and no borders.
			LabelTitle.Visible = true;

			using (var panelInside = new SolidBrush( GetEffectiveColor() ))
			{
				e.Graphics.FillRectangle( panelInside, ClientRectangle );
			}
		}
	}

	protected override void Dispose( bool disposing )
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose( disposing );
	}
}
