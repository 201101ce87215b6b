/*
 * Builds a right-click menu of fixed-size items with icons, for picking a color and a docking side
 * for a colored strip tied to one server name. The constructor creates the items and then calls
 * SetServerName. SetServerName finds the name's position in WindowColoringSettings.a().ServerName
 * and draws the item icons from the color stored at that position. The side items write a
 * DockStyle number into StripDock, and the "None" item writes a picked color into StripColor; both
 * then save the settings and run the refresh callback passed to the constructor. The "Choose
 * Color" and "Gray" items change the accent color of the control the menu was opened on.
 */
#pragma warning disable 1591

using SSMSToolsPackFeatures.WindowColoring;

internal sealed class WindowColoringMenu : System.Windows.Forms.ContextMenuStrip
{
    private System.Windows.Forms.ToolStripMenuItem NoneToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ChoseColorToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem grayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem redGrayToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem colorToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem leftToRightToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem rightToLeftToolStripMenuItem;
    /// <summary>
    /// Position of the current server name in the settings lists. At -1 (not found), the side
    /// items, the "None" item and UpdateImages do nothing.
    /// </summary>
    private int serverPos = -1;
    public delegate void RefreshHandler();
    /// <summary>
    /// Runs after each settings save and after the "Gray" item resets the accent color.
    /// </summary>
    private RefreshHandler ChangeColor;

    public WindowColoringMenu(RefreshHandler changeColorDelegate, string name)
    {
        this.ChangeColor = changeColorDelegate;
        this.NoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("None");
        this.NoneToolStripMenuItem.AutoSize = false;
        // Each item gets a fixed size scaled from the default font size. For a size of 8.25, 7.5 ×
        // 8.25 = 61.875 and 4 × 8.25 = 33, so the casts give 61 × 33 pixels.
        this.NoneToolStripMenuItem.Size = new System.Drawing.Size((int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size)), (int)((4F * System.Windows.Forms.Control.DefaultFont.Size)));
        this.NoneToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        this.NoneToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.NoneToolStripMenuItem.Image = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmapB();
        this.NoneToolStripMenuItem.Click += new System.EventHandler(this.ColorToolStripMenuItem_Click);
        this.ChoseColorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Choose Color");
        this.ChoseColorToolStripMenuItem.AutoSize = false;
        this.ChoseColorToolStripMenuItem.Size = new System.Drawing.Size((int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size)), (int)((4F * System.Windows.Forms.Control.DefaultFont.Size)));
        this.ChoseColorToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        this.ChoseColorToolStripMenuItem.Image = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmapB();
        this.ChoseColorToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.ChoseColorToolStripMenuItem.Click += new System.EventHandler(this.CustomColorToolStripMenuItem_Click);
        this.grayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Gray");
        this.grayToolStripMenuItem.AutoSize = false;
        this.grayToolStripMenuItem.Size = new System.Drawing.Size((int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size)), (int)((4F * System.Windows.Forms.Control.DefaultFont.Size)));
        this.grayToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        this.grayToolStripMenuItem.Image = global::SSMSToolsPackFeatures.Properties.Resources.GetBitmapB();
        this.grayToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.grayToolStripMenuItem.Click += new System.EventHandler(this.ResetColorToolStripMenuItem_Click);
        this.redGrayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Red Gray");
        this.redGrayToolStripMenuItem.AutoSize = false;
        this.redGrayToolStripMenuItem.Size = new System.Drawing.Size((int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size)), (int)((4F * System.Windows.Forms.Control.DefaultFont.Size)));
        this.redGrayToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        this.redGrayToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.redGrayToolStripMenuItem.Click += new System.EventHandler(this.TopToolStripMenuItem_Click);
        this.colorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Color");
        this.colorToolStripMenuItem.AutoSize = false;
        this.colorToolStripMenuItem.Size = new System.Drawing.Size((int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size)), (int)((4F * System.Windows.Forms.Control.DefaultFont.Size)));
        this.colorToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        this.colorToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.colorToolStripMenuItem.Click += new System.EventHandler(this.BottomToolStripMenuItem_Click);
        this.leftToRightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Left to Right");
        this.leftToRightToolStripMenuItem.AutoSize = false;
        this.leftToRightToolStripMenuItem.Size = new System.Drawing.Size((int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size)), (int)((4F * System.Windows.Forms.Control.DefaultFont.Size)));
        this.leftToRightToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        this.leftToRightToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.leftToRightToolStripMenuItem.Click += new System.EventHandler(this.LeftToolStripMenuItem_Click);
        this.rightToLeftToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem("Right to Left");
        this.rightToLeftToolStripMenuItem.AutoSize = false;
        this.rightToLeftToolStripMenuItem.Size = new System.Drawing.Size((int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size)), (int)((4F * System.Windows.Forms.Control.DefaultFont.Size)));
        this.rightToLeftToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
        this.rightToLeftToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.rightToLeftToolStripMenuItem.Click += new System.EventHandler(this.RightToolStripMenuItem_Click);
        // Must run after every item above is created, because UpdateImages assigns their Image
        // properties.
        this.SetServerName(name);
        this.Items.Add(this.NoneToolStripMenuItem);
        this.Items.Add(this.ChoseColorToolStripMenuItem);
        this.Items.Add(this.grayToolStripMenuItem);
        this.Items.Add(this.redGrayToolStripMenuItem);
        this.Items.Add(this.colorToolStripMenuItem);
        this.Items.Add(this.leftToRightToolStripMenuItem);
        this.Items.Add(this.rightToLeftToolStripMenuItem);
        this.AutoSize = false;
        // Uses the same width scale as the items; for an 8.25 font the height is 3 × 8.25 = 24.75,
        // which truncates to 24.
        this.Width = (int)((7.5F * System.Windows.Forms.Control.DefaultFont.Size));
        this.Height = (int)((3F * System.Windows.Forms.Control.DefaultFont.Size));
    }


    /// <summary>
    /// Can be called again later to point the menu at another server. It recomputes serverPos and
    /// redraws the icons from that server's stored color.
    /// </summary>
    public void SetServerName(string serverName)
    {
        this.serverPos = SSMSToolsPackFeatures.WindowColoring.WindowColoringSettings.a().ServerName.IndexOf(serverName);
        UpdateImages();
    }

    private void BottomToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        DockStyleUpdate(System.Windows.Forms.DockStyle.Bottom);
    }

    private void TopToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        DockStyleUpdate(System.Windows.Forms.DockStyle.Top);
    }

    private void LeftToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        DockStyleUpdate(System.Windows.Forms.DockStyle.Left);
    }

    private void RightToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        DockStyleUpdate(System.Windows.Forms.DockStyle.Right);
    }

    /// <summary>
    /// Shared by the four side items. The stored value is the enum's integer as text: Top gives
    /// "1", Bottom "2", Left "3" and Right "4".
    /// </summary>
    void DockStyleUpdate(System.Windows.Forms.DockStyle dockStyle)
    {
        if (this.serverPos < 0)
            return;
        // StripDock is indexed with the position found in ServerName, so the code relies on the
        // two lists matching entry for entry.
        WindowColoringSettings.a().StripDock[this.serverPos] = ((int)dockStyle).ToString();
        Save();
    }

    /// <summary>
    /// Writes the settings first, then runs the callback, so whatever the callback refreshes
    /// happens after the save.
    /// </summary>
    private void Save()
    {
        WindowColoringSettings.a().Save();
        ChangeColor();
    }

    // Display color dialog box 
    private void ColorToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        // Returns before any dialog is shown when the server is unknown, since there is no slot to
        // store a color in.
        if (this.serverPos < 0)
            return;
        using (System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog())
        {
            colorDialog.AnyColor = true;
            colorDialog.SolidColorOnly = false;
            colorDialog.FullOpen = true;
            colorDialog.AllowFullOpen = true;
            colorDialog.AnyColor = true;
            // Seeds the dialog with the stored color. The stored text is parsed as a decimal ARGB
            // integer, the same form that ToArgb().ToString() writes below.
            colorDialog.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(WindowColoringSettings.a().StripColor[serverPos]));
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            // Cancelling the dialog returns above, so nothing is stored and the icons stay as they
            // were.
            WindowColoringSettings.a().StripColor[serverPos] = colorDialog.Color.ToArgb().ToString();
            Save();
            (SourceControl as GroupHeaderControl).SetAccentColor(System.Drawing.Color.Empty);
            // After the save, the accent on the control that opened the menu (SourceControl) is
            // cleared to Color.Empty, and that control is repainted.
            SourceControl.Refresh();
        }
        UpdateImages();
    }

    /// <summary>
    /// Applies a picked color only as the accent color of the opening control. Unlike the "None"
    /// item, it writes nothing to the settings and does not run the callback.
    /// </summary>
    private void CustomColorToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        using (System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog())
        {
            colorDialog.AllowFullOpen = true;
            colorDialog.FullOpen = true;
            colorDialog.SolidColorOnly = false;
            colorDialog.AnyColor = true;
            // For an unknown server, the dialog opens with its default color instead of a stored
            // one.
            if (serverPos >= 0)
                colorDialog.Color = System.Drawing.Color.FromArgb(System.Convert.ToInt32(WindowColoringSettings.a().StripColor[serverPos]));
            if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;
            (SourceControl as GroupHeaderControl).SetAccentColor(colorDialog.Color);
            SourceControl.Refresh();
        }
        // Redraws the icons from the stored color, which this handler does not change.
        UpdateImages();
    }

    /// <summary>
    /// Clears the accent color of the opening control and runs the callback without touching the
    /// stored settings.
    /// </summary>
    private void ResetColorToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
        (SourceControl as GroupHeaderControl).SetAccentColor(System.Drawing.Color.Empty);
        SourceControl.Refresh();
        ChangeColor();
        UpdateImages();
    }

    /// <summary>
    /// Draws a 39 × 39 icon: a white square with a black outline and a band of the given color
    /// across the top. The band is 37 pixels wide and 30 high, starting at (1, 1) inside the
    /// outline, which leaves the lower rows white.
    /// </summary>
    private System.Drawing.Bitmap MakeColorImg(System.Drawing.Color c)
    {
        // Sets up an image object to be displayed.
        System.Drawing.Bitmap image = new System.Drawing.Bitmap(39, 39);
        using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(image))
        {
            g.FillRectangle(System.Drawing.Brushes.White, 0, 0, image.Width - 1, image.Height - 1);
            g.DrawRectangle(System.Drawing.Pens.Black, 0, 0, image.Width - 1, image.Height - 1);
            using (System.Drawing.Brush b = new System.Drawing.SolidBrush(c))
            {
                g.FillRectangle(b, 1, 1, image.Width - 2, 30);
            }
        }
        return image;
    }

    /// <summary>
    /// Turns one top-band icon into four, rotating copies so that each item's band lies on the side
    /// that item docks to.
    /// </summary>
    private void UpdateImages()
    {
        System.Drawing.Bitmap bm = null;
        System.Drawing.Bitmap g = null;
        // With no known server there is no stored color, so the four side items keep no image.
        if (serverPos < 0)
            return;
        System.Drawing.Color FromImg = System.Drawing.Color.FromArgb(System.Convert.ToInt32(WindowColoringSettings.a().StripColor[serverPos]));

        bm = MakeColorImg(FromImg);
        // This is the unrotated clone, with the band on top, for the item that docks Top.
        redGrayToolStripMenuItem.Image = (bm.Clone() as System.Drawing.Bitmap);
        g = bm.Clone() as System.Drawing.Bitmap;
        // Turned 180 degrees, the band sits at the bottom, matching the Bottom dock of
        // colorToolStripMenuItem.
        g.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
        colorToolStripMenuItem.Image = g;
        g = bm.Clone() as System.Drawing.Bitmap;
        // A 270-degree clockwise turn moves the top band to the left edge, for the Left dock item.
        g.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
        leftToRightToolStripMenuItem.Image = g;
        g = bm.Clone() as System.Drawing.Bitmap;
        // A 90-degree clockwise turn moves the band to the right edge, for the Right dock item.
        g.RotateFlip(System.Drawing.RotateFlipType.Rotate90FlipNone);
        rightToLeftToolStripMenuItem.Image = g;
        // Each item received its own clone, so disposing the source bitmap here leaves the
        // displayed images intact.
        bm.Dispose();
    }

    private void InitializeComponent()
    {
        this.SuspendLayout();
        this.ResumeLayout(false);
    }
}
