/*
 * Draws a coloured header strip for a group tab, with a title label, whose shape depends on how
 * the control is docked. Callers store a tab, a selection flag, an accent colour and a fallback
 * colour through the get/set pairs. GetBackColor resolves which colour is used. OnPaintBackground
 * reads that colour on every paint, also keeping the label's font and back colour in step with it.
 * Setters do not invalidate, so new colours appear on the next paint, which a resize triggers
 * through the SizeChanged handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Header control painted above a group tab.
/// </summary>
internal sealed partial class GroupHeaderControl : UserControl
{
    /// <summary>
    /// Back color used when no accent color is set.
    /// </summary>
    private Color _itemsColor = Color.Empty;

    /// <summary>
    /// <code>true</code> to paint the header without its border when docked on top.
    /// </summary>
    private bool _topStatus;

    /// <summary>
    /// Corresponding <see cref="Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem" />.
    /// </summary>
    private Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem _owner;

    /// <summary>
    /// Selection state of the header.
    /// </summary>
    private bool _isSelected;

    /// <summary>
    /// Accent color of the header.
    /// </summary>
    private Color _statusColor = Color.Empty;

    /// <summary>
    /// Get the selected tab.
    /// </summary>
    /// <returns>Element <see cref="_owner" />.</returns>
    public Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem GetSelectedTab()
    {
        return _owner;
    }

    /// <summary>
    /// Set the selected tab.
    /// </summary>
    /// <param name="owner">Tab <see cref="Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem" />.</param>
    public void SetSelectedTab(Microsoft.VisualStudio.PlatformUI.Shell.Controls.GroupControlTabItem owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// A stored flag only; nothing in this class's painting reads it.
    /// </summary>
    public bool IsSelected()
    {
        return _isSelected;
    }

    public void SetSelected(bool isSelected)
    {
        _isSelected = isSelected;
    }

    public GroupHeaderControl(bool topStatus)
    {
        // Must run first, because it creates _controlLabel, which the following lines read.
        InitializeComponent();
        _topStatus = topStatus;
        // With UserPaint and AllPaintingInWmPaint, the control paints itself, and background and
        // foreground painting both happen during WM_PAINT, where OnPaintBackground below does all
        // the drawing.
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.UserPaint, true);

        // The designer sets the label height to 21, so the font size is 21 * 0.65 = 13.65 in the
        // font's default unit. A non-positive height falls back to 10, giving 6.5.
        int fontSize = _controlLabel.Height;
        if (fontSize <= 0)
            fontSize = 10;

        _controlLabel.Font = new Font(_controlLabel.Font.Name, Convert.ToSingle((fontSize * 0.65)));

        _controlLabel.BackColor = GetBackColor();
    }

    /// <summary>
    /// Uses the accent colour when one is set, and otherwise the fallback colour, which starts as
    /// Color.Empty until SetFallbackColor is called.
    /// </summary>
    public Color GetBackColor()
    {
        return GetAccentColor() != Color.Empty ? GetAccentColor() : _itemsColor;
    }

    public void SetFallbackColor(Color statusColor)
    {
        _itemsColor = statusColor;
    }

    public Color GetAccentColor()
    {
        return _statusColor;
    }

    public void SetAccentColor(Color statusColor)
    {
        _statusColor = statusColor;
    }

    protected override
        void OnPaintBackground(PaintEventArgs e)
    {
        // Rebuilds the font in pixel units, sized from the label height with a floor of 10. A
        // 21-pixel label gives 13.65 px. The constructor's font is not in pixels, so the first
        // paint always replaces it.
        float fontSize = Convert.ToSingle(Math.Max(10, _controlLabel.Height) * 0.65);

        if (_controlLabel.Font.Unit != GraphicsUnit.Pixel ||
            (_controlLabel.Font.Unit == GraphicsUnit.Pixel && _controlLabel.Font.Size != fontSize))
            _controlLabel.Font = new Font(_controlLabel.Font.Name, fontSize, GraphicsUnit.Pixel);

        // Keeps the label's back colour matching the strip, so it does not show as a different
        // patch after the colours change.
        if (_controlLabel.BackColor != GetBackColor())
            _controlLabel.BackColor = GetBackColor();

        if (Dock == DockStyle.Top)
        {
            _controlLabel.Visible = true;

            // Both top variants first fill the whole client area with the system control colour,
            // then fill the coloured area shifted up one pixel and two pixels shorter. Only the
            // non-top-status variant also draws borders.
            if (_topStatus)
            {
                Rectangle painArea = new Rectangle(ClientRectangle.X, ClientRectangle.Y - 1,
                    ClientRectangle.Width, ClientRectangle.Height - 2);

                using (Brush b = new SolidBrush(SystemColors.Control))
                    e.Graphics.FillRectangle(b, ClientRectangle);

                using (Brush b = new SolidBrush(GetBackColor()))
                    e.Graphics.FillRectangle(b, painArea);
            }
            else
            {
                Rectangle painArea = new Rectangle(ClientRectangle.X, ClientRectangle.Y - 1,
                    ClientRectangle.Width - 1, ClientRectangle.Height - 2);

                using (Brush b = new SolidBrush(SystemColors.Control))
                    e.Graphics.FillRectangle(b, ClientRectangle);

                using (Brush b = new SolidBrush(GetBackColor()))
                    e.Graphics.FillRectangle(b, painArea);

                using (Pen p = new Pen(SystemColors.ControlDark))
                {
                    // Draws a dark line along the bottom pixel row. The rectangle drawn next is 8
                    // pixels shorter than the client area; for a 23-pixel height, it spans y = -1
                    // to 13.
                    e.Graphics.DrawLine(p, ClientRectangle.Left, ClientRectangle.Bottom - 1,
                        ClientRectangle.Right, ClientRectangle.Bottom - 1);
                    e.Graphics.DrawRectangle(p, ClientRectangle.X, ClientRectangle.Y - 1,
                        ClientRectangle.Width - 1, ClientRectangle.Height - 8);
                }
            }
        }
        else if (Dock == DockStyle.Bottom)
        {
            // The title is hidden when the control is docked at the bottom or fills its parent;
            // only the coloured body and its borders are drawn.
            _controlLabel.Visible = false;

            Rectangle paintArea = new Rectangle(ClientRectangle.X, ClientRectangle.Y + 1,
                ClientRectangle.Width - 1, ClientRectangle.Height);

            using (Brush brush = new SolidBrush(SystemColors.Control))
                e.Graphics.FillRectangle(brush, ClientRectangle);

            using (Brush brush = new SolidBrush(GetBackColor()))
                e.Graphics.FillRectangle(brush, paintArea);

            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawRectangle(pen, ClientRectangle.X, ClientRectangle.Y + 1,
                    ClientRectangle.Width - 2, ClientRectangle.Height - 1);

            // A white line along the bottom pixel row, drawn over the lower edge of the dark
            // rectangle.
            e.Graphics.DrawLine(Pens.White, ClientRectangle.X, ClientRectangle.Bottom - 1,
                ClientRectangle.Width - 2, ClientRectangle.Bottom - 1);
        }
        else if (Dock == DockStyle.Fill)
        {
            _controlLabel.Visible = false;

            Rectangle paintArea = new Rectangle(ClientRectangle.X + 2, ClientRectangle.Y + 2,
                ClientRectangle.Width - 1, ClientRectangle.Height - 1);

            using (Brush brush = new SolidBrush(SystemColors.Control))
                e.Graphics.FillRectangle(brush, ClientRectangle);

            using (Brush brush = new SolidBrush(GetBackColor()))
                e.Graphics.FillRectangle(brush, paintArea);

            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawRectangle(pen, ClientRectangle.X + 1, ClientRectangle.Y + 1,
                    ClientRectangle.Width - 2, ClientRectangle.Height - 2);

            e.Graphics.DrawLine(Pens.White, ClientRectangle.X + 1, ClientRectangle.Bottom - 1,
                ClientRectangle.Width - 1, ClientRectangle.Bottom - 1);
        }
        else
        {
            // Any other dock style shows the label and fills the whole client area with the
            // resolved colour, with no border.
            _controlLabel.Visible = true;
            using (Brush brush = new SolidBrush(GetBackColor()))
                e.Graphics.FillRectangle(brush, ClientRectangle);
        }
    }

    /// <summary>
    /// Sets only the label's text and colour; the font and back colour are set during painting.
    /// </summary>
    public void SetTitle(string value, Color colour)
    {
        _controlLabel.Text = value;
        _controlLabel.ForeColor = colour;
    }

    private void IDEaaStatusControl_SizeChanged(object sender, EventArgs e)
    {
        // Forces an immediate repaint, so the layout for the current dock style is redrawn at the
        // new size.
        Refresh();
    }

}
