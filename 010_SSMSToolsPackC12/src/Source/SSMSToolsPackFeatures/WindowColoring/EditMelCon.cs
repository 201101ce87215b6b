/*
 * Builds a context menu for a colored window-header strip. It lets the user store a per-server
 * strip color, apply a color to the header control alone, clear that color, and dock the strip to
 * any of four sides. The server's position in the shared settings keys the StripColor and
 * StripDock entries. Changes to those entries are saved, and then the refresh callback runs. Each
 * dock item shows a bitmap drawn in the stored color, rotated toward its side.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.WindowColoring;

internal sealed class WindowColorMenu : ContextMenuStrip
{
    public delegate void RefreshCallback();

    private ToolStripMenuItem chooseColorMenuItem;
    private ToolStripMenuItem customColorMenuItem;
    private ToolStripMenuItem resetColorMenuItem;
    private ToolStripMenuItem dockTopMenuItem;
    private ToolStripMenuItem dockBottomMenuItem;
    private ToolStripMenuItem dockLeftMenuItem;
    private ToolStripMenuItem dockRightMenuItem;
    /// <summary>
    /// Stays -1 when the server name is not found; color persistence, docking and icon updates then
    /// do nothing.
    /// </summary>
    private int serverIndex = -1;
    private RefreshCallback refreshCallback;

    public WindowColorMenu(RefreshCallback refreshCallback, string serverName)
    {
        this.refreshCallback = refreshCallback;
        InitializeComponent();
        // Must follow InitializeComponent, because updateMenuColors assigns images to the dock
        // items created there.
        FindServerIndex(serverName);
    }

    private void InitializeComponent()
    {
        this.AutoSize = false;
        this.Width = 37;
        this.Height = 38;

        chooseColorMenuItem = new ToolStripMenuItem(StringTable.fi(6597));
        chooseColorMenuItem.AutoSize = false;
        chooseColorMenuItem.Size = new Size(37, 39);
        chooseColorMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        chooseColorMenuItem.Image = Resources.GetBitmap01();
        chooseColorMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
        chooseColorMenuItem.Click += new EventHandler(this.chooseStripColor);

        customColorMenuItem = new ToolStripMenuItem(StringTable.fi(6262));
        customColorMenuItem.AutoSize = false;
        customColorMenuItem.Size = new Size(37, 39);
        customColorMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        customColorMenuItem.Image = Resources.GetBitmap01();
        customColorMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
        customColorMenuItem.Click += new EventHandler(this.defaultStripColor);

        resetColorMenuItem = new ToolStripMenuItem(StringTable.fi(6166));
        resetColorMenuItem.AutoSize = false;
        resetColorMenuItem.Size = new Size(37, 39);
        resetColorMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        resetColorMenuItem.Image = Resources.GetBitmap01();
        resetColorMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
        resetColorMenuItem.Click += new EventHandler(this.resetStripColor);

        dockTopMenuItem = new ToolStripMenuItem(StringTable.fi(6194));
        dockTopMenuItem.AutoSize = false;
        dockTopMenuItem.Size = new Size(37, 39);
        dockTopMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockTopMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
        dockTopMenuItem.Click += new EventHandler(this.dockUp);

        dockBottomMenuItem = new ToolStripMenuItem(StringTable.fi(6190));
        dockBottomMenuItem.AutoSize = false;
        dockBottomMenuItem.Size = new Size(37, 39);
        dockBottomMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockBottomMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
        dockBottomMenuItem.Click += new EventHandler(this.dockDown);

        dockLeftMenuItem = new ToolStripMenuItem(StringTable.fi(6615));
        dockLeftMenuItem.AutoSize = false;
        dockLeftMenuItem.Size = new Size(37, 39);
        dockLeftMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockLeftMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
        dockLeftMenuItem.Click += new EventHandler(this.dockLeft);

        dockRightMenuItem = new ToolStripMenuItem(StringTable.fi(6157));
        dockRightMenuItem.AutoSize = false;
        dockRightMenuItem.Size = new Size(37, 39);
        dockRightMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
        dockRightMenuItem.ImageAlign = ContentAlignment.MiddleCenter;
        dockRightMenuItem.Click += new EventHandler(this.dockRight);

        this.Items.Add(chooseColorMenuItem);
        this.Items.Add(customColorMenuItem);
        this.Items.Add(resetColorMenuItem);
        this.Items.Add(dockTopMenuItem);
        this.Items.Add(dockBottomMenuItem);
        this.Items.Add(dockLeftMenuItem);
        this.Items.Add(dockRightMenuItem);
    }

    public void FindServerIndex(string serverName)
    {
        // The result is used directly as the index into StripColor and StripDock.
        serverIndex = WindowColoringSettings.a().ServerName.IndexOf(serverName);
        this.updateMenuColors();
    }

    private void dockLeft(object sender, EventArgs e)
    {
        this.setPosition(DockStyle.Left);
    }

    private void dockDown(object sender, EventArgs e)
    {
        this.setPosition(DockStyle.Bottom);
    }

    private void dockRight(object sender, EventArgs e)
    {
        this.setPosition(DockStyle.Right);
    }

    private void dockUp(object sender, EventArgs e)
    {
        this.setPosition(DockStyle.Top);
    }

    private void setPosition(DockStyle dockStyle)
    {
        if (serverIndex < 0) return;
        // Stores the enum's numeric value as text, so DockStyle.Left is saved as "3".
        WindowColoringSettings.a().StripDock[serverIndex] = ((int)dockStyle).ToString();
        this.updateStripDock();
    }

    private void updateStripDock()
    {
        // Persists the shared settings before asking the owner to redraw.
        WindowColoringSettings.a().Save();
        refreshCallback.Invoke();
    }

    private void chooseStripColor(object sender, EventArgs e)
    {
        if (serverIndex < 0) return;
        using (ColorDialog colorDialog = new ColorDialog())
        {
            colorDialog.AllowFullOpen = true;
            // Stored colors are the decimal text of an ARGB integer, and Convert.ToInt32 throws if
            // that text is not numeric.
            colorDialog.Color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.a().StripColor[serverIndex]));
            colorDialog.SolidColorOnly = false;
            colorDialog.FullOpen = true;
            colorDialog.AnyColor = true;
            if (colorDialog.ShowDialog() != DialogResult.OK) return;
            // For example, opaque red gives ToArgb() -65536, which is stored as "-65536".
            WindowColoringSettings.a().StripColor[serverIndex] = colorDialog.Color.ToArgb().ToString();
            // After saving, clears the header's own color so the newly stored one shows.
            this.updateStripDock();
            (SourceControl as C12GroupHeaderControl).SetCustomColor(Color.Empty);
            SourceControl.Refresh();
        }
        this.updateMenuColors();
    }

    private void defaultStripColor(object sender, EventArgs e)
    {
        using (ColorDialog colorDialog = new ColorDialog())
        {
            colorDialog.AllowFullOpen = true;
            // Without a server index the dialog opens at its default color; the chosen color still
            // applies because it is never saved.
            if (serverIndex >= 0)
                colorDialog.Color = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.a().StripColor[serverIndex]));
            colorDialog.SolidColorOnly = false;
            colorDialog.FullOpen = true;
            colorDialog.AnyColor = true;
            // The chosen color goes only to the header control, not to the settings.
            if (colorDialog.ShowDialog() != DialogResult.OK) return;
            (SourceControl as C12GroupHeaderControl).SetCustomColor(colorDialog.Color);
            SourceControl.Refresh();
        }
        this.updateMenuColors();
    }

    private void resetStripColor(object sender, EventArgs e)
    {
        (SourceControl as C12GroupHeaderControl).SetCustomColor(Color.Empty);
        SourceControl.Refresh();
        // Calls the callback without saving, since no settings entry changed.
        refreshCallback.Invoke();
        this.updateMenuColors();
    }

    private void updateMenuColors()
    {
        Color colorHere;
        Bitmap recolorBmp, originalColor;

        if (serverIndex < 0) return;

        colorHere = Color.FromArgb(Convert.ToInt32(WindowColoringSettings.a().StripColor[serverIndex]));

        // create and dispose bitmaps to clear memory
        originalColor = createColorBitmap(colorHere);
        // Each item gets its own clone, so disposing originalColor below leaves the menu images
        // intact.
        dockTopMenuItem.Image = originalColor.Clone() as Bitmap;
        recolorBmp = originalColor.Clone() as Bitmap;
        // The colored band sits at the top of the base image; rotating by 180, 270 and 90 degrees
        // moves it to the bottom, left and right.
        recolorBmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
        dockBottomMenuItem.Image = recolorBmp;
        recolorBmp = originalColor.Clone() as Bitmap;
        recolorBmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
        dockLeftMenuItem.Image = recolorBmp;
        recolorBmp = originalColor.Clone() as Bitmap;
        recolorBmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
        dockRightMenuItem.Image = recolorBmp;
        originalColor.Dispose();
    }

    private Bitmap createColorBitmap(Color colorHere)
    {
        Bitmap returnBM;
        // 0x27 is 39 pixels, matching the 39-pixel item height.
        Bitmap orgColor = new Bitmap(0x27, 0x27);
        using (Graphics formGraphics = Graphics.FromImage(orgColor))
        {
            formGraphics.FillRectangle(Brushes.White, 0, 0, orgColor.Width - 1, orgColor.Height - 1);
            formGraphics.DrawRectangle(Pens.Black, 0, 0, orgColor.Width - 1, orgColor.Height - 1);
            // Paints the stored color from (1,1), 37 pixels wide and 30 tall, leaving white along
            // the bottom.
            using (Brush b2 = new SolidBrush(colorHere))
                formGraphics.FillRectangle(b2, 1, 1, orgColor.Width - 2, 30);
        }

        returnBM = orgColor;

        return returnBM;
    }
}
