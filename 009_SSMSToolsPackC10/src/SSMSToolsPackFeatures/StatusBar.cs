/*
 * A Windows Forms control that paints a colored strip with a caption label, drawing it differently
 * depending on how the control is docked. Callers set a highlight color with SetBackColor, or a
 * fallback with SetDefaultBackColor or ResetDefaultBackColor, and set the caption with SetCaption.
 * ResolveBackColor picks between the two colors each time it is asked. OnPaintBackground redraws
 * the strip, and on every paint it also resizes the label font and syncs the label background to
 * the resolved color. Any size change forces an immediate repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Class containing the code for our "Status Bar" feature.
/// </summary>
internal sealed class PageBackdrop : System.Windows.Forms.UserControl
{
    /// <summary>
    /// Fallback color, used only while backColor is Color.Empty; it stays Empty until a default is
    /// set.
    /// </summary>
    private Color defaultBackColor = Color.Empty;
    /// <summary>
    /// Highlight color; Color.Empty means "not set" and defers to defaultBackColor.
    /// </summary>
    private Color backColor = Color.Empty;
    private IContainer components;
    private Label statusLabel;

    /// <summary>
    /// Constructor.
    /// </summary>
    public PageBackdrop()

    {
        // Must run first, because it creates statusLabel, which every later line dereferences.
        this.InitializeComponent();

        this.SetStyle((ControlStyles)ResourceTables.IntAt(4), true);
        this.SetStyle((ControlStyles)ResourceTables.IntAt(15), true);
        this.SetStyle((ControlStyles)ResourceTables.IntAt(16), true);
        this.SetStyle((ControlStyles)ResourceTables.IntAt(14), true);

        // A height of zero or less falls back to 16, giving a 14-point font (16 × 0.875).
        int lo = this.statusLabel.Height;
        if (lo <= 0)

        {
            lo = 16;
        }
        // With the 24-pixel label height set in InitializeComponent, this gives 21 points; the
        // first paint then replaces it with 22.5.
        this.statusLabel.Font = new System.Drawing.Font(this.statusLabel.Font.Name, Convert.ToSingle(lo * 0.875F));
        this.statusLabel.BackColor = this.ResolveBackColor();
    }

    /// <summary>
    /// Gets the color the status bar is painted with.
    /// </summary>
    public Color ResolveBackColor()

    {
        // Prefers the highlight color and otherwise returns the default, so clearing the highlight
        // to Color.Empty restores the default.
        Color qa = ((this.GetBackColor() != Color.Empty)?
            this.GetBackColor() :
            this.defaultBackColor);

        return (qa);
    }

    /// <summary>
    /// Sets the default status bar color.
    /// </summary>
    public void SetDefaultBackColor(Color a)

    {
        this.defaultBackColor = a;
    }

    /// <summary>
    /// Gets the current status bar highlight color.
    /// </summary>
    public Color GetBackColor()

    {
        return (this.backColor);
    }

    /// <summary>
    /// Sets the current status bar highlight color.
    /// </summary>
    public void SetBackColor(Color a)

    {
        this.backColor = a;
    }

    /// <summary>
    /// Method to OnPaintBackground.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs a)
    {
        // The label height is floored at 16 before scaling, so a 24-pixel label yields 22.5 points
        // and any shorter label yields 15.
        float size = Convert.ToSingle((Math.Max((int)16, (int)this.statusLabel.Height) * 0.9375));

        // Rebuilds the font only when its unit or size differs, so repeated paints with an
        // unchanged height create no new Font objects.
        if (this.statusLabel.Font.Unit != GraphicsUnit.Point ||
            ((this.statusLabel.Font.Unit == GraphicsUnit.Point) && (this.statusLabel.Font.Size != size)))

        {
            this.statusLabel.Font = new Font(this.statusLabel.Font.Name, size, GraphicsUnit.Point);
        }

        // Keeps the label matching the strip after SetBackColor or SetDefaultBackColor, which only
        // store the value and trigger no repaint.
        if (this.statusLabel.BackColor != this.ResolveBackColor())

        {
            this.statusLabel.BackColor = this.ResolveBackColor();
        }

        if (this.Dock == DockStyle.Top)

        {
            this.statusLabel.Visible = true;

            // For a 620×25 client this is (0, -1, 619, 22), which leaves a band of Control color
            // at the bottom for the divider line.
            Rectangle StatusColorRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 3);

            using (var StatusControlSb = new SolidBrush(SystemColors.Control))
            using (var StatusColorSb = new SolidBrush(this.ResolveBackColor()))
            using (var StatusOutlinePn = new Pen(SystemColors.ControlDark))

            {
                // The whole area is first filled with the system Control color, so any pixels the
                // colored rectangle misses show as plain background.
                a.Graphics.FillRectangle(StatusControlSb, this.ClientRectangle);
                a.Graphics.FillRectangle(StatusColorSb, StatusColorRectangle);
                a.Graphics.DrawLine(StatusOutlinePn, this.ClientRectangle.Left, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Right, this.ClientRectangle.Bottom - 1);

                a.Graphics.DrawRectangle(StatusOutlinePn, this.ClientRectangle.X,
                    this.ClientRectangle.Y - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 4);
            }
        }
        else if (this.Dock == DockStyle.Right)

        {
            this.statusLabel.Visible = false;

            // Shifted down one pixel but kept at full height, so the bottom row falls outside the
            // client area and is clipped.
            Rectangle StatusColorRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Height);

            using (var StatusControlSb = new SolidBrush(SystemColors.Control))
            using (var StatusColorSb = new SolidBrush(this.ResolveBackColor()))
            using (var StatusOutlinePn = new Pen(SystemColors.ControlDark))

            {
                a.Graphics.FillRectangle(StatusControlSb, this.ClientRectangle);
                a.Graphics.FillRectangle(StatusColorSb, StatusColorRectangle);

                a.Graphics.DrawRectangle(StatusOutlinePn, this.ClientRectangle.X,
                    this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 1);
            }

            // Drawn after the brushes are disposed; Pens.White is a shared system pen and needs no
            // disposal.
            a.Graphics.DrawLine(System.Drawing.Pens.White, this.ClientRectangle.X, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Width - 3, this.ClientRectangle.Bottom - 1);
        }
        else if (this.Dock == DockStyle.Fill)

        {
            this.statusLabel.Visible = false;

            // Inset by 3 pixels at the top and left only, so the right and bottom edges of the
            // fill run past the client area.
            Rectangle StatusColorRectangle = new Rectangle(this.ClientRectangle.X + 3, this.ClientRectangle.Y + 3, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);

            using (var StatusControlSb = new SolidBrush(SystemColors.Control))
            using (var StatusColorSb = new SolidBrush(this.ResolveBackColor()))
            using (var StatusOutlinePn = new Pen(SystemColors.ControlDark))

            {
                a.Graphics.FillRectangle(StatusControlSb, this.ClientRectangle);
                a.Graphics.FillRectangle(StatusColorSb, StatusColorRectangle);

                a.Graphics.DrawRectangle(StatusOutlinePn, this.ClientRectangle.X + 1,
                    this.ClientRectangle.Y + 1, this.ClientRectangle.Width - 3, this.ClientRectangle.Height - 3);
            }

            a.Graphics.DrawLine(System.Drawing.Pens.White, this.ClientRectangle.X + 1, this.ClientRectangle.Bottom - 1, this.ClientRectangle.Width - 1, this.ClientRectangle.Bottom - 1);
        }
        else

        {
            // Any other dock value, including None, paints one flat fill with no outline.
            this.statusLabel.Visible = true;

            using (var StatusColorSb = new SolidBrush(this.ResolveBackColor()))

            {
                a.Graphics.FillRectangle(StatusColorSb, this.ClientRectangle);
            }
        }
    }

    /// <summary>
    /// Method to Reset.
    /// </summary>
    public void ResetDefaultBackColor()

    {
        // Resets only the fallback; a highlight color set with SetBackColor still takes
        // precedence.
        this.SetDefaultBackColor(SystemColors.Control);
    }

    /// <summary>
    /// Method to SetText.
    /// </summary>
    public void SetCaption(String a, Color b)

    {
        // Text and color take effect through the label's own painting; nothing here redraws the
        // strip.
        this.statusLabel.Text = a;
        this.statusLabel.ForeColor = b;
    }

    /// <summary>
    /// Method to OnSizeChanged.
    /// </summary>
    private void HandleSizeChanged(object a, EventArgs b)

    {
        // Refresh paints synchronously, so the font is recomputed for the new size at once rather
        // than on a later invalidation.
        this.Refresh();
    }

    /// <summary>
    /// Method for DISPOSAL.
    /// </summary>
    protected override void Dispose(bool a)

    {
        // Managed children are released only on an explicit dispose, not when a is false.
        if (a && (this.components != null))

        {
            this.components.Dispose();
        }

        base.Dispose(a);
    }

    /// <summary>
    /// Method for COMPONENT INITIALIZATIONS.
    /// </summary>
    private void InitializeComponent()

    {
        this.statusLabel = new Label();
        base.SuspendLayout();
        this.statusLabel.Name = "m_statusLabel";
        this.SizeChanged += new EventHandler(this.HandleSizeChanged);
        this.statusLabel.FlatStyle = FlatStyle.Flat;
        this.statusLabel.Anchor = (AnchorStyles)ResourceTables.IntAt(20);
        this.DoubleBuffered = true;
        this.Controls.Add(this.statusLabel);
        base.ResumeLayout(false);
        this.statusLabel.Size = new Size(24, 24);
        this.Name = "StatusBar";
        this.Size = new Size(620, 25);
        this.statusLabel.Location = new Point(20, -1);
        this.statusLabel.Margin = new Padding(0);
        this.statusLabel.TabIndex = 1;
    }
}
